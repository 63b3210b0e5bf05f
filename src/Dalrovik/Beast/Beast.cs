/*
 * Acts as the root object that wires an environment, server connection, account providers, a
 * service registry and a request worker together, and owns the list of routines that drive them.
 * Init must run before most other calls, since most members reach through the worker it creates.
 * Nothing advances until a caller invokes Update, which pumps the environment and the routines.
 * FlushSynchronous calls Update itself in a sleeping loop to push pending requests out before quit
 * or pause. Shutdown drops the routine list, after which IsShutdown is true and most calls throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Linq;
using UnityEngine;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;
using Dalrovik.Guts.Logging;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
    //------------------------------------------------------------------------
    // Main

    /// <summary>
    /// The main beast object everything else hangs off of.  NOTE: this object does not pump its routines, thats what and Update function is for
    /// </summary>
    public class Beast
    {
        public delegate void ApplicationEvent();
        public delegate void RootLevelExceptionDelegate(Exception e);
        public event ApplicationEvent OnApplicationWillPause;
        public event ApplicationEvent OnApplicationPause;
        public event ApplicationEvent OnApplicationUnpause;
        public event ApplicationEvent OnApplicationWillQuit;
        public event ApplicationEvent OnApplicationQuit;

        /// <summary>
        /// Null until Init creates the worker, so this and the members that forward to the worker
        /// (ServerRequestCount, CurrentServerTime, RootLevelExceptionHandler) need Init first.
        /// </summary>
        public IRequestWorker Worker { get { return worker; } }
        public Routines Routines { get { return routines; } }

        /// <summary>
        /// Returns the list of all account providers, including disabled ones. To change the list used, pass "accountProviders" during Init
        /// </summary>
        public List<IAccountProvider> RawAccountProviders { get { return accountProviders; } }

        /// <summary>
        /// The total number of server requests ever successfully processed
        /// </summary>
        public int ServerRequestCount { get { return worker.RequestCount; } }

        public IEnvironment Environment { get; private set; }
        public IDeviceInfoProvider DeviceInfo { get; private set; }
        public IAnalyticsProvider Analytics { get { return analytics; } set { this.analytics = value; } }

        public PayloadFormat PreferredEncodingFormat { get; private set; }

        public LocalStorage Storage { get; private set; }

        internal DateTime InitTimestamp { get; private set; }

        public DateTime CurrentServerTime { get { return this.Worker.CurrentServerTime; } }

        public RootLevelExceptionDelegate RootLevelExceptionHandler
        {
            get { return worker.RootLevelExceptionHandler; }
            set { worker.RootLevelExceptionHandler = value; }
        }

        /// <summary>
        /// Created on first read and then reused for the life of this instance.
        /// </summary>
        public ConfigAdapter ConfigAdapter
        {
            get
            {
                if (configAdapter == null)
                    configAdapter = new ConfigAdapter(this);

                return configAdapter;
            }
        }

        /// <summary>
        /// Created with the instance, so IsShutdown is false even before Init; Shutdown sets it to
        /// null, which is what IsShutdown tests.
        /// </summary>
        private Routines routines = new Routines();
        internal IServerConnection serverConnection;
        /// <summary>
        /// Cache of services keyed by the id their type reports, filled by GetService;
        /// GetImmediateService does not use it.
        /// </summary>
        private Dictionary<string, Service> services = new Dictionary<string, Service>();
        private List<IAccountProvider> accountProviders;
        private ServiceRegistry serviceRegistry;
        private IRequestWorker worker;

        private bool started = false;

        private ConfigAdapter configAdapter;

        private IAnalyticsProvider analytics;

        /// <summary>
        /// The account provider list is copied, so later changes to the caller's list are not seen,
        /// but each provider is given this instance as its Beast.
        /// </summary>
        public void Init(ServiceRegistry serviceRegistry, IEnvironment environment, IDeviceInfoProvider deviceInfo,
                            IServerConnection serverConnection, IList<IAccountProvider> accountProviders, PayloadFormat encodingFormat)
        {
            this.Environment = environment;
            this.DeviceInfo = deviceInfo;
            this.serverConnection = serverConnection;
            this.serviceRegistry = serviceRegistry;
            this.PreferredEncodingFormat = encodingFormat;

            this.Storage = new LocalStorage("beast");

            this.accountProviders = new List<IAccountProvider>(accountProviders);
            foreach (IAccountProvider a in this.accountProviders)
            {
                a.Beast = this;
            }

            // Analytics default to the platform provider tied to the first Device-type account
            // provider, or to none if there is no such provider; the Analytics setter can replace
            // it afterwards.
            this.analytics = new PlatformAnalyticsProvider(Environment, accountProviders.Where(a => a.Type == AccountType.Device).FirstOrDefault());

            // The worker is handed a lambda rather than the current provider, so whenever it
            // invokes it, it gets whatever Analytics holds at that moment.
            worker = new RequestWorker(this.Environment, this.serverConnection, encodingFormat, 
                () => this.Analytics);

            // Shutdown is chained onto the worker's exception routine with Finally, tying this
            // instance's lifetime to that routine.
            routines.Add(new ExceptionRoutine(worker).Finally(() => { Shutdown(); }));
            this.InitTimestamp = DateTime.UtcNow;
        }

        /// <summary>
        /// Every provider with a matching name is set, so duplicates change together, and an
        /// unknown name changes nothing. The status line is logged only when at least one Disabled
        /// flag actually flipped.
        /// </summary>
        public void SetAccountProviderEnabled(string name, bool enabled)
        {
            bool changed = false;

            foreach (IAccountProvider a in accountProviders)
            {
                if(a.Name == name)
                {
                    if((a.Disabled != !enabled))
                        changed = true;

                    a.Disabled = !enabled;
                }
            }

            if(!changed)
                return;

            this.Environment.Logger.StartupInfo(GetAccountProviderStatusAsString());
        }

        /// <summary>
        /// Lists every provider, enabled or not, in list order; with Device enabled and Facebook
        /// disabled it yields "[Beast] Account Provider Status - [Device (enabled=True), Facebook
        /// (enabled=False)]".
        /// </summary>
        public string GetAccountProviderStatusAsString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("[Beast] Account Provider Status - [");

            int i = 0;
            foreach (IAccountProvider a in accountProviders)
            {
                builder.AppendFormat("{0} (enabled={1})", a.Name, !a.Disabled);

                if(i + 1 != accountProviders.Count)
                    builder.Append(", ");

                ++i;
            }

            builder.Append("]");

            return builder.ToString();
        }

        /// <summary>
        /// Builds a new list of the enabled providers on every read, keeping their order, so
        /// callers can change the result without affecting this instance.
        /// </summary>
        public List<IAccountProvider> AccountProviders
        {
            get
            {
                List<IAccountProvider> result = new List<IAccountProvider>();

                foreach (IAccountProvider a in accountProviders)
                {
                    if(!a.Disabled)
                        result.Add(a);
                }

                return result;
            }
        }

        /// <summary>
        /// T must expose a public static parameterless Id method returning the service id. That id
        /// keys the cache: the first call creates the service through the registry with the shared
        /// worker, and later calls return the same object.
        /// </summary>
        public T GetService<T>() where T : Service
        {
            ThrowIfShutdown();

            MethodInfo idFunc = typeof(T).GetMethod("Id", BindingFlags.Public | BindingFlags.Static);
            string id = idFunc.Invoke(null, null) as string;

            if(services.ContainsKey(id))
            {
                return (T)services[id];
            }
            else
            {
                Service s = serviceRegistry.CreateService(id, worker, Environment);
                services[id] = s;
                return (T)s;
            }
        }

        /// <summary>
        /// Unlike GetService, this builds a new service on every call and does not cache it. The
        /// service talks to a decorator wrapping the shared worker rather than to the worker
        /// itself.
        /// </summary>
        public T GetImmediateService<T>() where T : Service
        {
            ThrowIfShutdown();

            MethodInfo idFunc = typeof(T).GetMethod("Id", BindingFlags.Public | BindingFlags.Static);
            string id = idFunc.Invoke(null, null) as string;

            ImmediateRequestWorkerDecorator worker = new ImmediateRequestWorkerDecorator(this.worker);
            Service s = serviceRegistry.CreateService(id, worker, Environment);
            return (T)s;
        }

        /// <summary>
        /// Returns the worker's flush routine without adding it; it only runs if a caller adds it
        /// to a routine list that gets pumped.
        /// </summary>
        public IRoutine Flush()
        {
            ThrowIfShutdown();
            return worker.Flush();
        }

        /// <summary>
        /// Each Notify method raises its event only when it has subscribers; BeastBehavior's quit
        /// and pause handlers call them.
        /// </summary>
        public void NotifyOnApplicationWillQuit()
        {
            if (OnApplicationWillQuit != null) OnApplicationWillQuit();
        }

        public void NotifyOnApplicationQuit()
        {
            if (OnApplicationQuit != null) OnApplicationQuit();
        }

        public void NotifyOnApplicationWillPause()
        {
            if (OnApplicationWillPause != null) OnApplicationWillPause();
        }

        public void NotifyOnApplicationPause()
        {
            if (OnApplicationPause != null) OnApplicationPause();
        }

        public void NotifyOnApplicationUnpause()
        {
            if (OnApplicationUnpause != null) OnApplicationUnpause();
        }

        /// <summary>
        /// Blocks the calling thread, pumping Update until pending flush work ends or
        /// maxWaitSeconds passes. Every timeout check returns silently without the finish log, so a
        /// caller cannot tell a completed flush from a timed-out one.
        /// </summary>
        public void FlushSynchronous(float maxWaitSeconds = 5.0f)
        {
            if(this.IsShutdown || routines == null)
                return;

            // While inside Update, the updating flag makes nested Update calls skip the routines,
            // so pumping from there would only stall until the timeout.
            if(this.updating)
                throw new InvalidOperationException("Beast.FlushSynchronous - not allowed to call from within a beast routines update");

            DateTime start = DateTime.UtcNow;
            // One pump is three Updates, a synchronous connection step and a 20 ms sleep, then
            // true while still within the limit. With the default 5 s that allows at most about
            // 250 pumps, fewer when updates are slow.
            Func<bool> flushPump = delegate
            {
                for (int i = 0; i < 3; i++)
                    Update();
                serverConnection.UpdateForSynchronousUse();
                Thread.Sleep(20);
                return DateTime.UtcNow.Subtract(start).TotalSeconds < maxWaitSeconds;
            };

            Environment.Logger.Debug("Beast.FlushSynchronous - starting synchronous flush (max {0:F4}s) at {1}", maxWaitSeconds, start);

            // wait for any flush stuff that is running to finish
            while (Worker.IsFlushing)
            {
                if (!flushPump())
                    return;
            }

            // wait for the pre-flush to finish
            IRoutine preSendRoutine = Worker.WaitForPreSend();
            
            // Adding the routine is what lets Update run it; WaitForPreSend only returns it.
            AddRoutine(preSendRoutine);

            if (!flushPump())
                return;

            // ensure if top level not task, state changes are pushed into the pipeline
            AddRoutine(Worker.Flush());

            // finished the above
            while (!preSendRoutine.Done)
            {
                if (!flushPump())
                    return;
            }

            // wait for the main flush stuff to finish if it is running
            do
            {
                // The do-while form pumps at least once even if no flush is reported yet, so the
                // flush added above can start before IsFlushing is tested.
                if (!flushPump())
                    return;
            }
            while (Worker.IsFlushing);

            DateTime finish = DateTime.UtcNow;
            Environment.Logger.Debug("Beast.FlushSynchronous - flush finished at {0} after {1}s", finish.ToString(), finish.Subtract(start).TotalSeconds);
        }

        public IServerTimeChangedRequest WaitForServerTimeChange()
        {
            ThrowIfShutdown();
            return worker.WaitForServerTimeChange();
        }

        public IRoutine WaitForPreSend()
        {
            ThrowIfShutdown();
            return worker.WaitForPreSend();
        }

        public bool IsShutdown { get { return routines == null; } }

        public void Shutdown()
        {
            if (IsShutdown)
                return;

            // Kills every routine before dropping the list; a second Shutdown returns at the check
            // above.
            routines.KillAll();
            // GC will kill storage, worker, services which all hang off root object
            routines = null;
        }

        /// <summary>
        /// Set while routines update, so a routine that calls Update does not recurse into the
        /// routine list.
        /// </summary>
        bool updating = false;

        public void Update()
        {
            if(this.Environment != null)
            {
                // The environment is updated on every call, even after Shutdown.
                Environment.Update();
            }
            if(routines != null && !this.updating)
            {
                try
                {
                    updating = true;
                    routines.Update();
                }
                finally
                {
                    // Reset in finally so that an exception thrown by a routine does not leave
                    // every later Update skipping the routines.
                    this.updating = false;
                }
            }
        }

        /// <summary>
        /// Returns the same routine so the call can be chained; throws after Shutdown.
        /// </summary>
        public IRoutine AddRoutine(IRoutine routine)
        {
            if(routines == null || IsShutdown)
                throw new InvalidOperationException("cannot access a beast instance if it is not initialized or shutdown");

            routines.Add(routine);
            return routine;
        }

        private void ThrowIfShutdown()
        {
            if(IsShutdown)
                throw new InvalidOperationException("cannot access a beast instance if it is shutdown");
        }
    }   
}
