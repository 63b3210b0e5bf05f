/*
 * Friend entry exposing a name and the friend's account reference.
 */
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public interface IFriend
    {
        string Name { get; }
        AccountRef Ref { get; }
    }
}
