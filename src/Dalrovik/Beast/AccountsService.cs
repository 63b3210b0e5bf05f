/*
 * Abstract contract for the accounts service, registered under the id "accounts", with four
 * coroutine operations: login, authentication, account lookup and friend lookup. Install binds
 * AccountsServiceImpl.Create to that id, and it throws if the registry already holds that id.
 */
using Dalrovik.Platform.Coroutines;
using System.Collections.Generic;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast
{
    public abstract class AccountsService : Service
    {
        public static string Id()
        {
            return "accounts";
        }

        public static void Install(ServiceRegistry registry)
        {
            registry.InstallService(Id(), AccountsServiceImpl.Create);
        }

        public abstract IReturnRoutine<LoginResponse> Login(List<AccountRefWithValidation> refs);

        public abstract IReturnRoutine<AuthResponse> Authenticate(AuthenticateRequest request);

        public abstract IReturnRoutine<GetAccountsResponse> GetAccounts(GetAccountsRequest request);

        public abstract IReturnRoutine<GetDalrovikFriendsResponse> GetDalrovikFriends(GetDalrovikFriendsRequest request);
    }
}
