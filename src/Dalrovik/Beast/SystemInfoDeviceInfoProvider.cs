using UnityEngine;

using System;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Platform.Core;

namespace Dalrovik.Beast
{
    /// <summary>
    /// Collects device, store and locale details for account metadata, mostly from
    /// IInformationService queries.
    /// </summary>
    public class SystemInfoDeviceInfoProvider : IDeviceInfoProvider
    {
        private string _idfa;

        public SystemInfoDeviceInfoProvider()
        {
        }

        public void Init()
        {
            // "0" is kept when no service is found, the query fails, or the advertising id is
            // empty.
            _idfa = "0";
            var infoService = ServiceRegistry.GetService<IInformationService>();
            if (infoService != null)
            {
                AdvertisingInfo adInfo = new AdvertisingInfo();
                var result = infoService.GetAdvertisingInformation(out adInfo);
                // A null result means the query succeeded.
                if (result == null && !string.IsNullOrEmpty(adInfo.AdvertisingId))
                {
                    _idfa = adInfo.AdvertisingId;
                }
            }
        }

        public string DeviceType
        {
            get { return UnityEngine.SystemInfo.deviceModel; }
        }

        public string DeviceName 
        { 
            get { return UnityEngine.SystemInfo.deviceName; }
        }

        /// <summary>
        /// Throws when the service is missing, the query fails, or the storefront is not one of the
        /// four listed, so callers building metadata fail in those cases.
        /// </summary>
        public DevicePlatform Platform 
        { 
            // if platform information is not available then abort login attempt
            get 
            {
                // The info service will be registered via the GUTS start-up Ritual.
                IInformationService service = ServiceRegistry.GetService<IInformationService>();
                if (service == null) 
                {
                    throw new InvalidOperationException("missing platform information service");
                }
                
                string storefront = string.Empty;
                if (service.Query("application.storefront", out storefront) == false) {
                    throw new InvalidOperationException("could not query information service for application.storefront");
                }

				if (storefront == "apple") 
                {
					return DevicePlatform.iOS;
				} 
                else if (storefront == "google") 
                {
					return DevicePlatform.Android;
				}

                else if (storefront == "amazon") 
                {
                    return DevicePlatform.Android_Amazon;
                }

                else if (storefront == "samsung") 
                {
                    return DevicePlatform.Android_Samsung;
                }

                throw new InvalidOperationException(string.Format("unhandled storefront '{0}'", storefront));
            }
        }

        public string DeviceModel
        {
            get 
            {
                // The info service will be registered via the GUTS start-up Ritual.
                IInformationService service = ServiceRegistry.GetService<IInformationService>();
                if (service == null) 
                {
                    throw new InvalidOperationException("missing platform information service");
                }
                
                string description = String.Empty;
                // Throws instead of falling back, unlike the locale properties below.
                if (service.Query("hw.description", out description) == false) {
                    throw new InvalidOperationException("could not query information service for hw.description");
                }

                return description;
            }
        }

        public string IDFA
        {
            get { return _idfa; }
        }

        /// <summary>
        /// Falls back to a fixed value, since this can be read before the info service is
        /// registered.
        /// </summary>
        public string TimeZone
        {
            get
            {
                // Because the device info provider is initialized via the Core Ritual,
                // we don't have a reference to the info service ahead of the setup for
                // routines (IInformationService etc).
                var service = ServiceRegistry.GetService<IInformationService>();
                if (service != null) {
                    string tz;
                    if (service.Query("locale.timezone", out tz)) {
                        return tz;
                    }
                }
                // Safe guess if the above call always fails somehow.
                return "America/Denver";
            }
        }

        public string Country
        {
            get
            {
                // Because the device info provider is initialized via the Core Ritual,
                // we don't have a reference to the info service ahead of the setup for
                // routines (IInformationService etc).
                var service = ServiceRegistry.GetService<IInformationService>();
                if (service != null) {
                    string tz;
                    if (service.Query("locale.country_code", out tz)) {
                        return tz;
                    }
                }
                // Safe guess if the above call always fails somehow.
                return "US";
            }
        }

        public string Language
        {
            get
            {
                // Because the device info provider is initialized via the Core Ritual,
                // we don't have a reference to the info service ahead of the setup for
                // routines (IInformationService etc).
                var service = ServiceRegistry.GetService<IInformationService>();
                if (service != null) {
                    string tz;
                    if (service.Query("locale.language_code", out tz)) {
                        return tz;
                    }
                }
                // Safe guess if the above call always fails somehow.
                return "en";
            }
        }

        /// <summary>
        /// Prefers "platform version" from the service and uses Unity's OS string only when either
        /// query fails.
        /// </summary>
        public string OS 
        { 
            get
            {
                var service = ServiceRegistry.GetService<IInformationService>();
                if (service != null) {
                    string platform, version;
                    if (service.Query("application.platform", out platform) &&
                        service.Query("system.version", out version)) {
                        return platform + " " + version;
                    }
                }

                return SystemInfo.operatingSystem;
            }
        }

        public string InstallId
        { 
            get
            { 
                var service = ServiceRegistry.GetService<IInformationService>();
                if (service != null) {
                    string installId;
                    if (service.Query("hw.uuid", out installId)) {
                        return installId;
                    }
                }
                // There is no fallback: an install id is required.
                throw new InvalidOperationException("Beast unable to get Info Service 'hw.uuid'");
            }
        }

        // IDeviceInfoProvider
        public AccountMetadata CreateMetadata()
        {
            AccountMetadata metadata = new AccountMetadata();
            
            metadata.DisplayName = DeviceName;
            
            metadata.DeviceInfo = new DeviceInfo();
            metadata.DeviceInfo.Name = DeviceName;
            metadata.DeviceInfo.Idfa = IDFA;
            metadata.DeviceInfo.Os = OS;
            metadata.DeviceInfo.Platform = Platform;
            metadata.DeviceInfo.Model = DeviceModel;
            
            metadata.LocaleInfo = new LocaleInfo();
            metadata.LocaleInfo.TimeZone = TimeZone;
            metadata.LocaleInfo.CountryCode =  Country;
            metadata.LocaleInfo.LanguageCode = Language;
            
            return metadata;
        }
    }
}
