/*
 * An account that is logged in by running Login as a coroutine against the accounts service, then
 * exposes the returned account data and login reference through its properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalrovik.Beast.Accounts;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// represents a specific beast account like facebook or game center.
    /// </summary>
    public class AccountImpl: BeastContainer, IAccount, ILinkedAccount
    {
        internal Account accountData;
        internal AccountRefLoggedIn auth;

        public AccountImpl ()
        {
        }

        public string ProviderName { get; set; }

        /// <summary>
        /// DisplayName, Ref and Type read accountData, which is set only once Login has received a
        /// response.
        /// </summary>
        public string DisplayName {
            get {
                return accountData.DisplayName;
            }
        }

        public AccountRefLoggedIn Auth {
            get {
                return auth;
            }
        }

        public virtual IReturnRoutine<List<IFriend>> GetFriends()
        {
            return null;
        }

        public AccountRef Ref {
            get {
                return accountData.AccountRef;
            }
        }

        public AccountType Type {
            get {
                return Ref.Type();
            }
        }

        public IEnumerator Login(Beast beast, AccountRefWithValidation validation)
        {
            // Setting Beast also subscribes this account to application events; passing a
            // different Beast on a later login throws.
            Beast = beast;
            var refs = new List<AccountRefWithValidation>();
            refs.Add(validation);

            var resp = Beast.GetImmediateService<AccountsService>().Login(refs);
            yield return resp;

            // Only the first returned account and reference are kept; the final yield hands this
            // account back as the coroutine's result.
            if (resp.Return.Value.Accounts.Count == 0) {
                throw new InvalidOperationException("should have account after successful login");
            }
            this.accountData = resp.Return.Value.Accounts[0];
            this.auth = resp.Return.Value.AccountRefs[0];

            yield return new Return<IAccount>(this);
        }
    }
}
