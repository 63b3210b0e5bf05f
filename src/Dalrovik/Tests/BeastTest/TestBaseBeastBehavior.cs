/*
 * Base for the client integration tests. It is a BeastBehavior that also serves as the client's
 * logger, swaps in test versions of the server connection, device info and account providers, and
 * queues the test coroutine once the client is initialized. Install ids live on two stacks that
 * tests push and pop; the device info wrappers read the top id on each access, so a push changes
 * the reported id from then on. Subclasses override HandleTest and call Pass, Fail and
 * ShouldThrow; Fail reports to IntegrationTest and then throws FailException. midTest keeps a
 * re-initialized client from queuing a second test run while one is in progress.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Guts;
using Dalrovik.Guts.Logging;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dalrovik.Tests.BeastTest {
    class TestBaseBeastBehavior : Dalrovik.Beast.BeastBehavior, Dalrovik.Beast.ILogger, Dalrovik.Guts.Logging.ILogger
    {
        /// <summary>
        /// Read by GetAccountProviders, so a change only takes effect when the providers are next
        /// built.
        /// </summary>
        public bool EnableFakeSocialService = false;
        public bool EnableDalrovikSocialService = false;

        public TestBaseBeastBehavior() {
        }

        /// <summary>
        /// Holds the test routines; they advance once per Update and are killed in OnDestroy.
        /// </summary>
        protected Routines routines = new Routines();

        /// <summary>
        /// The top entry of each list is the install id that a StackDeviceInfo over that list
        /// reports.
        /// </summary>
        protected List<string> installId = new List<string>();
        protected List<string> fakeInstallId = new List<string>();

        public override void Start()
        {
            // Seeded before base.Start so neither stack is empty when the base startup runs.
            installId.Add(System.Guid.NewGuid().ToString());
            fakeInstallId.Add(System.Guid.NewGuid().ToString());

            base.Start();
        }

        /// <summary>
        /// An empty argument, the default, pushes a new GUID; any other value, including null, is
        /// pushed as given. Returns the id now on top.
        /// </summary>
        public string PushInstallId(string inputInstallId = "") {
            if (inputInstallId == string.Empty) {
                installId.Add(System.Guid.NewGuid().ToString());
            }
            else {
                installId.Add(inputInstallId);
            }
            return installId[installId.Count - 1];
        }

        /// <summary>
        /// Removes the top id; on an empty stack RemoveAt(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        public void PopInstallId() {
            installId.RemoveAt(installId.Count - 1);
        }

        /// <summary>
        /// Same as PushInstallId, but for the stack the fake social provider's device info reads.
        /// </summary>
        public string PushFakeInstallId(string inputInstallId = "") {
            if (inputInstallId == string.Empty) {
                fakeInstallId.Add(System.Guid.NewGuid().ToString());
            }
            else {
                fakeInstallId.Add(inputInstallId);
            }
            return fakeInstallId[fakeInstallId.Count - 1];
        }

        public void PopFakeInstallId() {
            fakeInstallId.RemoveAt(fakeInstallId.Count - 1);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Killed after base.OnDestroy so that no test routine advances again once the behavior
            // is destroyed.
            routines.KillAll();

        }

        public override void Update()
        {
            base.Update();
            // Test routines advance once per frame, after the base update.
            routines.Update();
        }

        public override ServiceRegistry GetInstalledServices()
        {
            var reg = base.GetInstalledServices();
            return reg;
        }

        /// <summary>
        /// True while DoTest runs; AfterBeastInit checks it so that a call made during a test, such
        /// as after a reset, queues no second run.
        /// </summary>
        bool midTest = false;

        public override void AfterBeastInit()
        {
            if (!midTest) {
                // enable this to run tests
                routines.Add(new MethodRoutine(DoTest()));
            }
        }

        /// <summary>
        /// The behavior is its own logger; Debug output prints only when EnableDebugLog is set.
        /// </summary>
        public override Dalrovik.Beast.ILogger GetLogger()
        {
            return this;
        }

        public void StartupInfo(string message, params object[] args)
        {
            UnityEngine.Debug.Log(string.Format(message, args));
        }

        public void NonCriticalException (System.Exception e, string context)
        {
            UnityEngine.Debug.LogWarning(string.Format("Beast ({0}) exception {1}", context, e.ToString()));
        }

        public void NonCriticalException(System.Exception e, string context, string message, params object[] args) {
            UnityEngine.Debug.LogWarning(string.Format("Beast ({0}) exception {1}: {2}", context, e.ToString(), string.Format(message, args)));
        }

        /// <summary>
        /// Off by default, so Debug calls from the tests and the client print nothing.
        /// </summary>
        protected bool EnableDebugLog;

        public void Debug(string format, params object[] args) {
            if(EnableDebugLog) {
                UnityEngine.Debug.LogFormat(format, args);
            }
        }

        public void Warning(string format, params object[] args) {
            UnityEngine.Debug.LogWarningFormat(format, args);
        }

        public void Error(string format, params object[] args) {
            UnityEngine.Debug.LogErrorFormat(format, args);

        }

		protected void Pass()
		{
			IntegrationTest.Pass(gameObject);

		}
		
		/// <summary>
		/// Throws after reporting, so code following a Fail call runs only when the check passed.
		/// </summary>
		protected void Fail(string reason = null)
		{
			IntegrationTest.Fail(gameObject, reason);
			throw new FailException();
		}

		protected void Fail(string reasonFormat, params object[] args)
		{
			IntegrationTest.Fail(gameObject, string.Format(reasonFormat, args));
			throw new FailException();
		}
		
		/// <summary>
		/// Passes only when the action throws exactly excType, so a subclass of it counts as wrong.
		/// The FailException raised when nothing is thrown is rethrown, so the general catch never
		/// treats it as the expected exception.
		/// </summary>
		protected void ShouldThrow(System.Action action, Type excType) {
			try {
				action();
				Fail("should have thrown exception of type {0}", excType.ToString());
			}
			catch (FailException) {
				throw;
			}
			catch (Exception e) {
				if (e.GetType() != excType) {
					Fail("threw wrong type of exception {0}", e.GetType().ToString());
				}
			}
		}

        /// <summary>
        /// Replaced each time the client asks for a connection; tests use it to make the next
        /// request fail.
        /// </summary>
        protected TestServerConnection testConnection;
        public override IServerConnection GetServerConnection(IEnvironment environ, IDeviceInfoProvider deviceInfo)
        {
            var original = base.GetServerConnection(environ, deviceInfo);
            // Wraps the base connection so tests can inject failures such as NoConnection.
            testConnection = new TestServerConnection(original);
            return testConnection;
        }

        public override IDeviceInfoProvider GetDeviceInfoProvider(IEnvironment environ)
        {
            // Reports the top of installId, so PushInstallId and PopInstallId change the device
            // identity the client sees.
            return new StackDeviceInfo(base.GetDeviceInfoProvider(environ), installId);
        }


        /// <summary>
        /// The device account on the install-id stack; when enabled, the fake social account on
        /// the fake install-id stack (its friends are GetFriends()) and the Dalrovik account.
        /// </summary>
        public override IList<IAccountProvider> GetAccountProviders(IEnvironment environ, IDeviceInfoProvider deviceInfo)
        {
            var providers = new List<IAccountProvider> { new DeviceAccountProvider(deviceInfo) };
            // Gets its own StackDeviceInfo over fakeInstallId, so the fake social identity can
            // change independently of the device account's.
            if (EnableFakeSocialService) providers.Add(new FakeFriendsAccountProvider(new StackDeviceInfo(deviceInfo, fakeInstallId), GetFriends));
            if (EnableDalrovikSocialService) providers.Add(new DalrovikAccountProvider(deviceInfo));
            return providers;
        }

        /// <summary>
        /// This machine's device information under the id on top of a stack, read on each access
        /// (empty when the stack is).
        /// </summary>
        class StackDeviceInfo : IDeviceInfoProvider
        {
            private readonly IDeviceInfoProvider device;
            private readonly List<string> ids;

            public StackDeviceInfo(IDeviceInfoProvider device, List<string> ids)
            {
                this.device = device;
                this.ids = ids;
            }

            /// <summary>
            /// Reading the top on each access lets pushes and pops take effect without rebuilding
            /// the provider.
            /// </summary>
            public string InstallId { get { return ids.Count == 0 ? string.Empty : ids[ids.Count - 1]; } }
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

        /// <summary>
        /// The fake social account as FakeSocialAccountProvider logs it in, with the friends a
        /// delegate gives (no friends list while it gives null).
        /// </summary>
        class FakeFriendsAccountProvider : IAccountProvider
        {
            private readonly FakeSocialAccountProvider fake;
            private readonly Func<List<IFriend>> friends;

            public FakeFriendsAccountProvider(IDeviceInfoProvider deviceInfo, Func<List<IFriend>> friends)
            {
                fake = new FakeSocialAccountProvider(deviceInfo);
                this.friends = friends;
            }

            public string Name { get { return fake.Name; } }
            public AccountType Type { get { return fake.Type; } }
            public bool Disabled { get { return fake.Disabled; } set { fake.Disabled = value; } }
            public Dalrovik.Beast.Beast Beast { get { return fake.Beast; } set { fake.Beast = value; } }
            public Dalrovik.Beast.Accounts.AccountRef Ref { get { return fake.Ref; } }

            public IReturnRoutine<IAccount> Login()
            {
                return new MethodRoutine<IAccount>(DoLogin());
            }

            /// <summary>
            /// Logs in through the wrapped provider, then copies its provider name, data and auth
            /// into a FriendsAccount so GetFriends goes through the delegate. The cast throws
            /// InvalidCastException if the login returns another IAccount type.
            /// </summary>
            IEnumerator DoLogin()
            {
                var login = fake.Login();
                yield return login;
                var account = (Dalrovik.Beast.Internal.AccountImpl)login.Return.Value;
                yield return new Return<IAccount>(new FriendsAccount { ProviderName = account.ProviderName, accountData = account.accountData, auth = account.auth, friends = friends });
            }
        }

        class FriendsAccount : Dalrovik.Beast.Internal.AccountImpl
        {
            public Func<List<IFriend>> friends;

            /// <summary>
            /// The delegate is called anew on each request, so a subclass can change the list
            /// between calls; the list itself is handed over.
            /// </summary>
            public override IReturnRoutine<List<IFriend>> GetFriends()
            {
                List<IFriend> list = friends();
                return list == null ? null : new MethodRoutine<List<IFriend>>(Give(list));
            }

            static IEnumerator Give(List<IFriend> list)
            {
                yield return new Return<List<IFriend>>(list);
            }
        }

        /// <summary>
        /// Returns null by default, so the fake social account has no friends routine unless a
        /// subclass overrides this.
        /// </summary>
        protected virtual List<IFriend> GetFriends() {
            return null;
        }

        /// <summary>
        /// Signals a failure already reported to IntegrationTest; ShouldThrow rethrows it
        /// untouched.
        /// </summary>
        class FailException : Exception
        {
            public FailException()
                : base("fail exception") { }
        }

        protected IEnumerator DoTest() {
            midTest = true;
            yield return HandleTest();
            midTest = false;
        }
        
        /// <summary>
        /// The default test passes at once; subclasses override it with their steps and call Pass
        /// at the end.
        /// </summary>
        protected virtual IEnumerator HandleTest() {
            Pass();
            yield break;
        }
    }
}
