/*
 * Fills in an IErrorReport and hands it to the native "game" library as a timestamp string, a uuid
 * and the report's JSON. ReportError first asks the native side for authenticated social service
 * short ids. These come back through a static callback that writes into a tuple reached through a
 * GCHandle. ReportError then sets the application id and uuid from native calls and builds product
 * data from the providers in m_dataProviders. Providers are registered and unregistered by
 * DataIdentifier, and each provider's data lands under that identifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using AOT;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.ErrorReporting.Internal;
using Dalrovik.Platform.Extensions;
using UnityEngine;
using Newtonsoft.Json;

namespace Dalrovik.Platform.ErrorReporting
{
    public class ErrorReportingService : IErrorReportingService
    {
        public static string ServiceId
        {
            get { return "error_reporting"; }
        }

        #region Imported error reporting echo service

        [DllImport("game")]
        static extern string BFErrorReportingGetApplicationId();
        [DllImport("game")]
        static extern void BFErrorReportingGetAuthenticatedSocialServicesShortIds(OnGetAuthenticatedSocialServiceProviderShortIdsDelegate callback, IntPtr handle);

        [DllImport("game")]
        static extern string BFErrorReportingGetUuid();

        [DllImport("game")]
        static extern void BFErrorReportingReportError(string utcUnixTimestampSeconds, string uuid, string report);

        [DllImport("game")]
        static extern string BFErrorReportingCompressAndBase64EncodeData(string data, int dataLength);

        #endregion

        /// <summary>
        /// Keyed by provider.DataIdentifier, with one provider per identifier; the key becomes that
        /// provider's name inside the report's product data.
        /// </summary>
        private Dictionary<string, IErrorReportingDataProvider> m_dataProviders = new Dictionary<string, IErrorReportingDataProvider>();

        private delegate void OnGetAuthenticatedSocialServiceProviderShortIdsDelegate(
                                                   int arrayCount,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
                                                   string[] authenticatedSocialServiceProviderShortIds,
                                                   IntPtr handle);

        /// <summary>
        /// Static and marked MonoPInvokeCallback so native code can invoke it under AOT
        /// compilation; with no instance, the only way back to the caller's tuple is the GCHandle
        /// inside handle.
        /// </summary>
        [MonoPInvokeCallback(typeof(OnGetAuthenticatedSocialServiceProviderShortIdsDelegate))]
        static void OnGetAuthenticatedSocialServiceProviderShortIdsCallback(
            int arrayCount,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
            string[] authenticatedSocialServiceProviderShortIds,
            IntPtr handle
            )
        {
            GCHandle gcHandle;

            // Nothing is written when the array is null or the handle does not resolve, which
            // leaves Item1 null for ReportError.
            if (authenticatedSocialServiceProviderShortIds != null && handle.GetGCHandle(out gcHandle))
            {
                var shortIds = (Dalrovik.Platform.Core.Tuple<List<string>>)gcHandle.Target;

                // A fresh list is filled from the marshaled array in the same order, whose length
                // came from arrayCount through SizeParamIndex = 0.
                shortIds.Item1 = new List<string>();
                foreach (var shortId in authenticatedSocialServiceProviderShortIds)
                {
                    shortIds.Item1.Add(shortId);
                }
            }
        }

        /// <summary>
        /// Example: a provider "x" returning {"a":1} from GetData and {"log":[...]} from
        /// GetDataToCompress yields {"x": {"a":1, "compressed": {"log": "&lt;base64 of compressed
        /// JSON&gt;"}}}.
        /// </summary>
        private IDictionary GetProductData(IErrorReport report)
        {
            // Get product specific data.
            Dictionary<string, object> productData = new Dictionary<string, object>();
            foreach(KeyValuePair<string, IErrorReportingDataProvider> kvp in m_dataProviders)
            {
                IErrorReportingDataProvider provider = kvp.Value;
                string dataIdentifier = provider.DataIdentifier;

                Dictionary<string, object> productProviderData = provider.GetData(report.Exception, report.ErrorLevel);
                Dictionary<string, object> productProviderDataToCompress = provider.GetDataToCompress(report.Exception, report.ErrorLevel);
                if (productProviderDataToCompress != null && productProviderDataToCompress.Count > 0)
                {
                    // A provider may return only data to compress, so an empty dictionary is
                    // created to hold the compressed entry.
                    if (productProviderData == null)
                    {
                        productProviderData = new Dictionary<string, object>();
                    }

                    Dictionary<string, object> compressedData = new Dictionary<string, object>();
                    foreach(KeyValuePair<string, object> dataToCompress in productProviderDataToCompress)
                    {
                        // Serialize the data to compress
                        string serializedDataToCompress = JsonConvert.SerializeObject(dataToCompress.Value, Newtonsoft.Json.Formatting.None);
                        // Each value is serialized, compressed and encoded on its own and kept
                        // under its own key; a value that serializes to an empty string is
                        // dropped.
                        if (serializedDataToCompress != null && serializedDataToCompress.Length > 0)
                        {
                            // Compress the serialized data and then base64 encode it
                            serializedDataToCompress = BFErrorReportingCompressAndBase64EncodeData(serializedDataToCompress, serializedDataToCompress.Length);
                            compressedData.Add(dataToCompress.Key, serializedDataToCompress);
                        }
                    }

                    if (compressedData.Count > 0)
                    {
                        // The key "compressed" shares the provider's dictionary, so Add throws
                        // ArgumentException if GetData already returned that key.
                        productProviderData.Add("compressed", compressedData);
                    }
                }

                // Providers that contribute neither plain nor compressed data are left out rather
                // than written as an empty object.
                if (productProviderData != null && productProviderData.Count > 0)
                {
                    productData.Add(dataIdentifier, productProviderData);
                }
            }

            return productData;
        }

        /// <summary>
        /// Register product specific data provider
        /// </summary>
        /// <param name="provider"></param>
        public void RegisterDataProvider(IErrorReportingDataProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("IErrorReportingDataProvider instance is null");
            }

            string dataIdentifier = provider.DataIdentifier;
            // Uniqueness is by DataIdentifier, not by instance, so a different object with the
            // same identifier also throws.
            if (m_dataProviders.ContainsKey(dataIdentifier))
            {
                throw new InvalidOperationException(string.Format("Provider for data key {0} already registered", dataIdentifier));
            }
            m_dataProviders.Add(dataIdentifier, provider);
        }

        /// <summary>
        /// Unregister specified product data provider
        /// </summary>
        /// <param name="provider"></param>
        public void UnregisterDataProvider(IErrorReportingDataProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException("IErrorReportingDataProvider instance is null");
            }

            string dataIdentifier = provider.DataIdentifier;
            // The lookup uses only the identifier, so this removes whatever provider is registered
            // under it, not necessarily this instance.
            if (!m_dataProviders.ContainsKey(dataIdentifier))
            {
                throw new InvalidOperationException(string.Format("Provider for data key {0} not registered", dataIdentifier));
            }
            m_dataProviders.Remove(dataIdentifier);
        }

        /// <summary>
        /// Every field must be set before report.ToJson at the end, because the JSON is produced
        /// once and passed on as a string.
        /// </summary>
        public void ReportError(IErrorReport report)
        {
            // Get active social services
            var shortIds = Dalrovik.Platform.Core.Tuple.Create<List<string>>(null);
            // The tuple is wrapped in a GCHandle so native code can carry it as an IntPtr; the
            // code relies on the callback running before the native call returns.
            GCHandle gcHandle = GCHandle.Alloc(shortIds);
            BFErrorReportingGetAuthenticatedSocialServicesShortIds(OnGetAuthenticatedSocialServiceProviderShortIdsCallback, (IntPtr)gcHandle);
            // IMPORTANT: irregardless of what the callback finishes with, GCHandle object must always be released (with gcHandle.Free) to avoid blowing up the memory
            gcHandle.Free();

            // The callback has already been fired and, hopefully successfully, passed the array of service short ids to the Item1 tuple field
            if (shortIds.Item1 != null)
            {
                foreach(string shortId in shortIds.Item1)
                {
                    Debug.Log("==============" + shortId);
                }
            }

            // Null when no ids arrived; ClientInfo then omits active_social_services from the
            // JSON.
            report.ActiveSocialServices = shortIds.Item1;

            // Set common information
            report.ApplicationId = BFErrorReportingGetApplicationId();
            report.Uuid = BFErrorReportingGetUuid();

            // Set product specific information
            IDictionary productData = GetProductData(report);
            // ProductData is assigned only when some provider contributed, so an empty result
            // leaves the existing value in place.
            if (productData != null && productData.Count > 0)
            {
                report.ProductData = productData;
            }

            // UtcTimeStampUnixSeconds is set by ErrorPayload.Send just before it calls this
            // method; the uuid goes both as its own argument and inside the JSON.
            BFErrorReportingReportError(report.UtcTimeStampUnixSeconds.ToString(), report.Uuid, report.ToJson());
        }
    }
}
