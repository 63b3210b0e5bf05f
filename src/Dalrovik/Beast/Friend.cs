/*
 * Holds a display name and an account reference. Both are set once in the constructor and cannot
 * be changed from outside.
 */
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast
{
    public class Friend : IFriend
    {
        public Friend(string name, AccountRef _ref)
        {
            Name = name;
            Ref = _ref;
        }
        public string Name { get; private set; }
        public AccountRef Ref { get; private set; }
    }
}
