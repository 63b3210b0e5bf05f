/*
 * Device information: advertising info comes either as a ServiceResponse or as a PlatformError
 * with an out value, and typed key queries return a bool with the value through an out parameter.
 * The file also holds response codes and a library target name.
 */
using UnityEngine;

namespace Dalrovik.Platform.Core
{
    public interface IInformationService
    {
        ServiceResponse<InformationResponseCode, AdvertisingInfo> GetAdvertisingInformation();
        PlatformError<InformationResponseCode> GetAdvertisingInformation(out AdvertisingInfo advertisingInfo);

        bool Query(string key, out int rval);
        bool Query(string key, out ulong rval);
        bool Query(string key, out string rval);
        bool Query(string key, out bool rval);
        bool Query(string key, out float rval);
        bool Query(string key, out double rval);
    }

    /// <summary>
    /// There is no zero code; the values run from Invalid at -1 to 5.
    /// </summary>
    public enum InformationResponseCode
    {
        Invalid = -1,
        ServiceNotIntialized = 1,
        RequestInFlight = 2,
        Unavailable = 3,
        InternalError = 4,
        PlatformError = 5,
    }

    public static class Target
    {
        public const string Library = "game";
    }
}
