/*
 * Holds the records of social group audit events: chat messages, members joining or leaving, role
 * changes, membership rejections and help requests. Each record's constructor copies its fields
 * from the matching event type and turns the Thrift Timestamp into a DateTime for Sent. None of
 * the constructors sets LastUpdated. Equality and hash codes depend on Id alone, so two records of
 * one type with the same Id match in sets and dictionaries, however much their other fields
 * differ.
 */
using System;
using System.Collections.Generic;

using Dalrovik.Beast.Core;
using Dalrovik.Beast.SocialGroups;

namespace Dalrovik.Beast.Internal {
    public class GroupChatMessage : IGroupChatMessage {
        /// <summary>
        /// The parameterless constructor leaves every property at its default: Id 0, Sent at
        /// DateTime.MinValue, and references null.
        /// </summary>
        public GroupChatMessage() {}
        public GroupChatMessage(long id, Timestamp timestamp, ChatMessageEvent baseEvent, IGamePresence fromMember) {
            Id = id;
            Sent = ThriftConversions.ConvertTimestamp(timestamp);
            Member = fromMember;
            Message = baseEvent.Message;
            CleanedMessage = baseEvent.CleanedMessage;
            // A new message starts out not deleted and has no Deleter.
            Deleted = false;
        }

        public long Id { get; set; }
        public DateTime Sent { get; set; }
        public DateTime LastUpdated { get; set; }
        public string Message { get; set; }
        public string CleanedMessage { get; set; }
        public bool Deleted { get; set; }

        public IGamePresence Member { get; set; }
        public IGamePresence Deleter { get; set; }

        #region Equality
        /// <summary>
        /// Only Id is compared, so an edited or deleted copy of a message still equals the
        /// original. Null gives false.
        /// </summary>
        public bool Equals(GroupChatMessage that) {
            if (that == null) {
                return false;
            }

            return Id == that.Id;
        }

        public override bool Equals(object obj) {
            // The `as` cast gives null for an object of any other type, and such an object is then
            // never equal.
            return Equals(obj as GroupChatMessage);
        }

        public override int GetHashCode() {
            // The hash comes from Id alone, the same field Equals uses, so equal records always
            // hash alike.
            return Id.GetHashCode();
        }
        #endregion
    }
    public class MemberJoinLeave : IMemberJoinLeave {
        public MemberJoinLeave() {}
        public MemberJoinLeave(long id, Timestamp timestamp, MemberStatusChangedEvent baseEvent, IGamePresence fromMember, IGamePresence changer) {
            Id = id;
            Sent = ThriftConversions.ConvertTimestamp(timestamp);
            Member = fromMember;
            // Only the Active status counts as a join, and every other new status is recorded as a
            // leave.
            Joined = baseEvent.NewStatus == GroupMemberStatus.Active;
            Changer = changer;
        }

        public long Id { get; set; }
        public DateTime Sent { get; set; }
        public DateTime LastUpdated { get; set; }
        public bool Joined { get; set; }

        public IGamePresence Member { get; set; }
        public IGamePresence Changer { get; set; }

        #region Equality
        /// <summary>
        /// Matches on Id only, and a null argument gives false.
        /// </summary>
        public bool Equals(MemberJoinLeave that) {
            if (that == null) {
                return false;
            }

            return Id == that.Id;
        }

        public override bool Equals(object obj) {
            return Equals(obj as MemberJoinLeave);
        }

        public override int GetHashCode() {
            return Id.GetHashCode();
        }
        #endregion
    }
    public class MemberRoleChange : IMemberRoleChange {
        public MemberRoleChange() {}
        public MemberRoleChange(long id, Timestamp timestamp, MemberRoleChangedEvent baseEvent, IGamePresence fromMember, IGamePresence promoter) {
            Id = id;
            Sent = ThriftConversions.ConvertTimestamp(timestamp);
            Member = fromMember;
            // The old and new roles are copied from the event, so both sides of the change stay on
            // the record.
            OldRole = baseEvent.OldRole;
            NewRole = baseEvent.NewRole;
            Promoter = promoter;
        }

        public long Id { get; set; }
        public DateTime Sent { get; set; }
        public DateTime LastUpdated { get; set; }
        public GroupMemberRole OldRole { get; set; }
        public GroupMemberRole NewRole { get; set; }

        public IGamePresence Member { get; set; }
        public IGamePresence Promoter { get; set; }

        #region Equality
        /// <summary>
        /// Matches on Id only, as the other records do.
        /// </summary>
        public bool Equals(MemberRoleChange that) {
            if (that == null) {
                return false;
            }

            return Id == that.Id;
        }

        public override bool Equals(object obj) {
            return Equals(obj as MemberRoleChange);
        }

        public override int GetHashCode() {
            return Id.GetHashCode();
        }
        #endregion
    }
    public class MembershipRejection : IMemebershipRejection {
        public MembershipRejection() {}
        public MembershipRejection(long id, Timestamp timestamp, MembershipRejectionEvent baseEvent, IGamePresence fromMember, IGamePresence rejected) {
            Id = id;
            Sent = ThriftConversions.ConvertTimestamp(timestamp);
            Member = fromMember;
            // The rejected presence is stored as Requestor.
            Requestor = rejected;
        }

        public long Id { get; set; }
        public DateTime Sent { get; set; }
        public DateTime LastUpdated { get; set; }
        public IGamePresence Member { get; set; }
        /// <summary>
        /// The setter is private, so only the full constructor sets Requestor, and a record built
        /// by the parameterless constructor keeps it null.
        /// </summary>
        public IGamePresence Requestor { get; private set; }

        #region Equality
        public bool Equals(MembershipRejection that) {
            if (that == null) {
                return false;
            }

            return Id == that.Id;
        }

        public override bool Equals(object obj) {
            return Equals(obj as MembershipRejection);
        }

        public override int GetHashCode() {
            return Id.GetHashCode();
        }
        #endregion
    }
    public class HelpRequest : IHelpRequest {
        public HelpRequest() {}
        public HelpRequest(long id, Timestamp timestamp, HelpRequestEvent baseEvent, IGamePresence fromMember, List<IGamePresence> helpers) {
            Id = id;
            Sent = ThriftConversions.ConvertTimestamp(timestamp);
            Member = fromMember;
            Metadata = baseEvent.Metadata;
            // Expires is converted from the event's own timestamp, separate from the Sent time.
            Expires = ThriftConversions.ConvertTimestamp(baseEvent.Expires);
            // The given list is stored without being copied, so later changes to it show up here.
            Helpers = helpers;
            // Every request built from an event starts out active.
            Active = true;
        }

        public long Id { get; set; }
        public DateTime Sent { get; set; }
        public IGamePresence Member { get; set; }
        public DateTime LastUpdated { get; set; }
        public Dictionary<string, string> Metadata { get; set; }
        public DateTime Expires { get; set; }
        public IList<IGamePresence> Helpers { get; set; }
        public bool Active { get; set; }

        #region Equality
        /// <summary>
        /// Takes a HelpRequest, so it compares this request's Id with another request's Id.
        /// </summary>
        public bool Equals(HelpRequest that) {
            if (that == null) {
                return false;
            }

            return Id == that.Id;
        }

        /// <summary>
        /// An object that is not a HelpRequest becomes null through `as`, and the typed Equals then
        /// returns false.
        /// </summary>
        public override bool Equals(object obj) {
            return Equals(obj as HelpRequest);
        }

        public override int GetHashCode() {
            // The hash follows Id alone, which matches how Equals compares.
            return Id.GetHashCode();
        }
        #endregion
    }
}
