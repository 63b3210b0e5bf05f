// Stand-in server: the "gifting" service (see Server.cs). It keeps each gift sent (ref, sender,
// recipient, type, metadata, sent time) with a Future made for its claim: service "gifting", the
// gift's key as its data and a random signature. A gift is claimed, at the time it happens, when
// the games service applies an action carrying a Future with that data and signature. A game's
// pending gifts are those sent to it and not claimed; its sent gifts are all it sent; its history
// counts the gifts by type that passed between it and each other game. No game rules.
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Gifting;
using Dalrovik.Beast.Internal;

namespace BeastServer
{
    [Serves("gifting", typeof(GiftingService))]
    public class GiftingHandler : IJoinsServer
    {
        /// <summary>The gifts, in the order they were sent.</summary>
        private readonly List<Gift> gifts = new List<Gift>();

        /// <summary>Rises with each gift sent or claimed; a gift center asked for at this id is unchanged.</summary>
        private long sequenceId;

        public void Join(Server server)
        {
            server.Get<GamesHandler>().ActionApplied += Claim;
        }

        public void SendGift(SendGiftRequest request)
        {
            string key = "gift-" + (gifts.Count + 1);
            Timestamp now = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
            var gift = new Gift(new GiftRef(key), request.Type, request.Sender, request.Recipient, now);
            gift.Metadata = request.Metadata;
            gift.Future = new Dalrovik.Beast.Future.Future("gifting", now, 0, 0, Guid.NewGuid().ToByteArray(), System.Text.Encoding.UTF8.GetBytes(key));
            gifts.Add(gift);
            sequenceId++;
        }

        /// <summary>
        /// No gift center when the game already has the one at this sequence id.
        /// </summary>
        public GetGiftCenterResponse GetGiftCenter(GetGiftCenterRequest request)
        {
            var response = new GetGiftCenterResponse();
            if (request.SequenceId != sequenceId)
            {
                response.GiftCenter = new GiftCenter(Sent(request.Ref), Pending(request.Ref), History(request.Ref), sequenceId);
            }
            return response;
        }

        public GetSentGiftsResponse GetSentGifts(GetSentGiftsRequest request)
        {
            return new GetSentGiftsResponse(Sent(request.Sender));
        }

        public GetPendingGiftsResponse GetPendingGifts(GetPendingGiftsRequest request)
        {
            return new GetPendingGiftsResponse(Pending(request.Recipient));
        }

        public GetGiftHistoryResponse GetGiftHistory(GetGiftHistoryRequest request)
        {
            return new GetGiftHistoryResponse(History(request.Principal));
        }

        /// <summary>
        /// Claims the unclaimed gift whose Future the action carries.
        /// </summary>
        private void Claim(GameRef game, Dalrovik.Beast.Games.Action action)
        {
            Dalrovik.Beast.Future.Future future = action.Future;
            if (future == null || future.ServiceName != "gifting") return;
            Gift gift = gifts.FirstOrDefault(g => g.Claimed == null
                && g.Future.Data.SequenceEqual(future.Data) && g.Future.Signature.SequenceEqual(future.Signature));
            if (gift == null) return;
            gift.Claimed = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
            sequenceId++;
        }

        private List<Gift> Sent(GameRef sender)
        {
            return gifts.Where(g => g.Sender.Equals(sender)).ToList();
        }

        private List<Gift> Pending(GameRef recipient)
        {
            return gifts.Where(g => g.Recipient.Equals(recipient) && g.Claimed == null).ToList();
        }

        /// <summary>
        /// One history per game the principal sent gifts to or had gifts from.
        /// </summary>
        private List<GiftHistory> History(GameRef principal)
        {
            var histories = new List<GiftHistory>();
            foreach (Gift gift in gifts.Where(g => g.Sender.Equals(principal) || g.Recipient.Equals(principal)))
            {
                bool sentByPrincipal = gift.Sender.Equals(principal);
                GameRef association = sentByPrincipal ? gift.Recipient : gift.Sender;
                GiftHistory history = histories.FirstOrDefault(h => h.Association.Equals(association));
                if (history == null)
                {
                    history = new GiftHistory(association, new Dictionary<string, int>(), new Dictionary<string, int>());
                    histories.Add(history);
                }
                Dictionary<string, int> counts = sentByPrincipal ? history.PrincipalSent : history.AssociationSent;
                int count;
                counts.TryGetValue(gift.Type, out count);
                counts[gift.Type] = count + 1;
            }
            return histories;
        }
    }
}
