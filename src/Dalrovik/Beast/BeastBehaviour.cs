using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;
using Dalrovik.Guts.Logging;
using Newtonsoft.Json;
using UnityEngine;

namespace Dalrovik.Beast
{
    public class BeastBehavior : UnityEngine.MonoBehaviour
    {
        private Beast beast;
        private IEnvironment environ;
        private static IBeastConfig s_cachedBeastConfig;


        /// <summary>
        /// Sent to Beast.Init as the encoding format for server requests; can be set per component
        /// instance.
        /// </summary>
        public PayloadFormat PayloadFormat = PayloadFormat.BINARY_UNTRUSTED;

        public Beast Beast { get { return beast; } }
        public IEnvironment Environ { get { return environ; } }
        public IBeastConfig Config { get; private set; }

        public virtual void Start()
        {
            ResetBeast();
            AfterBeastInit();
        }

        /// <summary>
        /// It may be necessary to call this method when switching data spaces to ensure prior data isolation
        /// </summary>
        public void ResetBeast() 
        {
            if(beast != null)
            {
                beast.Shutdown();
                beast = null;
            }

            ClientVersion clientVersion = GetClientVersion();

            ILogger logger = GetLogger();

            // Cleared before loading, so a load that throws leaves no stale config.
            this.Config = null;

            this.Config = LoadConfig();

            environ = GetEnvironment(clientVersion, logger); 
            IDeviceInfoProvider deviceInfoProvider = GetDeviceInfoProvider(environ);

            IList<IAccountProvider> accountProviders = GetAccountProviders(environ, deviceInfoProvider);

            IServerConnection connection = GetServerConnection(environ, deviceInfoProvider);

            beast = new global::Dalrovik.Beast.Beast();
            beast.Init(
                GetInstalledServices(),
                environ,
                deviceInfoProvider,
                connection,
                accountProviders,
                PayloadFormat);

            
            logger.StartupInfo(beast.GetAccountProviderStatusAsString());
            logger.StartupInfo("[Beast] Using payload format '{0}'", PayloadFormat.ToString());
        }

        /// <summary>
        /// Override this method if you need to get your config settings from another source, COuld be useful in unit tests or for split debug and release builds
        /// </summary>
        /// <returns></returns>
        [System.Serializable]
        public class _BootConfig
        {
            public BeastConfig BeastConfig;
        }

        /// <summary>
        /// The parsed file is cached in a static field, so later resets and other instances reuse
        /// it without reading again.
        /// </summary>
        public virtual IBeastConfig LoadConfig()
        {
            string json;

            try
            {
                if(s_cachedBeastConfig == null) {
                    json = System.IO.File.ReadAllText("Assets/Settings/readonly_settings.json");

                    _BootConfig config = Newtonsoft.Json.JsonConvert.DeserializeObject(json, typeof(_BootConfig)) as _BootConfig;
                    s_cachedBeastConfig = config.BeastConfig;
                }

                return s_cachedBeastConfig;
            }
            catch
            {
                UnityEngine.Debug.LogWarningFormat("BeastBehavior.LoadSettings - could not load Assets/Resources/boot_config, falling back to localhost only mode");

                BeastConfig fallbackConfig = new BeastConfig();
                BeastServerEnvironment localEnvironment = new BeastServerEnvironment();
                localEnvironment.Proto = "http";
                localEnvironment.Url = "127.0.0.1:8080";
                fallbackConfig.Environments = new Dictionary<string, BeastServerEnvironment>();
                fallbackConfig.Environments["localhost"] = localEnvironment;

                return fallbackConfig;
            }
        }

        /// <summary>
        /// Override this module to add custom or third party services to beast. Call the base version to get all of the existing services
        /// </summary>
        /// <returns></returns>
        public virtual ServiceRegistry GetInstalledServices()
        {
            ServiceRegistry registry = new ServiceRegistry();
            CoreService.Install(registry);
            AccountsService.Install(registry);
            GamesService.Install(registry);
            InboxService.Install(registry);
            GiftingService.Install(registry);
            SocialFeedService.Install(registry);
            SocialGroupsService.Install(registry);
            GameRulesService.Install(registry);
            ProfanityService.Install(registry);
            TradeMarketService.Install(registry);
            ConfigService.Install(registry);
            PushService.Install(registry);
            InAppPurchaseService.Install(registry);
            GoogleAPIService.Install(registry);
            
            return registry;
        }

        public IProfanityFilter CreateProfanityService(ProfanityFilterImpl.Config? config = null) {
            ProfanityFilterImpl impl = new ProfanityFilterImpl(config);
            impl.Beast = this.Beast;
            return impl;
        }

        /// <summary>
        /// Override to set custom client version (such as config release serial numbers)
        /// </summary>
        public virtual ClientVersion GetClientVersion()
        {
            ClientVersion v = new ClientVersion("0.1.0");
            return v;
        }

        public virtual ILogger GetLogger()
        {
            return new UnityConsoleLogger();
        }

        public string GetServerEnvironmentName()
        {
            return GetPlayerServerEnvironmentName();
        }

        protected virtual string GetPlayerServerEnvironmentName() {
            return "localhost";
        }

