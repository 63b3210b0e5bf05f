/*
 * Runs the account providers of a started Beast through BeastHarness. Each test starts one or more
 * TestBeastBehavior instances against the harness's in-process server, picks a provider out of
 * Beast.RawAccountProviders by its type, and runs its login routine frame by frame with h.Run. The
 * tests check the refs each provider gives, which providers the Beast lists as enabled, how the
 * platform providers follow the sign-in state of the process-wide platform services, and that the
 * AccountsService answers for the account a login produced.
 */
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Platform.Facebook;
using Dalrovik.Platform.GameCenter;
using Dalrovik.Platform.GoogleGame;
using Xunit;
using PlatformServices = Dalrovik.Platform.Core.ServiceRegistry;

namespace Dalrovik.Tests
{
    public class AccountsTests
    {
        /// <summary>
        /// Single throws unless exactly one provider of type T is registered, so a missing or
        /// doubled provider also fails the test. It reads RawAccountProviders rather than
        /// AccountProviders, which the enabling test shows leaves out disabled providers, so
        /// disabled platform providers can still be fetched here.
        /// </summary>
        private static T Provider<T>(TestBeastBehavior b) where T : IAccountProvider
        {
            return b.Beast.RawAccountProviders.OfType<T>().Single();
        }

        [Fact]
        public void DeviceLoginGivesOneAccountPerInstallId()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                var device = Provider<DeviceAccountProvider>(b);
                // Login returns a routine; h.Run advances frames until it is done and hands back
                // its Return value, or rethrows its exception.
                IAccount first = h.Run(device.Login());
                // The device account's ref pairs the service name "d" with the device info's
                // install id, so one install always maps to one ref.
                Assert.Equal(new AccountRef("d", b.Beast.DeviceInfo.InstallId), first.Ref);
                Assert.Equal(AccountType.Device, first.Type);
                Assert.Equal(first.Ref, first.Auth.AccountRef);
                Assert.False(string.IsNullOrEmpty(first.Auth.AuthToken));
                Assert.False(string.IsNullOrEmpty(first.DisplayName));

                // A second login on the same install is expected to give back the same ref and
                // display name, not a new account.
                IAccount again = h.Run(device.Login());
                Assert.Equal(first.Ref, again.Ref);
                Assert.Equal(first.DisplayName, again.DisplayName);

