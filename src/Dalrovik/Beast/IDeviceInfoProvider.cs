using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;

namespace Dalrovik.Beast
{
    public interface IDeviceInfoProvider 
    {
        string DeviceType { get; }
        string DeviceName { get; }
        DevicePlatform Platform { get; }
        string DeviceModel { get; }
        /// <summary>
        /// The values here are plain strings, so an empty string can stand for a value the device
        /// does not supply.
        /// </summary>
        string IDFA { get; }
        string TimeZone { get; }
        string Country { get; }
        string Language { get; }
        string OS { get; }
        string InstallId { get; }

		// builds up an account metadata instance pulling from all providers combined
		AccountMetadata CreateMetadata();
    }
}
