/*
 * Presents an account's display name and reference as a linked account, reading both from the
 * wrapped Account on each access.
 */
using Dalrovik.Beast.Accounts;

namespace Dalrovik.Beast.Internal
{
    public class LinkedAccount : ILinkedAccount
    {
        Account data;

        public LinkedAccount(Account data)
        {
            this.data = data;
        }

        public string DisplayName { get { return data.DisplayName; } }
        public AccountRef Ref { get { return data.AccountRef; } }
    }
}
