/*
 * Describes a login source of one AccountType that can be disabled, holds a settable Beast
 * reference, and yields an IAccount routine from Login.
 */
using Dalrovik.Beast.Accounts;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
    public interface IAccountProvider 
    {
        string Name { get; } 
        AccountType Type { get; } 

        bool Disabled { get; set; }
        Beast Beast { get; set; }
        AccountRef Ref { get; }

        IReturnRoutine<IAccount> Login();
    }
}
