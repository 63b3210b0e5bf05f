/*
 * Holds one event from a friend's social feed, either built empty for callers to fill in or copied
 * field by field from a SocialFeed.FriendEvent plus the friend's presence. Two instances with the
 * same Id are interchangeable in sets and dictionaries, whatever their other fields hold.
 */
using System;
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    /// <summary>
    /// Friend's social-feed event, compared and hashed by Id alone.
    /// </summary>
    public class FriendEvent : IEvent, IFriendEvent, IEquatable<FriendEvent>
    {
        public FriendEvent () {}

        /// <summary>
        /// Copies the feed event's fields into this object; the sender's SenderSequenceId is stored
        /// as FriendSequenceId, and the Id and Friend presence come from the caller, not from the
        /// feed event.
        /// </summary>
        public FriendEvent(Int64 id, SocialFeed.FriendEvent friendEvent, IGamePresence sender)
        {
            Id = id;
            Type = friendEvent.Type;
            FriendSequenceId = friendEvent.SenderSequenceId;
            Metadata = friendEvent.Metadata;
            // The feed timestamp is turned into a DateTime by ThriftConversions, so Sent never
            // holds the raw wire value.
            Sent = Internal.ThriftConversions.ConvertTimestamp(friendEvent.Sent);
            Applauded = friendEvent.Applauded;
            Friend = sender;
        }

        public Int64 Id
        {
            get;
            set;
        }

        public Int64 FriendSequenceId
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

        public Dictionary<string, string> Metadata
        {
            get;
            set;
        }

        public bool Applauded
        {
            get;
            set;
        }

        public IGamePresence Friend
        {
            get;
            set;
        }

        /// <summary>
        /// Two events with different Type, Sent or Metadata still compare equal when their Ids
        /// match.
        /// </summary>
        public bool Equals(FriendEvent that) {
            if (that == null)
            {
                return false;
            }

            return Id == that.Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FriendEvent);
        }

        public override int GetHashCode()
        {
            // Hashing only Id keeps this consistent with Equals, so equal events land in the same
            // hash bucket.
            return Id.GetHashCode();
        }
    }
}
