/*
 * Gift passed between a sender and a recipient game, carrying type, metadata, and sent and claimed
 * times; an Action can be attached to its claim.
 */
using Dalrovik.Beast.Gifting;
using Dalrovik.Beast.Games;
using System;
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    public interface IGameGift
    {
        GiftRef Ref { get; }
        string Type { get; }
        GameRef Sender { get; }
        GameRef Recipient { get; }
		Dictionary<string, string> Metadata { get; }
		DateTime Sent { get; }
		DateTime Claimed { get; }

		bool IsClaimed();
		void AssociateGiftClaimWithAction(Action action);
    }
}
