/*
 * Abstract social groups service covering membership, group lookup and creation, group changes,
 * event streams, chat and help requests. Each operation takes one request object and returns a
 * routine. The first eleven yield a typed response, while SendChat through EndHelp yield a plain
 * routine with no value. Install registers the internal implementation's factory under the
 * "socialgroups" key, and GetId exposes that key on an instance.
 */
using int64 = System.Int64;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
	public abstract class SocialGroupsService : Service
	{
		/// <summary>
		/// These operations yield a typed response when their routine completes, and a concrete
		/// subclass must override every one.
		/// </summary>
		public abstract IReturnRoutine<SocialGroups.GetMembershipResponse> GetMembership(SocialGroups.GetMembershipRequest request);
		public abstract IReturnRoutine<SocialGroups.GetGroupResponse> GetGroup(SocialGroups.GetGroupRequest request);
		public abstract IReturnRoutine<SocialGroups.GetGroupsForRefsResponse> GetGroupsForRefs(SocialGroups.GetGroupsForRefsRequest request);
		public abstract IReturnRoutine<SocialGroups.CreateGroupResponse> CreateGroup(SocialGroups.CreateGroupRequest request);
		public abstract IReturnRoutine<SocialGroups.FindGroupResponse> FindGroup(SocialGroups.FindGroupRequest request);
		public abstract IReturnRoutine<SocialGroups.MembershipRequestActionResponse> MembershipRequestAction(SocialGroups.MembershipRequestActionRequest request);
		public abstract IReturnRoutine<SocialGroups.MembershipInviteActionResponse> MembershipInviteAction(SocialGroups.MembershipInviteActionRequest request);
		public abstract IReturnRoutine<SocialGroups.ModifyMembershipResponse> ModifyMembership(SocialGroups.ModifyMembershipRequest request);
		public abstract IReturnRoutine<SocialGroups.ModifyGroupResponse> ModifyGroup(SocialGroups.ModifyGroupRequest request);
		public abstract IReturnRoutine<SocialGroups.EventStreamResponse> GetEventStream(SocialGroups.EventStreamRequest request);
		public abstract IReturnRoutine<SocialGroups.EventStreamDetailsResponse> GetEventStreamDetails(SocialGroups.EventStreamDetailsRequest request);
		/// <summary>
		/// These return a plain IRoutine, so there is no response object to read.
		/// </summary>
		public abstract IRoutine SendChat(SocialGroups.SendChatRequest request);
		public abstract IRoutine ModerateChat(SocialGroups.ModerateChatRequest request);
		public abstract IRoutine RequestHelp(SocialGroups.HelpRequest request);
		public abstract IRoutine Acknowledge(SocialGroups.AcknowledgeRequest request);
		public abstract IRoutine EndHelp(SocialGroups.EndHelpRequest request);

		protected SocialGroupsService()
		{
		}

		/// <summary>
		/// Instance wrapper around the static Id, returning the same "socialgroups" key.
		/// </summary>
		public string GetId()
		{
			return Id();
		}

		public static string Id()
		{
			return "socialgroups";
		}

		public static void Install(ServiceRegistry registry)
		{
			registry.InstallService(Id(), Internal.SocialGroupsServiceImpl.Create);
		}
	}
}
