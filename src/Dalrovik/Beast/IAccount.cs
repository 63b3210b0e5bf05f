/*
 * Defines the account kinds a login can produce, and an interface for a logged-in account that
 * exposes its provider name, type, login reference and an asynchronous friend-list routine.
 */
using Dalrovik.Beast.Accounts;
using Dalrovik.Platform.Coroutines;
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    public enum AccountType
    {
        Device,
        Facebook,
        GameCenter,
        Dalrovik,
        Fake,
		GooglePlay
    }

    public interface IAccount : ILinkedAccount
    {
        string ProviderName { get; }
        AccountType Type { get;  }

        AccountRefLoggedIn Auth { get; }

        IReturnRoutine<List<IFriend>> GetFriends();
    }
}
