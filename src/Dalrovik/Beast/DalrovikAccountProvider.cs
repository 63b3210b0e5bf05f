/*
 * Handles login and friend lookup for an account identified by an ID stored in Unity PlayerPrefs
 * under the "DalrovikSocialId" key. SetDalrovikSocialId must store a non-empty ID before Ref or
 * Login return anything, and both read the ID back on every call. Login builds a validation
 * request from device metadata and that ID, then passes it to a DalrovikAccount created inside a
 * RetryWorker. The account then fetches its friend list from the AccountsService.
 */
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public sealed class DalrovikAccountProvider : BeastContainer, IAccountProvider
    {
        private IDeviceInfoProvider deviceInfo;
        public DalrovikAccountProvider(IDeviceInfoProvider deviceInfo)
        {
            this.deviceInfo = deviceInfo;
        }

        public static string ProviderName = "DalrovikAccount";
        public string Name { get { return ProviderName; } }
        public AccountType Type { get { return AccountType.Dalrovik; } }
        public bool Disabled { get; set; }

        /// <summary>
        /// This is recomputed from PlayerPrefs on every read. GetString returns an empty string for
        /// a missing key, so an unset ID and an empty ID both give null.
        /// </summary>
        public AccountRef Ref
        {
            get
            {
                var dalrovikId = GetDalrovikSocialId();
                if (dalrovikId == null || dalrovikId == string.Empty)
                    return null;

                return new AccountRef("dalrovik", dalrovikId);
            }
        }

        /// <summary>
        /// When no ID is stored, this returns null instead of a routine, so callers must check the
        /// result before running it.
        /// </summary>
        public IReturnRoutine<IAccount> Login()
        {
            var dalrovikId = GetDalrovikSocialId();
            if (dalrovikId == null || dalrovikId == string.Empty)
                return null;

            var account = new AccountRefWithValidation();
            // Ref reads PlayerPrefs a second time. It matches dalrovikId unless the stored ID
            // changes between the two reads.
            account.AccountRef = Ref;
            account.Metadata = deviceInfo.CreateMetadata();
            account.Metadata.DisplayName = dalrovikId;

            account.Validation = new AccountValidation();
            account.Validation.Dalrovik = new DalrovikValidation();
            account.Validation.Dalrovik.DalrovikId = dalrovikId;

            // The delegate creates a new DalrovikAccount each time it runs, and it captures the
            // validation request built above.
            return new RetryWorker(this, "DalrovikAccountProvider.Login").Start<IAccount>(delegate
            {
                var acct = new DalrovikAccount(dalrovikId);
                return acct.Login(Beast, account);
            }, 1);
        }


        public static void SetDalrovikSocialId(string id)
        {
            // Save writes the preferences to disk right away instead of waiting for a normal
            // application exit.
            PlayerPrefs.SetString("DalrovikSocialId", id);
            PlayerPrefs.Save();
        }

        public static string GetDalrovikSocialId()
        {
            return PlayerPrefs.GetString("DalrovikSocialId");
        }

        #region Internal AccountProvider Implementation
        public class DalrovikAccount : AccountImpl
        {
            private string dalrovikId;
            public DalrovikAccount(string dalrovikId)
            {
                this.dalrovikId = dalrovikId;
                // Inside this nested class, the name resolves to the inherited AccountImpl member,
                // not the outer static field, so this copies the outer value into the account.
                ProviderName = DalrovikAccountProvider.ProviderName;
            }

            public override IReturnRoutine<List<IFriend>> GetFriends()
            {
                return new MethodRoutine<List<IFriend>>(doGetFriends());
            }

            private IEnumerator doGetFriends()
            {
                var request = new GetDalrovikFriendsRequest();
                request.Version = 3;

                request.AccountRef = new AccountRef("dalrovik", dalrovikId);
                var accountsService = Beast.GetImmediateService<AccountsService>();
                var requestFuture = accountsService.GetDalrovikFriends(request);
                // Yielding the future suspends the coroutine until the request completes, and its
                // Return is read only after that.
                yield return requestFuture;
                var friends = new List<IFriend>();
                // Each person the server returns becomes a Friend with that person's display name
                // and account reference. An empty Friends list gives an empty result.
                foreach (var person in requestFuture.Return.Value.Friends)
                {
                    friends.Add(new Friend(person.DisplayName, person.AccountRef));
                }

                yield return new Return<List<IFriend>>(friends);
            }
        }
        #endregion Internal AccountProvider Implementation
    }
}
