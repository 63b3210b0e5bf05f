// Stand-in server: the "socialgroups" service (see Server.cs). It keeps the groups (ref, name,
// description, accessibility, members with their roles, pending invites and requests) and each
// group's event stream, whose sequence ids rise from 1: joins and leaves, role changes, rejected
// requests, chat and its moderation, help requests, their acknowledgements and ends. Each call
// changes or reads that store as its name says. It checks no permission (every member is told it
// may do everything); it refuses, with the service's own error code, only what the store cannot do:
// a second group for a game, a member who is not there, joining a group that is not open, asking to
// join an invite-only group, answering a request or an invite that is not pending.
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialGroups;

namespace BeastServer
{
    [Serves("socialgroups", typeof(SocialGroupsService))]
    public class SocialGroupsHandler
    {
        /// <summary>
        /// One group as the server keeps it: its record (info, members, pending invites and
        /// requests) and its event stream.
        /// </summary>
        public class StoredGroup
        {
            public Group Group;
            public readonly List<Event> Events = new List<Event>();
        }

        /// <summary>The groups, in the order they were made.</summary>
        public readonly List<StoredGroup> Groups = new List<StoredGroup>();

        /// <summary>
        /// The most events one GetEventStream answer carries when the request names no maximum.
        /// </summary>
        public int PageSize = 100;

        /// <summary>
        /// The group of the ref, or null.
        /// </summary>
        public StoredGroup Find(SocialGroupRef groupRef)
        {
            return Groups.FirstOrDefault(g => g.Group.Ref.Equals(groupRef));
        }

        public GetMembershipResponse GetMembership(GetMembershipRequest request)
        {
            StoredGroup group = GroupOf(request.GameRef);
            return new GetMembershipResponse { Membership = group == null ? null : MemberOf(group, request.GameRef) };
        }

        public GetGroupResponse GetGroup(GetGroupRequest request)
        {
            return new GetGroupResponse(Read(Existing(request.GroupRef), request.ReadOptions));
        }

        /// <summary>
        /// Each game ref's group as an index into the groups answered (each group once), or -1.
        /// </summary>
        public GetGroupsForRefsResponse GetGroupsForRefs(GetGroupsForRefsRequest request)
        {
            var response = new GetGroupsForRefsResponse(new List<int>(), new List<Group>());
            var found = new List<StoredGroup>();
            foreach (GameRef gameRef in request.GameRefs)
            {
                StoredGroup group = GroupOf(gameRef);
                if (group != null && !found.Contains(group))
                {
                    found.Add(group);
                    response.Groups.Add(Read(group, request.ReadOptions));
                }
                response.GameRefToGroup.Add(group == null ? -1 : found.IndexOf(group));
            }
            return response;
        }

        /// <summary>
        /// A new open group with the game as its leader.
        /// </summary>
        public CreateGroupResponse CreateGroup(CreateGroupRequest request)
        {
            NotInAGroup(request.GameRef);
            var group = new StoredGroup();
            group.Group = new Group(new SocialGroupRef { Key = "group-" + (Groups.Count + 1) })
            {
                DisplayName = request.GroupName,
                Description = request.GroupDescription,
                Accessibility = GroupMembershipAccessibility.Open,
                Members = new List<Member>(),
                PendingInvites = new List<PendingMembershipInvite>(),
                PendingRequests = new List<PendingMembershipRequest>(),
            };
            Groups.Add(group);
            Add(group, request.GameRef, GroupMemberRole.Leader, null);
            return new CreateGroupResponse(group.Group);
        }

        /// <summary>
        /// A random search gives the first groups, at most its MaxResults; no search, none.
        /// </summary>
        public FindGroupResponse FindGroup(FindGroupRequest request)
        {
            int max = request.RandomSearch == null ? 0 : request.RandomSearch.MaxResults;
            return new FindGroupResponse(Groups.Take(max).Select(g => g.Group).ToList());
        }

        public ModifyMembershipResponse ModifyMembership(ModifyMembershipRequest request)
        {
            StoredGroup group = Existing(request.GroupRef);
            var response = new ModifyMembershipResponse();
            if (request.Join != null)
            {
                NotInAGroup(request.GameRef);
                if (group.Group.Accessibility != GroupMembershipAccessibility.Open) throw Refuse(SocialGroupErrorCode.GroupMembershipClosed);
                response.Join = new JoinResponse(Add(group, request.GameRef, GroupMemberRole.Member, null));
            }
            if (request.Leave != null)
            {
                Remove(group, request.GameRef, null);
            }
            if (request.Kick != null)
            {
                Remove(group, request.Kick.GameRef, request.GameRef);
            }
            RoleChange change = request.Promote ?? request.Demote;
            if (change != null)
            {
                Member member = Existing(group, change.GameRef);
                var changed = new MemberRoleChangedEvent(change.GameRef, change.NewRole, member.Role, request.GameRef);
                member.Role = change.NewRole;
                Append(group, EventStreamType.MemberRoleChanged).MemberRoleChanged = changed;
            }
            return response;
        }