                // Setting InstallId wraps the device info in OtherDevice, so the same machine logs
                // in as another install and gets a different device account.
                TestBeastBehavior other = h.Start<TestBeastBehavior>(o => o.InstallId = "other-install");
                IAccount another = h.Run(Provider<DeviceAccountProvider>(other).Login());
                Assert.Equal(new AccountRef("d", "other-install"), another.Ref);
                // A device account has no friend list: GetFriends returns null rather than a
                // routine, so h.Run must not be called on it.
                Assert.Null(another.GetFriends());
            }
        }

        [Fact]
        public void FakeSocialLoginGivesTheFakeAccountOfTheInstall()
        {
            using (var h = new BeastHarness())
            {
                // WithFakeProvider makes GetAccountProviders append a FakeSocialAccountProvider;
                // without it the Provider lookup would throw.
                TestBeastBehavior b = h.Start<TestBeastBehavior>(o => o.WithFakeProvider = true);
                IAccount account = h.Run(Provider<FakeSocialAccountProvider>(b).Login());
                // Like the device account, the fake account is keyed by the install id, under the
                // service name "fake".
                Assert.Equal(new AccountRef("fake", b.Beast.DeviceInfo.InstallId), account.Ref);
                Assert.Equal(AccountType.Fake, account.Type);
                Assert.Equal(FakeSocialAccountProvider.ProviderName, account.ProviderName);
                Assert.Null(account.GetFriends());
            }
        }

        [Fact]
        public void DalrovikSocialIdIsKeptAndItsAccountListsTheOtherDalrovikAccountsAsFriends()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start<TestBeastBehavior>(o => o.WithDalrovikProvider = true);
                var dalrovik = Provider<DalrovikAccountProvider>(b);
                // Before any social id is set the provider has no ref and Login returns null
                // instead of a routine.
                Assert.Null(dalrovik.Ref);
                Assert.Null(dalrovik.Login());

                // The id is set through a static method and kept in PlayerPrefs under
                // "DalrovikSocialId", so it is not held by this provider instance.
                DalrovikAccountProvider.SetDalrovikSocialId("alice");
                Assert.Equal("alice", DalrovikAccountProvider.GetDalrovikSocialId());
                Assert.Equal("alice", UnityEngine.PlayerPrefs.GetString("DalrovikSocialId"));
                IAccount alice = h.Run(dalrovik.Login());
                Assert.Equal(new AccountRef("dalrovik", "alice"), alice.Ref);
                Assert.Equal("alice", alice.DisplayName);
                // With alice the only Dalrovik account so far, her friend list is empty.
                Assert.Empty(h.Run(alice.GetFriends()));

                // Changing the id and logging in again on the same provider gives a second
                // account.
                DalrovikAccountProvider.SetDalrovikSocialId("bob");
                IAccount bob = h.Run(dalrovik.Login());
                List<IFriend> friends = h.Run(bob.GetFriends());
                // Each other Dalrovik account is listed as a friend: bob sees alice, and alice,
                // asked again, now sees bob, so her list reflects accounts made after her own
                // login.
                Assert.Equal(new[] { "alice" }, friends.Select(f => f.Name));
                Assert.Equal(alice.Ref, friends[0].Ref);
                Assert.Equal(new[] { "bob" }, h.Run(alice.GetFriends()).Select(f => f.Name));
            }
        }

        [Fact]
        public void ProvidersAreEnabledAndDisabledByName()
        {
            using (var h = new BeastHarness())
            {
                // AccountProviders lists only enabled providers, in registration order; the
                // Facebook, Game Center and Google Play providers are registered too, as the
                // status string below shows, but stay disabled while the device is not signed in.
                Beast.Beast beast = h.Start<TestBeastBehavior>(o => o.WithFakeProvider = true).Beast;
                Assert.Equal(new[] { DeviceAccountProvider.ProviderName, FakeSocialAccountProvider.ProviderName },
                    beast.AccountProviders.Select(p => p.Name));

                // Disabling by name drops the provider from AccountProviders but not from the
                // status string, which lists every registered provider with its enabled flag.
                beast.SetAccountProviderEnabled(FakeSocialAccountProvider.ProviderName, false);
                Assert.Equal(new[] { DeviceAccountProvider.ProviderName }, beast.AccountProviders.Select(p => p.Name));
                Assert.Equal("[Beast] Account Provider Status - [DeviceAccount (enabled=True), FacebookAccount (enabled=False), "
                    + "GameCenterAccount (enabled=False), GooglePlayAccount (enabled=False), FakeSocialAccount (enabled=False)]",
                    beast.GetAccountProviderStatusAsString());

                // Enabling a provider whose device is not signed in leaves it disabled.
                beast.SetAccountProviderEnabled(FacebookAccountProvider.ProviderName, true);
                // Re-enabling puts the fake provider back after the device provider, so the order
                // follows registration, not the order of enabling.
                beast.SetAccountProviderEnabled(FakeSocialAccountProvider.ProviderName, true);
                Assert.Equal(new[] { DeviceAccountProvider.ProviderName, FakeSocialAccountProvider.ProviderName },
                    beast.AccountProviders.Select(p => p.Name));
            }
        }

        [Fact]
        public void PlatformProvidersHaveNoAccountWhileTheDeviceIsNotSignedIn()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                // The test relies on the platform services starting signed out; the sign-in test
                // signs out again in its finally block to keep this true for later tests.
                Assert.False(PlatformServices.GetService<IFacebookService>().IsLoggedIn());
                Assert.False(PlatformServices.GetService<IGameCenterService>().IsLoggedIn());
                Assert.False(PlatformServices.GetService<IGoogleGameService>().IsLoggedIn());
                foreach (IAccountProvider provider in new IAccountProvider[] { Provider<FacebookAccountProvider>(b),
                    Provider<GameCenterAccountProvider>(b), Provider<GooglePlayAccountProvider>(b) })
                {
                    // Each platform provider whose service is not signed in has no ref, returns
                    // null from Login and reports itself Disabled.
                    Assert.Null(provider.Ref);
                    Assert.Null(provider.Login());
                    Assert.True(provider.Disabled);
                }
            }
        }

        // The player signs out of Game Center in the device's settings: the stand-in offers this
        // for the tests alone.
        [System.Runtime.InteropServices.DllImport("game")]
        static extern void BFGameCenterLogout();

        [Fact]
        public void PlatformProvidersLogInToTheBackEndOnceTheDeviceIsSignedIn()
        {
            // The platform services come from the process-wide registry, not from the Beast, so
            // signing in here before Start is what the providers see when the Beast builds them.
            var facebook = PlatformServices.GetService<IFacebookService>();
            var gameCenter = PlatformServices.GetService<IGameCenterService>();
            var google = PlatformServices.GetService<IGoogleGameService>();
            using (var h = new BeastHarness())
            {
                try
                {
                    // Each Login returns a wait handle; WaitOne(5000) waits at most five seconds
                    // and returns false on timeout, failing the test instead of hanging it.
                    Assert.True(facebook.Login(false).WaitOne(5000));
                    Assert.True(gameCenter.Login(true).WaitOne(5000));
                    Assert.True(google.Login(false).WaitOne(5000));
                    TestBeastBehavior b = h.Start();
                    // Expected service names of the back-end refs, in the same order as the
                    // providers array below.
                    var expected = new[] { "fb", "gc", "gp" };
                    var providers = new IAccountProvider[] { Provider<FacebookAccountProvider>(b), Provider<GameCenterAccountProvider>(b), Provider<GooglePlayAccountProvider>(b) };
                    for (int i = 0; i < providers.Length; ++i)
                    {
                        Assert.False(providers[i].Disabled);
                        IAccount account = h.Run(providers[i].Login());
                        Assert.Equal(expected[i], account.Ref.ServiceName);
                        // After login the provider's own Ref equals the account's ref, so the
                        // provider keeps the account it logged in.
                        Assert.Equal(providers[i].Ref, account.Ref);
                        Assert.False(string.IsNullOrEmpty(account.Auth.AuthToken));
                    }
                }
                finally
                {
                    // Signing out in finally restores the signed-out state that
                    // PlatformProvidersHaveNoAccountWhileTheDeviceIsNotSignedIn needs, since the
                    // registry outlives the harness; Game Center is signed out through the native
                    // entry point declared above.
                    facebook.Logout();
                    BFGameCenterLogout();
                    google.Logout();
                }
            }
        }

        [Fact]
        public void AuthenticateAndGetAccountsReadTheLoggedInAccount()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior b = h.Start();
                IAccount account = h.Run(Provider<DeviceAccountProvider>(b).Login());
                // The AccountsService is called directly, with the AccountRefLoggedIn that the
                // device login returned as its Auth.
                var accounts = b.Beast.GetImmediateService<AccountsService>();
                AuthResponse auth = h.Run(accounts.Authenticate(new AuthenticateRequest(new List<AccountRefLoggedIn> { account.Auth })));
                Assert.Equal(account.Ref, auth.Accounts.Single().AccountRef);
                // The request names the real account and one unknown ref; the single entry in the
                // answer shows the unknown ref is left out rather than failing the whole call.
                GetAccountsResponse got = h.Run(accounts.GetAccounts(new GetAccountsRequest(new List<AccountRef> { account.Ref, new AccountRef("d", "nobody") })));
                Assert.Equal(account.DisplayName, got.Accounts.Single().DisplayName);
            }
        }
    }
}
