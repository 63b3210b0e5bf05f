/*
 * Enumerations and names shared by the social groups service: event stream kinds, member roles and
 * statuses, how open a group is to joining, and the error codes returned to clients.
 */
namespace Dalrovik.Beast.SocialGroups
{
    /// <summary>
    /// Values start at 1 here and in GroupMemberStatus and GroupMembershipAccessibility, so a
    /// default zero matches no named member; GroupMemberRole instead names zero as None.
    /// </summary>
    public enum EventStreamType
	{
		GroupDataChanged = 1,
		MemberStatusChanged = 2,
		MemberRoleChanged = 3,
		ChatMessage = 4,
		BroadcastMessage = 5,
		ModerateEvent = 6,
		AcknowledgeEvent = 7,
		
		HelpRequest = 8,
		GenericHelpRequest = 9,
		EndHelpRequest = 10,

        MembershipRequest = 11,
        MembershipInvite = 12,
        MembershipRejection = 13,
	}
	
	public enum GroupMemberRole
	{
		None = 0,
		Leader = 1,
		Officer = 2,
		Member = 3,
	}
	
    public enum GroupMemberStatus
    {
        Active = 1,
        LeftGroup = 2,
        NotInGroup = 3,
    }
	
	public enum GroupMembershipAccessibility
	{
		Open = 1,
		AcceptingJoinRequests = 2,
		InviteOnly = 3,
	}
	
	public enum SocialGroupErrorCode
	{
		// Client error codes
		AlreadyInGroup = 0,
		NotInGroup = 1,
		GroupMembershipClosed = 2,
		GroupFull = 3,
		NotAuthorized = 4,
		RequestMembershipFailedInvalidGroupAccess = 5,
		InvalidPendingMembershipRequest = 6,
		InvalidPendingMembershipInvite = 7,
		LeaderCannotLeaveGroup = 8,
	}

	public static class socialgroupsConstants
	{
        public const string SocialGroupsServiceName = "socialgroups";
        public const string SocialGroupsObjectReferenceTag = "sg";     
	}
}