        /// <summary>
        /// Gives low level access to how beast will communicate with a server, can override this in unit tests
        /// </summary>
        public virtual IEnvironment GetEnvironment(ClientVersion clientVersion, ILogger logger)
        {
            string environName = GetServerEnvironmentName();

            BeastServerEnvironment env = null;

            // The chosen environment name must exist in the loaded config, otherwise startup
            // throws.
            if(!Config.Environments.TryGetValue(environName, out env))
            {
                throw new InvalidOperationException(string.Format("could not resolve server environment name '{0}'", environName));
            }

            string url = string.Format("{0}://{1}{2}", env.Proto, env.ResolveUrl() , "/service");

            logger.StartupInfo("[Beast] Using client version {0}", clientVersion.PrettyString());
            logger.StartupInfo("[Beast] Using server environment {0} at URL: {1}", environName, url);

            DefaultEnvironment e = new DefaultEnvironment(clientVersion, new System.Uri(url), logger, environName, env);
            // An empty or null build version in config leaves DefaultEnvironment's own value in
            // place.
            if (Config.ClientBuildVersion != null && Config.ClientBuildVersion != string.Empty)
            {
                e.ClientBuildVersion = Config.ClientBuildVersion;
            }

            logger.StartupInfo("[Beast] Using client build version '{0}'", e.ClientBuildVersion);

            return e;
        }

        public static IDeviceInfoProvider GetDefaultDeviceInfoProvider()
        {
            SystemInfoDeviceInfoProvider deviceInfoProvider = new SystemInfoDeviceInfoProvider();
            deviceInfoProvider.Init();          
            return deviceInfoProvider;  
        }

        //// Gives low level access to the hardware or device info beast needs, can override this to simulate other devices
        public virtual IDeviceInfoProvider GetDeviceInfoProvider(IEnvironment environ)
        { 
            return GetDefaultDeviceInfoProvider(); 
        }

        /// <summary>
        /// Gives the order of account provider attempts, can override this to setup custom account providers or order (device last or even not at all)
        /// </summary>
        public virtual IList<IAccountProvider> GetAccountProviders(IEnvironment environ, IDeviceInfoProvider deviceInfo)
        {
            var result = new List<IAccountProvider>();
            // The first provider is the device account, which analytics picks up as its install id
            // source.
            result.Add(new DeviceAccountProvider(deviceInfo));
            result.Add(new FacebookAccountProvider(deviceInfo));
			result.Add(new GameCenterAccountProvider(deviceInfo));
			result.Add(new GooglePlayAccountProvider(deviceInfo));


            return result;
        }

        /// <summary>
        /// Give low level access to the web connection to beast, can override this in unit tests
        /// </summary>
        public virtual IServerConnection GetServerConnection(IEnvironment environ, IDeviceInfoProvider deviceInfo)
        { 
           return new PlatformHttpServerConnection(environ, deviceInfo);
        }

        //// Allows for any custom services to be setup after beast has been created
        public virtual void AfterBeastInit() {}

        public virtual void OnDestroy()
        {
            if(beast != null)
            {
                beast.Shutdown();
                beast = null;
            }
        }

        public virtual void Update()
        {
            if(beast != null)
            {
                beast.Update();
            }
        }

        /// <summary>
        /// Listeners get the will-quit event, then a flush of up to 5 seconds, then the quit event.
        /// </summary>
        public void OnApplicationQuit()
        {
            if(beast == null || beast.IsShutdown)
                return;

            beast.Environment.Logger.Debug("BeastBehavior.OnApplicationWillQuit");
            beast.NotifyOnApplicationWillQuit();
            beast.Environment.Logger.Debug("BeastBehavior.OnApplicationQuit, sync flush starting");
            beast.FlushSynchronous(5.0f);
            beast.Environment.Logger.Debug("BeastBehavior.OnApplicationQuit, notifying listeners");
            beast.NotifyOnApplicationQuit();
        }


        /// <summary>
        /// This provides a tool to block the main thread when needed for platforms that dont support push in the background
        /// An overriding class can use a magic version of this method to do server blocking prompts outside of beast.  
        /// The rules for an overriddable version of this function are:
        /// 1. No beast calls unless you use an immediate worker
        /// 2. No beast updates unless you must
        /// 3. Ensure data is flushed or logged and flushed prior
        /// 4. When this script resumes, make sure to do the unpause logic
        /// 
        /// Games that don't have pause prompt push requirements can ignore push on unity pause and avoid this complexity
        /// Make sure to stagger IEnumerators so that the file can be called with b or one param for the universal signature
        /// </summary>
        public System.Collections.IEnumerator OnApplicationPause(bool pauseStatus)
        {
            if(beast == null || beast.IsShutdown)
                yield break;

            // On pause the method ends after notifying, so unpause listeners run only when
            // pauseStatus is false.
            if(pauseStatus)
            {
                beast.Environment.Logger.Debug("BeastBehavior.OnApplicationWillPause");
                beast.NotifyOnApplicationWillPause();
                beast.Environment.Logger.Debug("BeastBehavior.OnApplicationPause, sync flush starting");
                beast.FlushSynchronous(5.0f);
                beast.Environment.Logger.Debug("BeastBehavior.OnApplicationPause, notifying listeners");
                beast.NotifyOnApplicationPause();
                yield break;
            }
		
            beast.Environment.Logger.Debug("BeastBehavior.OnApplicationUnpause, notifying listeners");
            beast.NotifyOnApplicationUnpause();
        }
    }

    public class BeastConfig : IBeastConfig {
        public string ClientBuildVersion { get; set; }
        public Dictionary<string, BeastServerEnvironment> Environments { get; set; }
    }
}