        /// <summary>
        /// A request is kept until the group answers it; an accepted one makes the requestor a
        /// member, a refused one is told in the stream.
        /// </summary>
        public MembershipRequestActionResponse MembershipRequestAction(MembershipRequestActionRequest request)
        {
            StoredGroup group = Existing(request.GroupRef);
            List<PendingMembershipRequest> pending = group.Group.PendingRequests;
            if (request.Request != null)
            {
                if (group.Group.Accessibility == GroupMembershipAccessibility.InviteOnly) throw Refuse(SocialGroupErrorCode.RequestMembershipFailedInvalidGroupAccess);
                pending.RemoveAll(p => p.Requestor.Equals(request.GameRef));
                pending.Add(new PendingMembershipRequest(request.GameRef, Now()));
            }
            if (request.Response != null)
            {
                GameRef requestor = request.Response.Requestor;
                if (pending.RemoveAll(p => p.Requestor.Equals(requestor)) == 0) throw Refuse(SocialGroupErrorCode.InvalidPendingMembershipRequest);
                if (request.Response.Accept)
                {
                    NotInAGroup(requestor);
                    Add(group, requestor, GroupMemberRole.Member, request.GameRef);
                }
                else
                {
                    Append(group, EventStreamType.MembershipRejection).MembershipRejection = new MembershipRejectionEvent(request.GameRef, requestor);
                }
            }
            return new MembershipRequestActionResponse();
        }

        /// <summary>
        /// An invite is kept until the invited game answers it; an accepted one makes it a member.
        /// </summary>
        public MembershipInviteActionResponse MembershipInviteAction(MembershipInviteActionRequest request)
        {
            StoredGroup group = Existing(request.GroupRef);
            List<PendingMembershipInvite> pending = group.Group.PendingInvites;
            var response = new MembershipInviteActionResponse();
            if (request.Invite != null)
            {
                pending.RemoveAll(p => p.Invited.Equals(request.Invite.GameRef));
                response.Invite = new PendingMembershipInvite(request.GameRef, request.Invite.GameRef, Now());
                pending.Add(response.Invite);
            }
            if (request.Response != null)
            {
                if (pending.RemoveAll(p => p.Invited.Equals(request.GameRef)) == 0) throw Refuse(SocialGroupErrorCode.InvalidPendingMembershipInvite);
                if (request.Response.Accept)
                {
                    NotInAGroup(request.GameRef);
                    Add(group, request.GameRef, GroupMemberRole.Member, null);
                }
            }
            response.Pending = new List<PendingMembershipInvite>(pending);
            return response;
        }

        public ModifyGroupResponse ModifyGroup(ModifyGroupRequest request)
        {
            Group group = Existing(request.GroupRef).Group;
            if (request.Accessibility != null) group.Accessibility = request.Accessibility.NewAccessibility;
            if (request.Description != null) group.Description = request.Description.Description;
            return new ModifyGroupResponse();
        }

        /// <summary>
        /// The events after FromSequence, oldest first; else the newest events before ToSequence (or
        /// the newest of all); at most MaxNumberOfResults or PageSize, in rising order.
        /// </summary>
        public EventStreamResponse GetEventStream(EventStreamRequest request)
        {
            List<Event> events = Existing(request.GroupRef).Events;
            int max = (int)(request.MaxNumberOfResults ?? PageSize);
            IEnumerable<Event> chosen;
            if (request.FromSequence.HasValue)
            {
                chosen = events.Where(e => e.SequenceId > request.FromSequence.Value).Take(max);
            }
            else
            {
                List<Event> before = events.Where(e => !request.ToSequence.HasValue || e.SequenceId < request.ToSequence.Value).ToList();
                chosen = before.Skip(Math.Max(0, before.Count - max));
            }
            return new EventStreamResponse(chosen.ToList());
        }

        public void SendChat(SendChatRequest request)
        {
            Append(Existing(request.GroupRef), EventStreamType.ChatMessage).ChatMessage = new ChatMessageEvent(request.Sender, request.Message);
        }

        public void ModerateChat(ModerateChatRequest request)
        {
            Append(Existing(request.GroupRef), EventStreamType.ModerateEvent).ModerateEvent = new ModerateEventEvent(request.Sender, request.TargetEventSequence);
        }

