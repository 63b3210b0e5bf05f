/*
 * Answers keyed queries about the machine, the running program and its locale; each Query overload
 * fills its out value and returns whether it has an answer. Only the string and double overloads
 * know any keys, while the int, ulong, bool and float ones always answer false with a zero value.
 * The advertising calls always report Unavailable with no value. The install id is a GUID written
 * to a file in Unity's persistent data folder on the first request and read back on every later
 * one.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Dalrovik.Platform.Core
{
    /// <summary>
    /// Answers information queries about this machine and this program. The install id (hw.uuid)
    /// is made once and kept in the persistent data folder, so it stays the same from run to run.
    /// </summary>
    public class InformationService : IInformationService
    {
        public static string ServiceId { get { return "information"; } }

        /// <summary>
        /// Private, so instances come only through reflection, as ServiceRegistry makes them with
        /// Activator.CreateInstance(type, true).
        /// </summary>
        private InformationService() {}

        public ServiceResponse<InformationResponseCode, AdvertisingInfo> GetAdvertisingInformation()
        {
            var response = new ServiceResponse<InformationResponseCode, AdvertisingInfo>();
            AdvertisingInfo info;
            // The out overload decides the result, which is always the Unavailable error with a
            // null value.
            response.Error = GetAdvertisingInformation(out info);
            response.Value = info;
            response.Valid = true;
            // Signals the wait handle at once because the answer is already complete, so a caller
            // waiting on the response does not block.
            response.Set();
            return response;
        }

        /// <summary>
        /// This machine has no advertising identity.
        /// </summary>
        public PlatformError<InformationResponseCode> GetAdvertisingInformation(out AdvertisingInfo advertisingInfo)
        {
            advertisingInfo = null;
            return new PlatformError<InformationResponseCode>(InformationResponseCode.Unavailable, "no advertising id on this machine");
        }

        public bool Query(string key, out string rval)
        {
            rval = null;
            // The invariant culture has no language or country.
            bool invariant = CultureInfo.CurrentCulture.Equals(CultureInfo.InvariantCulture);
            // GetEntryAssembly can return null, and then the version keys answer with this
            // library's own assembly version.
            Assembly program = Assembly.GetEntryAssembly() ?? typeof(InformationService).Assembly;
            switch (key)
            {
                case "hw.uuid":
                    rval = InstallId();
                    break;
                case "hw.description":
                    rval = UnityEngine.SystemInfo.deviceModel;
                    break;
                // This build has no app store of its own; it answers as the Google Play device
                // the native library stands in for.
                case "application.storefront":
                    rval = "google";
                    break;
                case "application.platform":
                    rval = Environment.OSVersion.Platform.ToString();
                    break;
                case "system.name":
                    rval = UnityEngine.SystemInfo.operatingSystem;
                    break;
                case "system.version":
                    rval = Environment.OSVersion.Version.ToString();
                    break;
                case "application.code_version":
                case "application.version":
                    rval = program.GetName().Version.ToString();
                    break;
                case "application.version_short":
                    rval = program.GetName().Version.ToString(2);
                    break;
                case "locale.timezone":
                    rval = TimeZoneInfo.Local.Id;
                    break;
                case "locale.language_code":
                    rval = invariant ? null : CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                    break;
                case "locale.country_code":
                    // A neutral culture such as "en" names no region and RegionInfo would reject
                    // its name, so a neutral culture and the invariant culture both give null.
                    rval = invariant || CultureInfo.CurrentCulture.IsNeutralCulture ? null : new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName;
                    break;
            }
            // An unknown key leaves rval null, so the answer is false; the same holds for any
            // known key whose value came back empty.
            return !string.IsNullOrEmpty(rval);
        }

        public bool Query(string key, out double rval)
        {
            switch (key)
            {
                // The program runs in the foreground from its start.
                case "application.time_elapsed_since_current_launch":
                case "application.time_elapsed_since_current_forground":
                    // Seconds from the process start to now, both read as local times; a process
                    // started 90 seconds ago gives 90.
                    rval = (DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;
                    return true;
            }
            rval = 0;
            return false;
        }

        public bool Query(string key, out int rval)
        {
            rval = 0;
            return false;
        }

        public bool Query(string key, out ulong rval)
        {
            rval = 0;
            return false;
        }

        public bool Query(string key, out bool rval)
        {
            rval = false;
            return false;
        }

        public bool Query(string key, out float rval)
        {
            rval = 0;
            return false;
        }

        private static string InstallId()
        {
            string path = Path.Combine(UnityEngine.Application.persistentDataPath, "install_id");
            // Locking on the type keeps two threads from both finding the file missing and writing
            // different ids.
            lock (typeof(InformationService))
            {
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, Guid.NewGuid().ToString());
                }
                // Trim drops surrounding whitespace such as a trailing newline, so it never
                // becomes part of the id.
                return File.ReadAllText(path).Trim();
            }
        }
    }
}
