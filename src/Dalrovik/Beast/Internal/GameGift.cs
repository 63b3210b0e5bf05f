using System;
using System.Collections.Generic;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Gifting;
using UnityEngine;

namespace Dalrovik.Beast.Internal {

    /// <summary>
    /// Wraps a Gift; the claim time survives updates whose Gift has no claim yet.
    /// </summary>
    public class GameGift : IGameGift {

        private Gift gift;

        public GameGift(Gift _gift) {
            Update(_gift);
        }

        /// <summary>
        /// Gets all the elements of the <c>Gift</c> object.
        /// </summary>
        public Gift Gift {
            get { return gift; }
        }

        /// <summary>
        /// GiftRef: uniquely identifies the gift.
        /// </summary>
        public GiftRef Ref {
            get { return gift.Ref; }
        }

        /// <summary>
        /// Type of the gift.
        /// </summary>
        public string Type {
            get { return gift.Type; }
        }

        /// <summary>
        /// Contains the GameName AND device GUID of the sender.
        /// GameName is the name of the game which sent the gift.
        /// </summary>
        public GameRef Sender {
            get { return gift.Sender; }
        }

        /// <summary>
        /// Contains the GameName AND device GUID of the recipient.
        /// GameName is a ":" separated pair, where the first value is
        /// the name of the game to receive the gift, and the second
        /// value is the player for whom the gift is intended.
        /// </summary>
        public GameRef Recipient {
            get { return gift.Recipient; }
        }

        /// <summary>
        /// Metadata appended to the gift.
        /// </summary>
        public Dictionary<String, String> Metadata {
            get { return gift.Metadata; }
        }

        /// <summary>
        /// The time this gift was launched into the world.
        /// </summary>
        public DateTime Sent {
            get { return ThriftConversions.ConvertTimestamp(gift.Sent); }
        }

        /// <summary>
        /// The time this gift was claimed, or the default value if it is not claimed.
        /// </summary>
        public DateTime Claimed {
            get {
                if (IsClaimed()) {
                    return ThriftConversions.ConvertTimestamp(gift.Claimed);
                }
                return default(DateTime);
            }
        }

        /// <summary>
        /// Sets private <see cref="Gift"/> object after it is constructed.
        /// </summary>
        /// <param name="_gift">A gift object.</param>
        public void Update(Gift _gift) {

            // Two gifts could conceivably be sent around at the same time, but they
            // would have no reason to be claimed at the same time. We want to allow
            // the claim time to preserve its value through updates so that we don't
            // reward until the backend has actually marked the gift as claimed.

            Timestamp oldClaim = null;
            if (gift != null){
                oldClaim = gift.Claimed;
            }
            // The passed object is kept and may have its Claimed modified in place.
            gift = _gift;
            if (gift.Claimed == null){
                gift.Claimed = oldClaim;
            }
        }


        /// <summary>
        /// Convenience method for testing if a gift has already been claimed.
        /// </summary>
        public bool IsClaimed() {
            if (gift.Claimed != null) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// When claiming a gift using the dashboard we need to synchronize
        /// the timeline action that resulted from that claim.
        /// </summary>
        public void AssociateGiftClaimWithAction(Action action) {
            // Associate the gift claim with the timeline action that it resulted in.
            action.Future = gift.Future;

            // Mark WHEN the gift made its way into our inbox.
            gift.Claimed = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
        }
    }
}
