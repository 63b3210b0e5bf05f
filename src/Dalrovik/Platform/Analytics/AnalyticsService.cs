/*
 * Wraps native analytics functions in the "game" library. Session calls map one-to-one to native
 * calls. User information and events pass a ParameterSet as parallel key and value arrays along
 * with the key count. Most methods come in pairs: the plain variant passes a null provider id, and
 * the ForProvider variant passes the given one. GetProviders is the only method that collects data
 * back, through a callback that must run before the native call returns.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using System.Linq;

namespace Dalrovik.Platform.Analytics
{
    public class AnalyticsService : IAnalyticsService
    {
        [DllImport("game")]
        private static extern void BFAnalyticsStartSession();

        public void StartSession()
        {
            BFAnalyticsStartSession();
        }

        [DllImport("game")]
        private static extern void BFAnalyticsStopSession();

        public void StopSession()
        {
            BFAnalyticsStopSession();
        }

        [DllImport("game")]
        private static extern int BFAnalyticsIsSessionActive();

        public bool IsSessionActive()
        {
            return BFAnalyticsIsSessionActive().ToBool();
        }

        /// <summary>
        /// Native code passes the handle it was given, the number of names, and a pointer to an
        /// array of that many string pointers.
        /// </summary>
        delegate void GetProvidersDelegate
        (
            IntPtr handle,
            int namesLength,
            IntPtr names
        );

        [DllImport("game")]
        private static extern void BFAnalyticsGetProviders
        (
            GetProvidersDelegate callback,
            IntPtr handle
        );

        public List<string> GetProviders()
        {
            // Wraps the list in a Core.Tuple so the GCHandle target is that wrapper; the callback
            // casts back to the same type.
            var providers = Core.Tuple.Create(new List<string>());

            GCHandle gchandle = GCHandle.Alloc(providers);
            BFAnalyticsGetProviders(GetProvidersCallback, (IntPtr)gchandle); // have to specifically convert the handle to an IntPtr.
            // The handle is freed as soon as the native call returns, so only names added during
            // that call reach the list.
            gchandle.Free();

            return providers.Item1;
        }

        [AOT.MonoPInvokeCallback(typeof(GetProvidersDelegate))]
        private static void GetProvidersCallback
        (
            IntPtr handle,
            int namesLength,
            IntPtr names
        )
        {
            GCHandle gchandle;
            // Proceeds only when the pointer converts back to a GCHandle through the GetGCHandle
            // extension.
            if (handle.GetGCHandle(out gchandle))
            {
                var providers = gchandle.Target as Core.Tuple<List<string>>;

                // A count of zero or less leaves the list unchanged.
                if (namesLength > 0)
                {
                    var namesArray = new IntPtr[namesLength];
                    // Copies the pointer array out of native memory first, then reads each entry
                    // as an ANSI C string; for example, a count of 2 gives two pointers and two
                    // list entries.
                    Marshal.Copy(names, namesArray, 0, namesLength);

                    foreach (IntPtr name in namesArray)
                    {
                        providers.Item1.Add(Marshal.PtrToStringAnsi(name));
                    }
                }
            }
        }

        [DllImport("game")]
        private static extern void BFAnalyticsAssociateUserId
        (
            string providerId,
            string userId
        );

        public void AssociateUserId(string userId)
        {
            // A null provider id is passed to the same native function that the ForProvider
            // variant uses.
            BFAnalyticsAssociateUserId(null, userId);
        }

        public void AssociateUserIdForProvider(string providerId, string userId)
        {
            BFAnalyticsAssociateUserId(providerId, userId);
        }

        [DllImport("game")]
        private static extern void BFAnalyticsAssociateUserInformation
        (
            string providerId,
            int count,
            string[] keys,
            string[] values
        );

        public void AssociateUserInformation(ParameterSet userInformation)
        {
            // Keys and values come from the same ParameterSet as parallel arrays; keys.Length is
            // sent as the count for both.
            String[] keys = userInformation.KeysAsArray();
            String[] values = userInformation.ValuesAsArray();
            BFAnalyticsAssociateUserInformation(null, keys.Length, keys, values);
        }

        public void AssociateUserInformationForProvider(string providerId, ParameterSet userInformation)
        {
            String[] keys = userInformation.KeysAsArray();
            String[] values = userInformation.ValuesAsArray();
            BFAnalyticsAssociateUserInformation(providerId, keys.Length, keys, values);
        }

        [DllImport("game")]
        private static extern void BFAnalyticsDisassociateUserInformation
        (
            string providerId,
            int count,
            string[] keys
        );

        public void DisassociateUserInformation(List<string> keys)
        {
            // Only the keys and their count are sent to remove that information.
            String[] keysArray = keys.ToArray();
            BFAnalyticsDisassociateUserInformation(null, keysArray.Length, keysArray);
        }

        public void DisassociateUserInformationForProvider(string providerId, List<string> keys)
        {
            String[] keysArray = keys.ToArray();
            BFAnalyticsDisassociateUserInformation(providerId, keysArray.Length, keysArray);
        }

        [DllImport("game")]
        private static extern void BFAnalyticsSendEvent(string name);

        /// <summary>
        /// Name-only event; the AnalyticsEvent overload sends its parameters through a separate
        /// native function.
        /// </summary>
        public void SendEvent(string name)
        {
            BFAnalyticsSendEvent(name);
        }

        [DllImport("game")]
        private static extern void BFAnalyticsSendEventParams
        (
            string name,
            int count,
            string[] keys,
            string[] values
        );

        public void SendEvent(AnalyticsEvent analyticsEvent)
        {
            String[] keys = analyticsEvent.KeysAsArray();
            String[] values = analyticsEvent.ValuesAsArray();
            // The event's Name is sent alongside its parameters.
            BFAnalyticsSendEventParams(analyticsEvent.Name, keys.Length, keys, values);
        }

        [DllImport("game")]
        private static extern void BFAnalyticsSendEventProviderParams
        (
            string providerId,
            string name,
            int count,
            string[] keys,
            string[] values
        );

        public void SendEventForProvider(string providerId, AnalyticsEvent analyticsEvent)
        {
            String[] keys = analyticsEvent.KeysAsArray();
            String[] values = analyticsEvent.ValuesAsArray();
            BFAnalyticsSendEventProviderParams(providerId, analyticsEvent.Name, keys.Length, keys, values);
        }

        [DllImport("game")]
        private static extern void BFAnalyticsSendError
        (
            string name,
            string message
        );

        public void SendError(string name, string message)
        {
            BFAnalyticsSendError(name, message);
        }

        /// <summary>
        /// Sends the error's two fields; the string overload passes them directly.
        /// </summary>
        public void SendError(AnalyticsError error)
        {
            BFAnalyticsSendError(error.Name, error.Message);
        }

        [DllImport("game")]
        private static extern void BFAnalyticsSendErrorProvider
        (
            string providerId,
            string name,
            string message
        );

        public void SendErrorForProvider(string providerId, string name, string message)
        {
            BFAnalyticsSendErrorProvider(providerId, name, message);
        }

        public void SendErrorForProvider(string providerId, AnalyticsError error)
        {
            BFAnalyticsSendErrorProvider(providerId, error.Name, error.Message);
        }

        private AnalyticsService()
        {
        }

        public static string ServiceId { get { return "analytics"; } }
    }
}
