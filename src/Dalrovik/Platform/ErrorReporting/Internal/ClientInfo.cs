/*
 * Gathers device, OS and app details from the registered IInformationService at construction, to
 * be serialized as an error report's client_info object. Each field is filled only when its query
 * returns true. With no service registered, or after a failed query, strings stay null and the two
 * times stay 0. Only ActiveSocialServices has a public setter, and it is set afterwards through
 * ErrorPayload.
 */
using Dalrovik.Platform.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Dalrovik.Platform.ErrorReporting.Internal
{
    internal class ClientInfo
    {
        public ClientInfo()
        {
            // GetService may return null, and then the whole block is skipped and every property
            // keeps its default.
            var informationService = ServiceRegistry.GetService<IInformationService>();

            if (informationService != null)
            {
                // value and doubleValue are reused across queries, but each property is assigned
                // only in its true branch, so a failed query never copies an earlier answer.
                string value = null;
                var queryResult = false;

                // storefront: (string)
                queryResult = informationService.Query("application.storefront", out value);
                if (queryResult)
                {
                    this.Storefront = value;
                }

                // os_version: (string)
                queryResult = informationService.Query("system.version", out value);
                if (queryResult)
                {
                    this.OsVerion = value;
                }

                // os_name: (string)
                queryResult = informationService.Query("system.name", out value);
                if (queryResult)
                {
                    this.OsName = value;
                }

                // device: (string)
                queryResult = informationService.Query("hw.description", out value);
                if (queryResult)
                {
                    this.Device = value;
                }

                // code_version: (string)
                queryResult = informationService.Query("application.code_version", out value);
                if (queryResult)
                {
                    this.CodeVersion = value;
                }

                // client_version: (string)
                queryResult = informationService.Query("application.version", out value);
                if (queryResult)
                {
                    this.ClientVersion = value;
                }

                // client_version_short: (string)
                queryResult = informationService.Query("application.version_short", out value);
                if (queryResult)
                {
                    this.ClientVersionShort = value;
                }

                // language_code: (string)
                queryResult = informationService.Query("locale.language_code", out value);
                if (queryResult)
                {
                    this.LanguageCode = value;
                }

                // up_time: (int)
                double doubleValue = 0;
                // Time queries return a double that is cast to int, which truncates toward zero:
                // 12.9 becomes 12.
                queryResult = informationService.Query("application.time_elapsed_since_current_launch", out doubleValue);
                if (queryResult)
                {
                    this.UpTime = (int)doubleValue;
                }

                // session_time: (int)
                queryResult = informationService.Query("application.time_elapsed_since_current_forground", out doubleValue);
                if (queryResult)
                {
                    this.SessionTime = (int)doubleValue;
                }

                // device id: (string)
                queryResult = informationService.Query("hw.uuid", out value);
                if (queryResult)
                {
                    this.HwUuid = value;
                }

                AdvertisingInfo advertisingInfo = null;
                // A null return means success here; any non-null error leaves HwAdvertisingId
                // null, and its null-ignoring JsonProperty then drops hw_advertisingid from the
                // JSON.
                var error = informationService.GetAdvertisingInformation(out advertisingInfo);
                if (error == null)
                {
                    this.HwAdvertisingId = advertisingInfo.AdvertisingId;
                }
            }
        }

        // Always included
        [JsonProperty("storefront")]
        public string Storefront { get; private set; }

        /// <summary>
        /// Properties without NullValueHandling.Ignore are written as JSON null when their query
        /// failed, unlike hw_advertisingid and active_social_services below.
        /// </summary>
        [JsonProperty("os_version")]
        public string OsVerion { get; private set; }

        [JsonProperty("os_name")]
        public string OsName { get; private set; }

        [JsonProperty("device")]
        public string Device { get; private set; }

        [JsonProperty("code_version")]
        public string CodeVersion { get; private set; }

        [JsonProperty("client_version")]
        public string ClientVersion { get; private set; }

        [JsonProperty("client_version_short")]
        public string ClientVersionShort { get; private set; }

        [JsonProperty("language_code")]
        public string LanguageCode { get; private set; }

        [JsonProperty("up_time")]
        public int UpTime { get; private set; }

        [JsonProperty("session_time")]
        public int SessionTime { get; private set; }

        [JsonProperty("hw_uuid")]
        public string HwUuid { get; private set; }

        [JsonProperty("hw_advertisingid", NullValueHandling = NullValueHandling.Ignore)]
        public string HwAdvertisingId { get; private set; }

        /// <summary>
        /// ErrorPayload.ActiveSocialServices forwards here, so the list serializes inside
        /// client_info rather than at the top level of the payload.
        /// </summary>
        [JsonProperty("active_social_services", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> ActiveSocialServices { get; set; }
     
    }
}
