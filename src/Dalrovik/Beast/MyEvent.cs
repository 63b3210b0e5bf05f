/*
 * Holds one of the player's own social-feed events, copied from a SocialFeed.MyEvent. It also
 * keeps lists of the presences that applauded it or made claims on it. Equality and hashing use
 * only Id, so an event with updated lists still matches its earlier copy.
 */
using System;
using System.Collections.Generic;
using Dalrovik.Beast.Games;

namespace Dalrovik.Beast
{
    public class MyEvent : IEvent, IMyEvent, IEquatable<MyEvent>
    {
        public MyEvent () {}

        /// <summary>
        /// Type, Sent and Metadata come from the feed event, while Applauders and ClaimedClaims
        /// start as empty lists for callers to fill.
        /// </summary>
        public MyEvent(Int64 id, SocialFeed.MyEvent baseEvent)
        {
            Id = id;
            Type = baseEvent.Type;
            Sent = Internal.ThriftConversions.ConvertTimestamp(baseEvent.Sent);
            Applauders = new List<IGamePresence>();
            ClaimedClaims = new List<IGamePresence>();
            Metadata = baseEvent.Metadata;
        }

        public Int64 Id
        {
            get;
            set;
        }

        public string Type
        {
            get;
            set;
        }

        public DateTime Sent
        {
            get;
            set;
        }

        public List<IGamePresence> ClaimedClaims
        {
            get;
            set;
        }

        public Dictionary<string, string> Metadata
        {
            get;
            set;
        }

        public List<IGamePresence> Applauders
        {
            get;
            set;
        }

        public bool Equals(MyEvent that) {
            if (that == null)
            {
                return false;
            }

            // Only the Id is compared; Applauders, ClaimedClaims and the other fields play no
            // part.
            return Id == that.Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MyEvent);
        }

        public override int GetHashCode()
        {
            // The hash comes from Id alone so that it agrees with Equals.
            var base_hash = Id.GetHashCode();
            return base_hash;
        }
    }
}
