/*
 * Logs in through the Google game service from the ServiceRegistry and lists its friends from the
 * social person cache. Ref, Disabled and Login need a registered service that reports logged in
 * and returns a current user. Without one, Ref is null, Disabled is true and Login returns null.
 * Login sends device metadata with the user's alias in a GooglePlayValidation. The
 * GooglePlayAccount it creates reads friends from the cache, not from the server.
 */
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.GoogleGame;
using Dalrovik.Platform.Social;
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public sealed class GooglePlayAccountProvider : BeastContainer, IAccountProvider
    {
        private IDeviceInfoProvider deviceInfo;
        private bool forceDisabled;
        public GooglePlayAccountProvider(IDeviceInfoProvider deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public static string ProviderName = "GooglePlayAccount";
        public string Name { get { return ProviderName; } }
        public AccountType Type { get { return AccountType.GooglePlay; } }
        /// <summary>
        /// Ref is evaluated on every read, so this follows the sign-in state. Setting false clears
        /// only the forced flag and cannot enable a provider with no current user.
        /// </summary>
        public bool Disabled { get { return forceDisabled || this.Ref == null; } set { forceDisabled = value; } }

        public AccountRef Ref
        {
            get
            {
                var google = ServiceRegistry.GetService<IGoogleGameService>();
                if (google == null || !google.IsLoggedIn())
                    return null;

                // GetMe may return null while the service reports logged in, so this check is
                // separate from the one above.
                var me = google.GetMe();
                if (me == null)
                    return null;

                return new AccountRef("gp", me.PersonId);
            }
        }

        public IReturnRoutine<IAccount> Login()
        {
            var google = ServiceRegistry.GetService<IGoogleGameService>();
            if (google == null || !google.IsLoggedIn())
                return null;

            var me = google.GetMe();
            if (me == null)
                return null;

            var validation = new AccountRefWithValidation();
            // Ref queries the registry again and builds a "gp" reference from the current user's
            // PersonId.
            validation.AccountRef = Ref;
            validation.Metadata = deviceInfo.CreateMetadata();
            validation.Metadata.DisplayName = me.Alias;
            validation.Validation = new AccountValidation();
            validation.Validation.GooglePlay = new GooglePlayValidation();
            validation.Validation.GooglePlay.AuthToken = "null";

            // Each run of the delegate creates a new GooglePlayAccount and uses the validation
            // request captured here.
            return new RetryWorker(this, "GooglePlayAccountProvider.Login").Start<IAccount>(delegate
            {
                var acct = new GooglePlayAccount();
                return acct.Login(Beast, validation);
            }, 1);
        }

        #region Internal AccountProvider Implementation
        public class GooglePlayAccount : AccountImpl
        {
            public GooglePlayAccount()
            {
                ProviderName = GooglePlayAccountProvider.ProviderName;
            }

            public override IReturnRoutine<List<IFriend>> GetFriends()
            {
                return new MethodRoutine<List<IFriend>>(doGetFriends());
            }

            private IEnumerator doGetFriends()
            {
                var personCache = ServiceRegistry.GetService<ISocialPersonCacheService>();
                // The cache names this provider "google_game", not "gp". When the cache is missing
                // or that provider is inactive, the routine ends without yielding a Return.
                if (personCache == null || !personCache.GetActiveProviders().Contains("google_game"))
                    yield break;

                var platformFriends = personCache.QueryAllForProvider("google_game", SocialPersonCacheQuerySortOptions.None);
                var friends = new List<IFriend>();
                foreach (var person in platformFriends)
                {
                    // Each cached person becomes a Friend with a "gp" reference, the same form as
                    // Ref, and the person's alias as the name.
                    var friendRef = new AccountRef("gp", person.PersonId);
                    friends.Add(new Friend(person.Alias, friendRef));
                }
                yield return new Return<List<IFriend>>(friends);
            }
        }

        #endregion Internal AccountProvider Implementation
    }
}