        public void RequestHelp(HelpRequest request)
        {
            Append(Existing(request.GroupRef), EventStreamType.HelpRequest).HelpRequest = new HelpRequestEvent(request.Sender, request.Metadata, request.Expires);
        }

        public void Acknowledge(AcknowledgeRequest request)
        {
            Append(Existing(request.GroupRef), EventStreamType.AcknowledgeEvent).AcknowledgeEvent = new AcknowledgeEventEvent(request.Sender, request.TargetEventSequence);
        }

        public void EndHelp(EndHelpRequest request)
        {
            Append(Existing(request.GroupRef), EventStreamType.EndHelpRequest).EndHelpRequest = new EndHelpRequestEvent(request.TargetEventSequence);
        }

        /// <summary>
        /// The group's record with what the options ask for; an option not set counts as asked.
        /// </summary>
        private static Group Read(StoredGroup stored, GroupReadOptions options)
        {
            Group g = stored.Group;
            var group = new Group(g.Ref);
            if (options.IncludeInfo != false)
            {
                group.DisplayName = g.DisplayName;
                group.Description = g.Description;
                group.Accessibility = g.Accessibility;
                group.MaxMemberCount = g.MaxMemberCount;
            }
            if (options.IncludeMembers != false) group.Members = g.Members;
            if (options.IncludePendingInvites != false) group.PendingInvites = g.PendingInvites;
            if (options.IncludePendingRequests != false) group.PendingRequests = g.PendingRequests;
            return group;
        }

        private Member Add(StoredGroup group, GameRef gameRef, GroupMemberRole role, GameRef changer)
        {
            group.Group.PendingInvites.RemoveAll(p => p.Invited.Equals(gameRef));
            group.Group.PendingRequests.RemoveAll(p => p.Requestor.Equals(gameRef));
            var member = new Member(gameRef, group.Group.Ref, role, AllPermissions());
            group.Group.Members.Add(member);
            Append(group, EventStreamType.MemberStatusChanged).MemberStatusChanged =
                new MemberStatusChangedEvent(gameRef, GroupMemberStatus.Active, GroupMemberStatus.NotInGroup, member) { Changer = changer };
            return member;
        }

        /// <summary>
        /// The member leaves, or is kicked by the changer.
        /// </summary>
        private void Remove(StoredGroup group, GameRef gameRef, GameRef changer)
        {
            Member member = Existing(group, gameRef);
            group.Group.Members.Remove(member);
            var left = new MemberStatusChangedEvent(gameRef, GroupMemberStatus.LeftGroup, GroupMemberStatus.Active, member);
            if (changer != null)
            {
                left.Changer = changer;
                left.Kicked = true;
            }
            Append(group, EventStreamType.MemberStatusChanged).MemberStatusChanged = left;
        }

        private static Event Append(StoredGroup group, EventStreamType type)
        {
            var e = new Event(type, group.Events.Count + 1, Now());
            group.Events.Add(e);
            return e;
        }

        private StoredGroup GroupOf(GameRef gameRef)
        {
            return Groups.FirstOrDefault(g => MemberOf(g, gameRef) != null);
        }

        private static Member MemberOf(StoredGroup group, GameRef gameRef)
        {
            return group.Group.Members.FirstOrDefault(m => m.Ref.Equals(gameRef));
        }

        private static Member Existing(StoredGroup group, GameRef gameRef)
        {
            Member member = MemberOf(group, gameRef);
            if (member == null) throw Refuse(SocialGroupErrorCode.NotInGroup);
            return member;
        }

        private StoredGroup Existing(SocialGroupRef groupRef)
        {
            StoredGroup group = Find(groupRef);
            if (group == null)
            {
                throw Server.Error(ServiceErrorCode.ResourceDoesNotExistError, "no group " + (groupRef == null ? "null" : groupRef.Key));
            }
            return group;
        }

        private void NotInAGroup(GameRef gameRef)
        {
            if (GroupOf(gameRef) != null) throw Refuse(SocialGroupErrorCode.AlreadyInGroup);
        }

        private static ServiceError Refuse(SocialGroupErrorCode code)
        {
            ServiceError error = Server.Error(ServiceErrorCode.ServiceSpecificError, code.ToString());
            error.ServiceSpecificErrorCode = (int)code;
            return error;
        }

        private static MemberPermissions AllPermissions()
        {
            return new MemberPermissions(true, true, true, true, true, true, true, true, true, true, true, true);
        }

        private static Timestamp Now()
        {
            return Dalrovik.Beast.Internal.ThriftConversions.ConvertDateTime(DateTime.UtcNow);
        }
    }
}
