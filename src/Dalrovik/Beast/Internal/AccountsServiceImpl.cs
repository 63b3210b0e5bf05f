/*
 * Concrete accounts service: each operation wraps a ServiceRequestHelper.DoRequest coroutine in a
 * MethodRoutine. Each passes the worker, the "accounts" id, a method-name string, a Thrift client
 * factory, and lambdas that call the client's matching Begin_/End_ pair. Create is the factory
 * that AccountsService.Install registers. The worker it receives is the only state this class
 * keeps. Login alone runs through an extra iterator that first builds its request from a list of
 * refs.
 */
using System.Collections;
using System.Collections.Generic;

using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;

using Thrift.Protocol;

namespace Dalrovik.Beast.Internal
{
    internal class AccountsServiceImpl : AccountsService
    {
        /// <summary>
        /// Stored at construction and passed to every DoRequest; the environment argument is
        /// accepted but not kept.
        /// </summary>
        private IRequestWorker worker;

        private AccountsServiceImpl(IRequestWorker worker, IEnvironment environ)
        {
            this.worker = worker;
        }

        internal static Service Create(IRequestWorker worker, IEnvironment environ)
        {
            return new AccountsServiceImpl(worker, environ);
        }

        /// <summary>
        /// Client factory used by every operation except GetDalrovikFriends.
        /// </summary>
        public static AccountService.Client CreateClient(TProtocol iprot, TProtocol oprot)
        {
            return new AccountService.Client(iprot, oprot);
        }

        public override IReturnRoutine<LoginResponse> Login(List<AccountRefWithValidation> refs)
        {
            return new MethodRoutine<LoginResponse>(doLogin(refs));
        }

        /// <summary>
        /// Packs the refs into a LoginRequest and yields the request routine. Only afterwards does
        /// it read that routine's Return value, which it yields again as a
        /// Return&lt;LoginResponse&gt; for Login's caller.
        /// </summary>
        private IEnumerator doLogin(List<AccountRefWithValidation> refs)
        {
            var loginRequest = new LoginRequest();
            loginRequest.AccountRefs = refs;

            var req = new MethodRoutine<LoginResponse>(
                ServiceRequestHelper.DoRequest<AccountService.Client, LoginResponse>(
                    worker,
                    AccountsService.Id(),
                    "Login",
                    CreateClient,
                    (client, request) => client.Begin_Login(null, null, loginRequest),
                    client => client.End_Login(null),
                    (GameRef)null));
            yield return req;

            yield return new Return<LoginResponse>(req.Return.Value);
        }

        public override IReturnRoutine<AuthResponse> Authenticate(AuthenticateRequest request)
        {
            // The begin lambda ignores its second parameter and sends the request captured from
            // this method's argument.
            return new MethodRoutine<AuthResponse>(
                ServiceRequestHelper.DoRequest<AccountService.Client, AuthResponse>(
                    worker,
                    AccountsService.Id(),
                    "Authenticate",
                    CreateClient,
                    (client, wRequest) => client.Begin_Authenticate(null, null, request),
                    client => client.End_Authenticate(null),
                    (GameRef)null));
        }

        public override IReturnRoutine<GetAccountsResponse> GetAccounts(GetAccountsRequest request)
        {
            return new MethodRoutine<GetAccountsResponse>(
                ServiceRequestHelper.DoRequest<AccountService.Client, GetAccountsResponse>(
                    worker,
                    AccountsService.Id(),
                    "GetAccounts",
                    CreateClient,
                    (client, wRequest) => client.Begin_GetAccounts(null, null, request),
                    client => client.End_GetAccounts(null),
                    (GameRef)null));
        }

        public override IReturnRoutine<GetDalrovikFriendsResponse> GetDalrovikFriends(GetDalrovikFriendsRequest request)
        {
            // Builds a DalrovikSocialService client inline, yet still passes the accounts service
            // id.
            return new MethodRoutine<GetDalrovikFriendsResponse>(
                ServiceRequestHelper.DoRequest<DalrovikSocialService.Client, GetDalrovikFriendsResponse>(
                    worker,
                    AccountsService.Id(),
                    "GetDalrovikFriends",
                    (i, o) => new DalrovikSocialService.Client(i, o),
                    (client, wRequest) => client.Begin_GetDalrovikFriends(null, null, request),
                    client => client.End_GetDalrovikFriends(null),
                    (GameRef)null));
        }
    }
}
