using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast {
    /// <summary>
    /// App specific configuration
    /// </summary>
    public class AppConfig {
        /// <summary>
        /// Constructor
        /// </summary>
        public AppConfig() {
        }

        /// <summary>
        /// Filesync client version
        /// </summary>
        public ClientVersion FilesyncClientVersion { get; set; }

        /// <summary>
        /// Filesync manifest url
        /// </summary>
        public string FilesyncManifestUrl { get; set; }
    }

    /// <summary>
    /// Each call returns a new internal implementation bound to the given Beast. Callers see only
    /// the IAppConfig interface.
    /// </summary>
    public static class IAppConfigFactory {
        public static IAppConfig Make(Beast beast) {
            return new Internal.AppConfigImpl(beast);
        }
    }
}
