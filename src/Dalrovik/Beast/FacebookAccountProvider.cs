/*
 * Logs in through the Facebook service from the ServiceRegistry and lists Facebook friends from
 * the social person cache. Ref, Disabled and Login all need a registered service that reports
 * logged in and returns a current user. Without one, Ref is null, Disabled is true and Login
 * returns null. Login sends the service's access token and the user's alias along with device
 * metadata. The FacebookAccount it creates reads friends from the local cache, not from the
 * server.
 */
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.Facebook;
using Dalrovik.Platform.Social;
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public sealed class FacebookAccountProvider : BeastContainer, IAccountProvider
    {
        private IDeviceInfoProvider deviceInfo;
        private bool forceDisabled;
        public FacebookAccountProvider(IDeviceInfoProvider deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public static string ProviderName = "FacebookAccount";
        public string Name { get { return ProviderName; } }
        public AccountType Type { get { return AccountType.Facebook; } }
        /// <summary>
        /// Ref is evaluated on every read, so this follows the Facebook session as it changes.
        /// Setting false only clears the forced flag, so a provider with no logged-in user stays
        /// disabled.
        /// </summary>
        public bool Disabled { get { return forceDisabled || this.Ref == null; } set { forceDisabled = value; } }

        public AccountRef Ref
        {
            get
            {
                var fb = ServiceRegistry.GetService<IFacebookService>();
                if (fb == null || !fb.IsLoggedIn())
                    return null;

                // GetMe can return null even while the service reports logged in, so this check is
                // needed too.
                var me = fb.GetMe();
                if (me == null)
                    return null;

                return new AccountRef("fb", me.PersonId);
            }
        }

        public IReturnRoutine<IAccount> Login()
        {
            var fb = ServiceRegistry.GetService<IFacebookService>();
            if (fb == null || !fb.IsLoggedIn())
                return null;

            var me = fb.GetMe();
            if (me == null)
                return null;

            var authToken = string.Empty;
            // If no token is available, no request is built and null is returned, the same as for
            // the checks above.
            if (!fb.GetAccessToken(out authToken))
                return null;

            var validation = new AccountRefWithValidation();
            // Ref repeats the registry lookup and builds an "fb" reference from the user's
            // PersonId.
            validation.AccountRef = Ref;
            validation.Metadata = deviceInfo.CreateMetadata();
            validation.Metadata.DisplayName = me.Alias;
            validation.Validation = new AccountValidation();
            validation.Validation.Facebook = new FacebookValidation();
            validation.Validation.Facebook.AuthToken = authToken;

            return new RetryWorker(this, "FacebookAccountProvider.Login").Start<IAccount>(delegate
            {
                var acct = new FacebookAccount();
                return acct.Login(Beast, validation);
            }, 1);
        }

        #region Internal AccountProvider Implementation
        public class FacebookAccount : AccountImpl
        {
            public FacebookAccount()
            {
                ProviderName = FacebookAccountProvider.ProviderName;
            }

            public override IReturnRoutine<List<IFriend>> GetFriends()
            {
                return new MethodRoutine<List<IFriend>>(doGetFriends());
            }

            private IEnumerator doGetFriends()
            {
                var personCache = ServiceRegistry.GetService<ISocialPersonCacheService>();
                // If the cache service is missing or Facebook is not an active provider, the
                // routine ends without yielding a Return, so no friend list is produced.
                if (personCache == null || !personCache.GetActiveProviders().Contains("facebook"))
                    yield break;

                var platformFriends = personCache.QueryAllForProvider("facebook", SocialPersonCacheQuerySortOptions.None);
                var friends = new List<IFriend>();
                foreach (var person in platformFriends)
                {
                    // Friend references use the same "fb" form as Ref, built from each cached
                    // person's PersonId.
                    var friendRef = new AccountRef("fb", person.PersonId);
                    friends.Add(new Friend(person.Alias, friendRef));
                }
                yield return new Return<List<IFriend>>(friends);
            }
        }

        #endregion Internal AccountProvider Implementation
    }
}
