/*
 * Wraps a SocialGroups.Group record and exposes its fields and the actions on it through IGroup.
 * InternalUpdate swaps in a newer record and builds one GroupMemberImpl per member. Each action
 * passes the current group's Ref to the GroupManagement owner, which does the work and returns its
 * routine. List properties return copies, and unset optional fields are replaced by defaults.
 */
using System;
using System.Collections.Generic;

using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialGroups;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    public class GroupImpl : IGroup
    {
        /// <summary>
        /// The current group record. InternalUpdate replaces it, and every property reads it on
        /// access, so values reflect the last update.
        /// </summary>
        private SocialGroups.Group m_group;

        /// <summary>
        /// Wrapped members built from m_group.Members. It stays null until a record with a members
        /// list arrives.
        /// </summary>
        private List<IGroupMember> m_members;

        private GroupManagement m_owner;

        private IGroupFeed m_feed;

        public GroupImpl(GroupManagement owner, SocialGroups.Group group)
        {
            // The owner must be set before InternalUpdate runs, because InternalUpdate hands it to
            // each GroupMemberImpl it builds. The group must be non-null, since InternalUpdate
            // reads its Members at once.
            m_owner = owner;
            InternalUpdate(group);
        }

        public void InternalUpdate(SocialGroups.Group group)
        {
            m_group = group;
            // When the new record has no Members list, the previous wrapped members are kept
            // rather than cleared. Each update that has members builds new wrappers, so wrappers
            // from earlier updates are not reused.
            if (m_group.Members != null)
            {
                m_members = new List<IGroupMember>();
                foreach (var member in m_group.Members)
                {
                    m_members.Add(new GroupMemberImpl(m_owner, member));
                }
            }
        }

        public SocialGroupRef GroupRef
        {
            get { return m_group.Ref; }
        }

        public SocialGroups.Group Group
        {
            get { return m_group; }
        }

        public String Name
        {
            get { return m_group.DisplayName; }
        }

        public String Description
        {
            get { return m_group.Description; }
        }

        public List<IGroupMember> Members
        {
            get
            {
                if (m_members != null)
                {
                    // Returns a copy, so callers can add or remove items without touching the
                    // internal list. The list is empty when no members were ever loaded.
                    return new List<IGroupMember>(m_members);
                }
                return new List<IGroupMember>();
            }
        }

        public List<PendingMembershipInvite> PendingInvites
        {
            get
            {
                // A null pending list becomes an empty list, and a non-null one is copied for the
                // same reason as Members. PendingRequests below does the same.
                if (m_group.PendingInvites != null)
                {
                    return new List<PendingMembershipInvite>(m_group.PendingInvites);
                }
                return new List<PendingMembershipInvite>();
            }
        }

        public List<PendingMembershipRequest> PendingRequests
        {
            get
            {
                if (m_group.PendingRequests != null)
                {
                    return new List<PendingMembershipRequest>(m_group.PendingRequests);
                }
                return new List<PendingMembershipRequest>();
            }
        }

        public GroupMembershipAccessibility Accessibility
        {
            get
            {
                // An unset accessibility is reported as Open.
                if (m_group.Accessibility.HasValue)
                {
                    return m_group.Accessibility.Value;
                }
                return GroupMembershipAccessibility.Open;
            }
        }

        public int MaxMemberCount
        {
            get
            {
                if (m_group.MaxMemberCount.HasValue)
                {
                    return m_group.MaxMemberCount.Value;
                }
                // Returns -1 when the record has no maximum member count.
                return -1;
            }
        }

        public IRoutine SetGroupAccessibility(GroupMembershipAccessibility accessibility)
        {
            // This action and every one after it read m_group.Ref at call time, so after
            // InternalUpdate they target the group in the newest record.
            return m_owner.SetGroupAccessibility(m_group.Ref, accessibility);
        }

        public IRoutine SetGroupDescription(string description)
        {
            return m_owner.SetGroupDescription(m_group.Ref, description);
        }

        public IReturnRoutine<IGroupMember> JoinGroup()
        {
            return m_owner.JoinGroup(m_group.Ref);
        }

        public IRoutine LeaveGroup()
        {
            return m_owner.LeaveGroup(m_group.Ref);
        }

        public IRoutine KickMember(GameRef gameRef)
        {
            return m_owner.KickMember(m_group.Ref, gameRef);
        }

        public IRoutine PromoteMember(GameRef gameRef, GroupMemberRole role)
        {
            return m_owner.PromoteMember(m_group.Ref, gameRef, role);
        }

        public IRoutine DemoteMember(GameRef gameRef, GroupMemberRole role)
        {
            return m_owner.DemoteMember(m_group.Ref, gameRef, role);
        }

        public IRoutine RequestMembership()
        {
            return m_owner.RequestMembership(m_group.Ref);
        }

        public IRoutine RespondToMembershipRequest(GameRef requestor, bool acceptRequest)
        {
            return m_owner.RespondToMembershipRequest(m_group.Ref, requestor, acceptRequest);
        }

        public IRoutine InviteToJoin(GameRef gameRef)
        {
            return m_owner.InviteToJoin(m_group.Ref, gameRef);
        }

        public IRoutine RespondToMembershipInvite(Boolean acceptInvitation)
        {
            return m_owner.RespondToMembershipInvite(m_group.Ref, acceptInvitation);
        }

        public IRoutine SendChatMessage(String message)
        {
            return m_owner.SendChatMessage(m_group.Ref, message);
        }

        public IRoutine ModerateChatMessage(IGroupChatMessage message)
        {
            return m_owner.ModerateChatMessage(m_group.Ref, message);
        }

        public IRoutine RequestHelp(Dictionary<String, String> metadata, DateTime expiration)
        {
            return m_owner.RequestHelp(m_group.Ref, metadata, expiration);
        }

        public IRoutine Acknowledge(IHelpRequest helpReq)
        {
            return m_owner.Acknowledge(m_group.Ref, helpReq);
        }

        public IRoutine EndHelpRequest(IHelpRequest helpReq)
        {
            return m_owner.EndHelpRequest(m_group.Ref, helpReq);
        }

    }
}
