// Stand-in server: the "accounts" service (see Server.cs). One account per AccountRef, made by its
// first Login; each Login hands out a new auth token for it. The accounts that logged in with a
// Dalrovik id are the Dalrovik friends of one another.
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;

namespace BeastServer
{
    [Serves("accounts", typeof(AccountService), typeof(DalrovikSocialService))]
    public class AccountsHandler
    {
        /// <summary>The accounts, by ref.</summary>
        public readonly Dictionary<AccountRef, Account> Accounts = new Dictionary<AccountRef, Account>();

        private readonly HashSet<AccountRefLoggedIn> issued = new HashSet<AccountRefLoggedIn>();
        private readonly List<AccountRef> dalrovikAccounts = new List<AccountRef>();

        public LoginResponse Login(LoginRequest request)
        {
            var response = new LoginResponse(new List<Account>(), new List<AccountRefLoggedIn>());
            foreach (AccountRefWithValidation login in request.AccountRefs)
            {
                Account account;
                if (!Accounts.TryGetValue(login.AccountRef, out account))
                {
                    AccountMetadata metadata = login.Metadata ?? new AccountMetadata();
                    Timestamp now = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
                    account = new Account(login.AccountRef, now, now,
                        metadata.DisplayName ?? login.AccountRef.ServiceId,
                        metadata.DeviceInfo ?? new DeviceInfo(), metadata.LocaleInfo ?? new LocaleInfo());
                    Accounts[login.AccountRef] = account;
                }
                if (login.Validation != null && login.Validation.Dalrovik != null && !dalrovikAccounts.Contains(login.AccountRef))
                {
                    dalrovikAccounts.Add(login.AccountRef);
                }

                var auth = new AccountRefLoggedIn(login.AccountRef, Guid.NewGuid().ToString("N"));
                issued.Add(auth);
                response.Accounts.Add(account);
                response.AccountRefs.Add(auth);
            }
            return response;
        }

        /// <summary>
        /// The accounts of the auth entries; an auth token this server did not hand out is refused.
        /// </summary>
        public AuthResponse Authenticate(AuthenticateRequest request)
        {
            foreach (AccountRefLoggedIn auth in request.Auth)
            {
                if (!issued.Contains(auth))
                {
                    throw Server.Error(ServiceErrorCode.NotAuthorizedError, "not logged in: " + auth.AccountRef);
                }
            }
            return new AuthResponse(request.Auth.Select(a => Accounts[a.AccountRef]).ToList());
        }

        /// <summary>
        /// The known accounts among the refs.
        /// </summary>
        public GetAccountsResponse GetAccounts(GetAccountsRequest request)
        {
            return new GetAccountsResponse(request.AccountRefs.Where(Accounts.ContainsKey).Select(r => Accounts[r]).ToList());
        }

        public GetDalrovikFriendsResponse GetDalrovikFriends(GetDalrovikFriendsRequest request)
        {
            return new GetDalrovikFriendsResponse(
                dalrovikAccounts.Where(r => !r.Equals(request.AccountRef)).Select(r => Accounts[r]).ToList());
        }
    }
}
