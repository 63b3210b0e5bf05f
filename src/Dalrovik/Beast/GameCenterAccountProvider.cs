/*
 * Logs in through the Game Center service from the ServiceRegistry and lists Game Center friends
 * from the social person cache. A registered service that reports logged in and returns a current
 * user is required. Otherwise Ref is null, Disabled is true and Login returns null. Login fills a
 * GameCenterValidation with the values assigned there, plus the user's alias and device metadata.
 * The GameCenterAccount it creates reads friends from the cache. Ref and Login each query the
 * registry separately.
 */
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.GameCenter;
using Dalrovik.Platform.Social;
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public sealed class GameCenterAccountProvider : BeastContainer, IAccountProvider
    {
        private IDeviceInfoProvider deviceInfo;
        private bool forceDisabled;
        public GameCenterAccountProvider(IDeviceInfoProvider deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public static string ProviderName = "GameCenterAccount";
        public string Name { get { return ProviderName; } }
        public AccountType Type { get { return AccountType.GameCenter; } }
        /// <summary>
        /// Ref is recomputed on each read, so this follows the Game Center session. The setter only
        /// controls the forced flag.
        /// </summary>
        public bool Disabled { get { return forceDisabled || this.Ref == null; } set { forceDisabled = value; } }

        public AccountRef Ref
        {
            get
            {
                var gc = ServiceRegistry.GetService<IGameCenterService>();
                if (gc == null || !gc.IsLoggedIn())
                    return null;

                // A service that reports logged in may still return no current user, and that case
                // also ends in null.
                var me = gc.GetMe();
                if (me == null)
                    return null;

                return new AccountRef("gc", me.PersonId);
            }
        }

        public IReturnRoutine<IAccount> Login()
        {
            var gc = ServiceRegistry.GetService<IGameCenterService>();
            if (gc == null || !gc.IsLoggedIn())
                return null;

            var me = gc.GetMe();
            if (me == null)
                return null;

            var validation = new AccountRefWithValidation();
            // Ref looks up the service again and builds the "gc" reference from the same user's
            // PersonId.
            validation.AccountRef = Ref;
            validation.Metadata = deviceInfo.CreateMetadata();
            validation.Metadata.DisplayName = me.Alias;
            validation.Validation = new AccountValidation();
            validation.Validation.GameCenter = new GameCenterValidation();
            validation.Validation.GameCenter.PublicKeyURL = "asdf";
            validation.Validation.GameCenter.Signature = new byte[1];
            validation.Validation.GameCenter.TimestampBytes = new byte[1];
            validation.Validation.GameCenter.Salt = new byte[1];

            // Each run of the delegate creates a new GameCenterAccount, which sets its own
            // provider name in its constructor.
            return new RetryWorker(this, "GameCenterAccountProvider.Login").Start<IAccount>(delegate
            {
                var acct = new GameCenterAccount();
                return acct.Login(Beast, validation);
            }, 1);
        }

        #region Internal AccountProvider Implementation
        public class GameCenterAccount : AccountImpl
        {
            public GameCenterAccount()
            {
                ProviderName = GameCenterAccountProvider.ProviderName;
            }

            public override IReturnRoutine<List<IFriend>> GetFriends()
            {
                return new MethodRoutine<List<IFriend>>(doGetFriends());
            }

            private IEnumerator doGetFriends()
            {
                var personCache = ServiceRegistry.GetService<ISocialPersonCacheService>();
                // The cache key "gamecenter" differs from the "gc" reference type. If the service
                // is missing or that provider is inactive, the routine ends without yielding a
                // Return.
                if (personCache == null || !personCache.GetActiveProviders().Contains("gamecenter"))
                    yield break;

                var platformFriends = personCache.QueryAllForProvider("gamecenter", SocialPersonCacheQuerySortOptions.None);
                var friends = new List<IFriend>();
                foreach (var person in platformFriends)
                {
                    // Friend references reuse the "gc" type, so they have the same form as Ref.
                    var friendRef = new AccountRef("gc", person.PersonId);
                    friends.Add(new Friend(person.Alias, friendRef));
                }
                yield return new Return<List<IFriend>>(friends);
            }
        }

        #endregion Internal AccountProvider Implementation

        public struct Data
        {
            public string public_key_url;
            public string signature;
            public string salt;
            public ulong timestamp;
        }
    }
}
