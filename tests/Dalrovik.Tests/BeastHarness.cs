using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Dalrovik.Beast;
using Dalrovik.Platform.Coroutines;
using UnityEngine;
using Xunit;

// The engine's clocks, data folder and PlayerPrefs are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dalrovik.Tests
{
    /// <summary>
    /// A game's BeastBehavior whose settings point the "localhost" environment at a given server,
    /// as a game's own test would override LoadConfig.
    /// </summary>
    public class TestBeastBehavior : BeastBehavior
    {
        public string ServerUrl;

        /// <summary>
        /// Set to play as another device of this machine.
        /// </summary>
        public string InstallId;

        /// <summary>
        /// Set to add the fake social and the Dalrovik account providers after the default ones.
        /// </summary>
        public bool WithFakeProvider, WithDalrovikProvider;

        public override IList<IAccountProvider> GetAccountProviders(IEnvironment environ, IDeviceInfoProvider deviceInfo)
        {
            IList<IAccountProvider> providers = base.GetAccountProviders(environ, deviceInfo);
            if (WithFakeProvider) providers.Add(new FakeSocialAccountProvider(deviceInfo));
            if (WithDalrovikProvider) providers.Add(new DalrovikAccountProvider(deviceInfo));
            return providers;
        }

        public override IDeviceInfoProvider GetDeviceInfoProvider(IEnvironment environ)
        {
            IDeviceInfoProvider device = base.GetDeviceInfoProvider(environ);
            return InstallId == null ? device : new OtherDevice(device, InstallId);
        }

        public override IBeastConfig LoadConfig()
        {
            var environment = new BeastServerEnvironment { Proto = "http", Url = ServerUrl };
            return new BeastConfig { Environments = new Dictionary<string, BeastServerEnvironment> { { "localhost", environment } } };
        }
    }

    /// <summary>
    /// A stand-in server started in this process, a fresh data folder, and the frame loop the
    /// engine would run over the behaviours started against it.
    /// </summary>
    public sealed class BeastHarness : IDisposable
    {
        public readonly BeastServer.Server Server = new BeastServer.Server().Start(0);
        public readonly List<BeastBehavior> Behaviours = new List<BeastBehavior>();

        public BeastHarness()
        {
            Application.persistentDataPath = NewFolder();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dalrovik-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Adds and starts a behaviour of type T against this server.
        /// </summary>
        public T Start<T>(Action<T> setup = null) where T : TestBeastBehavior
        {
            T behaviour = new GameObject(typeof(T).Name).AddComponent<T>();
            behaviour.ServerUrl = Server.Url;
            if (setup != null) setup(behaviour);
            behaviour.Start();
            Behaviours.Add(behaviour);
            return behaviour;
        }

        public TestBeastBehavior Start()
        {
            return Start<TestBeastBehavior>();
        }

        /// <summary>
        /// One frame: every behaviour's Update.
        /// </summary>
        public void Frame()
        {
            Time.frameCount++;
            foreach (BeastBehavior behaviour in Behaviours) behaviour.Update();
            Thread.Sleep(2);
        }

        /// <summary>
        /// Runs a routine a frame at a time until it is done; its exception is thrown.
        /// </summary>
        public void Run(IRoutine routine, double seconds = 30)
        {
            var routines = new Routines();
            routines.Add(routine);
            var clock = Stopwatch.StartNew();
            while (!routine.Done)
            {
                if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException("routine still running");
                Frame();
                routines.Update();
            }
            if (routine.Exception != null) throw routine.Exception;
        }

        public T Run<T>(IReturnRoutine<T> routine, double seconds = 30)
        {
            Run((IRoutine)routine, seconds);
            return routine.Return.Value;
        }

        public void Dispose()
        {
            foreach (BeastBehavior behaviour in Behaviours) behaviour.OnDestroy();
            Server.Dispose();
        }
    }

    /// <summary>
    /// This machine's device information under another install id.
    /// </summary>
    public class OtherDevice : IDeviceInfoProvider
    {
        private readonly IDeviceInfoProvider device;

        public OtherDevice(IDeviceInfoProvider device, string installId)
        {
            this.device = device;
            InstallId = installId;
        }

        public string InstallId { get; private set; }
        public string DeviceType { get { return device.DeviceType; } }
        public string DeviceName { get { return device.DeviceName; } }
        public Dalrovik.Beast.Core.DevicePlatform Platform { get { return device.Platform; } }
        public string DeviceModel { get { return device.DeviceModel; } }
        public string IDFA { get { return device.IDFA; } }
        public string TimeZone { get { return device.TimeZone; } }
        public string Country { get { return device.Country; } }
        public string Language { get { return device.Language; } }
        public string OS { get { return device.OS; } }
        public Dalrovik.Beast.Accounts.AccountMetadata CreateMetadata() { return device.CreateMetadata(); }
    }
}
