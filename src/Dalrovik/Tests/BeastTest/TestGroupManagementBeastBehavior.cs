/*
 * Integration tests that drive the social-group API of a Beast instance end to end. Each test
 * makes one or more new games through the test game service, gets an IGroupManagement for a game,
 * creates a group with random text, and then checks the results against the values it sent. Every
 * test is a coroutine: each request is yielded so the runner waits for it, and only after that is
 * Return.Value read. Two-party tests pair a leader game with a second game, and each of them uses
 * its own group management. HandleTest runs the tests one after another and calls Pass only once
 * every test has finished.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Platform.ErrorReporting;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialGroups;
using GroupReadOptions = Dalrovik.Beast.GroupReadOptions;

namespace Dalrovik.Tests.BeastTest {
	
	
	/// <summary>
	/// Test behavior built on TestBaseBeastBehavior, which supplies the Beast instance, Fail and
	/// Pass used throughout. The runner enters through the HandleTest override at the end of the
	/// class.
	/// </summary>
	internal class TestGroupManagementBeastBehavior : TestBaseBeastBehavior {
		
		/// <summary>
		/// Pairs a new TestGame with the login list and token copied from it. The tests read only
		/// Game, to get its Ref and its group management.
		/// </summary>
		private class AuthenticatedUser{
			public List<Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }
			public string AuthToken { get; set; }
			public TestGame Game { get; set; }
		}
		
		/// <summary>
		/// Shared across all instances and tests. It is seeded from the current tick count narrowed
		/// to int, so separate runs make different random names.
		/// </summary>
		private static readonly Random random = new Random( (int) DateTime.Now.Ticks );
		
		/// <summary>
		/// Wraps doNewRandomGame in a MethodRoutine so a test can yield it and then read
		/// Return.Value, which is the AuthenticatedUser that the iterator yields last as a Return.
		/// </summary>
		private IReturnRoutine<AuthenticatedUser> newRandomGame()
		{
			return new MethodRoutine<AuthenticatedUser>( doNewRandomGame() );
		}
		
		/// <summary>
		/// Builds a string of exactly size capital letters A–Z. NextDouble is in [0,1), so 'A' +
		/// 26·x is in [65,91), and Floor maps it to 65..90. For example, 0.5 gives 65 + 13 = 78,
		/// which is 'N'. A size of 0 returns an empty string. The tests use 16 letters for group
		/// text and 32 for game names, so a clash between runs is very unlikely.
		/// </summary>
		private string newRandomString( int size ){
			StringBuilder builder = new StringBuilder();
			char c;
			for( int i = 0 ; i < size ; ++i ){
				c = Convert.ToChar( Convert.ToInt32( Math.Floor( 'A' + ( 26 * random.NextDouble() ) ) ) );
				builder.Append( c );
			}
			return builder.ToString();
		}
		
		/// <summary>
		/// Makes a game service for Beast from the factory and asks it for a new game named with 32
		/// random letters; the other two arguments are passed as null. The request must be yielded
		/// before its Return is read. The last yield hands the built AuthenticatedUser back to the
		/// MethodRoutine wrapper.
		/// </summary>
		private IEnumerator doNewRandomGame()
		{
			TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>( Beast );
			IReturnRoutine<TestGame> gameReq = gamesService.NewGame( newRandomString( 32 ), null, null );
			yield return gameReq;
			TestGame game = gameReq.Return.Value;
			AuthenticatedUser retVal = new AuthenticatedUser();
			retVal.Auth = game.Auth;
			retVal.AuthToken = game.AuthToken;
			retVal.Game = game;
			yield return new Return<AuthenticatedUser>(retVal);
		}
		
		/// <summary>
		/// Checks that CreateGroup echoes the name and description it was sent, and that MyGroup
		/// and MyMembership are already set once the create request finishes, with no forced
		/// refresh.
		/// </summary>
		protected IEnumerator TestCreateGroup()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _gm = leader.Game.GetGroupManagement();
			yield return _gm;
			IGroupManagement groupManagement = _gm.Return.Value;
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = groupManagement.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			if (group.Name != name || group.Description != description){
				Fail("Response data inconsistent from CreateGroup");
			}
			if (groupManagement.MyGroup == null){
				Fail("Invalid state after create (my group)");
			}
			if (groupManagement.MyMembership == null){
				Fail("Invalid state after create (membership)");
			}
			// Each test disposes every group management it obtained after its checks are done.
			groupManagement.Dispose();
		}
		
		/// <summary>
		/// A brand-new game must start with no membership. After it creates a group and forces a
		/// refresh, its membership must name the leader's game, the new group, and the Leader role.
		/// </summary>
		protected IEnumerator TestGetMembership()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _gm = leader.Game.GetGroupManagement();
			yield return _gm;
			IGroupManagement groupManagement = _gm.Return.Value;
			IGroupMember membership = groupManagement.MyMembership;
			
			if (membership != null) Fail("Unexpected membership (1)");
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = groupManagement.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			//wait for membership refresh
			yield return (groupManagement as Dalrovik.Beast.Internal.GroupManagement).ForceRefresh();
			membership = groupManagement.MyMembership;
			if (membership == null) Fail("Invalid membership (2)");
			if (!membership.GameRef.Equals(leader.Game.Ref) || 
				!membership.GroupRef.Equals(group.GroupRef) ||
				membership.Role != GroupMemberRole.Leader)
			{
				Fail("Unexpected membership (3)");
			}
			groupManagement.Dispose();
		}
		
		/// <summary>
		/// Compares the group returned by CreateGroup with a fresh read through GetGroup, then
		/// reads it again with different options and expects every member to carry a GamePresence.
		/// </summary>
		protected IEnumerator TestGetGroup()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _gm = leader.Game.GetGroupManagement();
			yield return _gm;
			IGroupManagement groupManagement = _gm.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = groupManagement.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			// These read options are the same ones the other tests use to fetch a group for a
			// second game; the last three arguments are null.
			IReturnRoutine<IGroup> getReq = groupManagement.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return getReq;
			IGroup group2 = getReq.Return.Value;
			
			// Members are compared by GameRef through membersArraysEqual, so the order of the
			// lists does not matter.
			if (!group.GroupRef.Equals(group2.GroupRef) ||
				group.Name != group2.Name ||
				group.Description != group2.Description ||
				!membersArraysEqual(group.Members,group2.Members))
			{
				Fail("Unexpected data returned by GetGroup");
			}
			
			// This read differs from the first only in its last three arguments (false, false,
			// true). It is the read that the presence check below depends on.
			getReq = groupManagement.GetGroup(group.GroupRef,new GroupReadOptions(true,true,false,false,true));
			yield return getReq;
			group2 = getReq.Return.Value;
			
			foreach (IGroupMember m in group2.Members)
			{
				if (m.GamePresence == null){
					Fail("Missing game presence for get group");
				}
			}
			
			groupManagement.Dispose();
		}
		
		/// <summary>
		/// Sets accessibility through the object that CreateGroup returned, then reads it through
		/// the MyGroup object captured before the change.
		/// </summary>
		protected IEnumerator TestSetGroupAccessibility()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _gm = leader.Game.GetGroupManagement();
			yield return _gm;
			IGroupManagement groupManagement = _gm.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = groupManagement.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			//want to verify that this updates the local group object
			//not just typical behavior but reference behavior
			IGroup myGroup = groupManagement.MyGroup;
			// Identity is checked by GroupRef.Key, not by GroupRef.Equals, before the shared-state
			// check.
			if (group.GroupRef.Key != myGroup.GroupRef.Key){
				Fail("Returned group does not match my group");
			}
			
			// myGroup is not read again after this call. The check below passes only if the change
			// made through `group` is visible through `myGroup`.
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
			yield return modifyReq;
			
			if (myGroup.Accessibility != GroupMembershipAccessibility.Open){
				Fail("Accessibility mismatch after set");
			}
			
			groupManagement.Dispose();
		}
		
		/// <summary>
		/// The leader creates a group and opens it, then a second game reads that group through its
		/// own group management and joins it directly. The join response must name the joining
		/// game, the group, and the Member role.
		/// </summary>
		protected IEnumerator TestJoinGroup()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			// Open is set before the second game tries to join; the AcceptingJoinRequests path is
			// covered by the request and invite tests further down.
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			// The joining game gets its own IGroup through memberGM. JoinGroup is called on that
			// object, not on the leader's `group`.
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IReturnRoutine<IGroupMember> joinReq = memberGroup.JoinGroup();
			yield return joinReq;
			IGroupMember membership = joinReq.Return.Value;
			
			if (!membership.GameRef.Equals(member.Game.Ref) ||
				!membership.GroupRef.Equals(group.GroupRef) ||
				membership.Role != GroupMemberRole.Member)
			{
				Fail("Unexpected data in JoinGroup response");
			}
			
			// This checks the leader's own state after another game has joined, not the joining
			// game's state.
			if (leaderGM.MyGroup == null || leaderGM.MyMembership == null){
				Fail("Invalid state after join (my group/membership)");
			}
			
			leaderGM.Dispose();
			memberGM.Dispose();
		}
		
		/// <summary>
		/// Checks that the leader's MyGroup object, captured once after a refresh, shows a new
		/// member after a second game joins and another refresh is run. The same `group` reference
		/// is checked before and after the join.
		/// </summary>
		protected IEnumerator TestGetUpdates()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			//wait for myGroup refresh
			yield return (leaderGM as Dalrovik.Beast.Internal.GroupManagement).ForceRefresh();
			IGroup group = leaderGM.MyGroup;
			// One member at this point means the leader alone, since the group has just been
			// created.
			if (group.Members.Count != 1){
				Fail("should only be one member at this point");
			}
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IReturnRoutine<IGroupMember> joinReq = memberGroup.JoinGroup();
			yield return joinReq;
			IGroupMember membership = joinReq.Return.Value;
			
			if (!membership.GameRef.Equals(member.Game.Ref) ||
				!membership.GroupRef.Equals(group.GroupRef) ||
				membership.Role != GroupMemberRole.Member)
			{
				Fail("Unexpected data in JoinGroup response");
			}
			//wait for updated group
			yield return (leaderGM as Dalrovik.Beast.Internal.GroupManagement).ForceRefresh();
			if (group.Members.Count != 2){
				Fail("should be two members at this point");
			}
			
			leaderGM.Dispose();
			memberGM.Dispose();
		}
		
		/// <summary>
		/// Ten leader games each create their own group. An eleventh game that has no group then
		/// looks up those groups by the leaders' game refs in a single call.
		/// </summary>
		protected IEnumerator TestGetGroupsForRefs()
		{
			List<IGroup> groups = new List<IGroup>();
			List<AuthenticatedUser> leaders = new List<AuthenticatedUser>();
			// The loop runs 10 times, so the result is expected to hold 10 entries, one for each
			// created group.
			for (int i=0;i<10;++i){
				IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
				yield return leaderReq;
				AuthenticatedUser leader = leaderReq.Return.Value;
				
				string name = newRandomString( 16 );
				string description = newRandomString( 16 );
				IReturnRoutine<IGroupManagement> _gm = leader.Game.GetGroupManagement();
				yield return _gm;
				IGroupManagement groupManagement = _gm.Return.Value;
				IReturnRoutine<IGroup> createReq = groupManagement.CreateGroup(name,description);
				yield return createReq;
				IGroup group = createReq.Return.Value;
				groups.Add(group);
				leaders.Add(leader);
				// Each leader's management is disposed inside the loop. Only the GroupRef of each
				// stored group is read afterwards.
				groupManagement.Dispose();				
			}
			
			IReturnRoutine<AuthenticatedUser> gamReq = newRandomGame();
			yield return gamReq;
			AuthenticatedUser user = gamReq.Return.Value;
			IReturnRoutine<IGroupManagement> _usergm = user.Game.GetGroupManagement();
			yield return _usergm;
			IGroupManagement usergm = _usergm.Return.Value;
			
			// The lookup keys are the leaders' GameRefs, not GroupRefs. The returned dictionary is
			// keyed by those same game refs.
			List<GameRef> refs = new List<GameRef>();
			foreach (AuthenticatedUser l in leaders){
				refs.Add(l.Game.Ref);
			}
			
			// These are the same read options that TestGetGroup uses for its presence check, so
			// every returned member is expected to have a GamePresence.
			IReturnRoutine<Dictionary<GameRef,IGroup>> getReq = usergm.GetGroupsForRefs(refs,new GroupReadOptions(true,true,false,false,true));
			yield return getReq;
			
			Dictionary<GameRef,IGroup> returnedGroups = getReq.Return.Value;
			// The number of returned entries must equal the number of groups created, which is 10.
			if (returnedGroups.Count != groups.Count){
				Fail("Unexpected data returned by GetGroupsForRefs (1)");
			}
			
			foreach (KeyValuePair<GameRef,IGroup> g1 in returnedGroups){
				// A null or empty Members list fails, because every looked-up group has at least
				// its leader.
				if (g1.Value.Members == null || g1.Value.Members.Count == 0){
					Fail("Missing group members");
				}
				
				foreach (IGroupMember m in g1.Value.Members){
					if (m.GamePresence == null){
						Fail("Missing game presence for get groups for refs");
					}
				}
				
				// Linear search over the created groups by GroupRef. With 10 groups this is at
				// most 10 comparisons for each returned group.
				bool found = false;
				foreach (IGroup g2 in groups){
					if (g1.Value.GroupRef.Equals(g2.GroupRef)){
						found = true;
						break;
					}
				}
				if (!found){
					Fail("Unexpected data returned by GetGroupsForRefs (2)");
				}
			}
			usergm.Dispose();
		}
		
		/// <summary>
		/// Sets the description through the group returned by CreateGroup, then reads MyGroup again
		/// right after the set, with no forced refresh, and expects the new text.
		/// </summary>
		protected IEnumerator TestSetGroupDescription()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _gm = leader.Game.GetGroupManagement();
			yield return _gm;
			IGroupManagement groupManagement = _gm.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = groupManagement.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			string newDesc = newRandomString(16);
			IRoutine modifyReq = group.SetGroupDescription(newDesc);
			yield return modifyReq;
			
			if (groupManagement.MyGroup.Description != newDesc){
				Fail("Description mismatch after set");
			}
			
			groupManagement.Dispose();
		}
		
		/// <summary>
		/// The second game joins an open group and then leaves it. Right after the leave finishes,
		/// with no refresh, that game's MyGroup and MyMembership must both be null. The join result
		/// is not inspected.
		/// </summary>
		protected IEnumerator TestLeaveGroup()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
						
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IReturnRoutine<IGroupMember> joinReq = memberGroup.JoinGroup();
			yield return joinReq;
			
			// LeaveGroup is called on the group object read by the member, the same object that
			// was used to join.
			IRoutine leaveReq = memberGroup.LeaveGroup();
			yield return leaveReq;
			
			if (memberGM.MyGroup != null || memberGM.MyMembership != null){
				Fail("Invalid state after leave (my group/membership)");
			}
			
			leaderGM.Dispose();
			memberGM.Dispose();
		}
		
		/// <summary>
		/// The leader kicks the joined game through the `group` object returned by CreateGroup.
		/// There are no checks afterwards, so this passes as long as the yielded routines complete.
		/// </summary>
		protected IEnumerator TestKickMember()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IReturnRoutine<IGroupMember> joinReq = memberGroup.JoinGroup();
			yield return joinReq;
			
			// The kicked game is named by its GameRef.
			IRoutine kickReq = group.KickMember(member.Game.Ref);
			yield return kickReq;
			
			leaderGM.Dispose();
			memberGM.Dispose();
		}
		
		/// <summary>
		/// The leader promotes the joined game to Officer. As with the kick test, there are no
		/// state checks, only completion of the routines.
		/// </summary>
		protected IEnumerator TestPromoteMember()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IReturnRoutine<IGroupMember> joinReq = memberGroup.JoinGroup();
			yield return joinReq;
			
			IRoutine promoteReq = group.PromoteMember(member.Game.Ref,GroupMemberRole.Officer);
			yield return promoteReq;
			
			leaderGM.Dispose();
			memberGM.Dispose();
		}
		
		/// <summary>
		/// The joined game is first promoted to Officer and then demoted back to Member, so the
		/// demote acts on a member who is above the lowest role.
		/// </summary>
		protected IEnumerator TestDemoteMember()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IReturnRoutine<IGroupMember> joinReq = memberGroup.JoinGroup();
			yield return joinReq;
			
			IRoutine promoteReq = group.PromoteMember(member.Game.Ref,GroupMemberRole.Officer);
			yield return promoteReq;
			
			IRoutine demoteReq = group.DemoteMember(member.Game.Ref,GroupMemberRole.Member);
			yield return demoteReq;
			
			leaderGM.Dispose();
			memberGM.Dispose();
		}
		
		/// <summary>
		/// MyGroup must be null for a game that has created nothing. After it creates a group and
		/// forces a refresh, MyGroup must carry the exact name and description that were sent.
		/// </summary>
		protected IEnumerator TestMyGroup()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			IGroup myGroup = leaderGM.MyGroup;
			if (myGroup != null){
				Fail("I shouldn't have a group");
			}
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			//wait for myGroup 
			yield return (leaderGM as Dalrovik.Beast.Internal.GroupManagement).ForceRefresh();
			myGroup = leaderGM.MyGroup;
			if (myGroup.Description != description){
				Fail("My group didnt have the right description");
			}
			if (myGroup.Name != name){
				Fail("My group didnt have the right name");
			}
			leaderGM.Dispose();
		}
		
		/// <summary>
		/// The group is set to AcceptingJoinRequests instead of Open, and the second game asks to
		/// join rather than joining directly. There are no checks beyond the routine completing.
		/// </summary>
		protected IEnumerator TestRequestMembership()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.AcceptingJoinRequests);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IRoutine requestReq = memberGroup.RequestMembership();
			yield return requestReq;
			
			leaderGM.Dispose();
			memberGM.Dispose();
		}
		
		/// <summary>
		/// Same setup as TestRequestMembership. The leader then accepts the pending request by
		/// passing the requester's GameRef and true.
		/// </summary>
		protected IEnumerator TestRespondToMembershipRequest()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.AcceptingJoinRequests);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IRoutine requestReq = memberGroup.RequestMembership();
			yield return requestReq;
			
			IRoutine respondReq = group.RespondToMembershipRequest(member.Game.Ref,true);
			yield return respondReq;
			
			leaderGM.Dispose();
			memberGM.Dispose();
			
		}
		
		/// <summary>
		/// The leader invites a second game. That game never gets a group management, so only
		/// leaderGM is disposed.
		/// </summary>
		protected IEnumerator TestInviteToJoin()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.AcceptingJoinRequests);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			
			IRoutine requestReq = group.InviteToJoin(member.Game.Ref);
			yield return requestReq;
			
			// PendingInvites is read on `group` right after the invite, with no refresh. An invite
			// is matched by comparing the Key of the invited game's ref.
			if (!group.PendingInvites.Any(i => i.Invited.Key == member.Game.Ref.Key)){
				Fail("pending invite not updated");
			}
			
			leaderGM.Dispose();
		}
		
		/// <summary>
		/// The second game reads the group before the leader invites it, then accepts through that
		/// earlier object. The only check afterwards is on the leader's MyGroup and MyMembership.
		/// </summary>
		protected IEnumerator TestRespondToMembershipInvite()
		{
			IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
			yield return leaderReq;
			AuthenticatedUser leader = leaderReq.Return.Value;
			IReturnRoutine<IGroupManagement> _leaderGM = leader.Game.GetGroupManagement();
			yield return _leaderGM;
			IGroupManagement leaderGM = _leaderGM.Return.Value;
			
			string name = newRandomString( 16 );
			string description = newRandomString( 16 );
			IReturnRoutine<IGroup> createReq = leaderGM.CreateGroup(name,description);
			yield return createReq;
			IGroup group = createReq.Return.Value;
			
			IRoutine modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.AcceptingJoinRequests);
			yield return modifyReq;
			
			IReturnRoutine<AuthenticatedUser> memberReq = newRandomGame();
			yield return memberReq;
			AuthenticatedUser member = memberReq.Return.Value;
			
			IReturnRoutine<IGroupManagement> _memberGM = member.Game.GetGroupManagement();
			yield return _memberGM;
			IGroupManagement memberGM = _memberGM.Return.Value;
			
			IReturnRoutine<IGroup> memberGroupReq = memberGM.GetGroup(group.GroupRef,new GroupReadOptions(true,true,null,null,null));
			yield return memberGroupReq;
			IGroup memberGroup = memberGroupReq.Return.Value;
			
			IRoutine requestReq = group.InviteToJoin(member.Game.Ref);
			yield return requestReq;
			
			IRoutine respondReq = memberGroup.RespondToMembershipInvite(true);
			yield return respondReq;
			
			if (leaderGM.MyGroup == null || leaderGM.MyMembership == null){
				Fail("Invalid state after accepting invite (my group/membership)");
			}
			
			leaderGM.Dispose();
			memberGM.Dispose();
			
		}
		
		/// <summary>
		/// Runs the 17 tests in a fixed order, yielding each as a MethodRoutine so that one test
		/// finishes before the next starts. Each test makes its own games and groups; apart from
		/// the shared Random, no state carries from one test to the next. Pass is reached only
		/// after the last test has finished.
		/// </summary>
		protected override IEnumerator HandleTest ()
		{
			yield return new MethodRoutine(TestGetUpdates());
			yield return new MethodRoutine(TestCreateGroup());
			yield return new MethodRoutine(TestMyGroup());
			yield return new MethodRoutine(TestGetMembership());
			yield return new MethodRoutine(TestGetGroup());
			yield return new MethodRoutine(TestSetGroupAccessibility());
			yield return new MethodRoutine(TestJoinGroup());
			yield return new MethodRoutine(TestGetGroupsForRefs());
			yield return new MethodRoutine(TestSetGroupDescription());
			yield return new MethodRoutine(TestLeaveGroup());
			yield return new MethodRoutine(TestKickMember());
			yield return new MethodRoutine(TestPromoteMember());
			yield return new MethodRoutine(TestDemoteMember());
			yield return new MethodRoutine(TestRequestMembership());
			yield return new MethodRoutine(TestRespondToMembershipRequest());
			yield return new MethodRoutine(TestInviteToJoin());
			yield return new MethodRoutine(TestRespondToMembershipInvite());
			Pass();
			
			yield break;
		}
		
		/// <summary>
		/// Linear scan that returns true on the first member whose GameRef equals g. An empty list
		/// returns false.
		/// </summary>
		private bool isMember(List<IGroupMember> m, GameRef g){
			foreach (IGroupMember a in m){
				if (a.GameRef.Equals(g)){
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Treats the two lists as equal when their counts match and each list's GameRefs all
		/// appear in the other. Only GameRefs are compared, so with duplicates, [A, A, B] and [A,
		/// B, B] also count as equal. A null list throws on Count.
		/// </summary>
		private bool membersArraysEqual(List<IGroupMember> m1, List<IGroupMember> m2){
			// Returning early on a count mismatch avoids the two containment passes, each of which
			// costs up to n×n comparisons.
			if (m1.Count != m2.Count){
				return false;
			}
			foreach (IGroupMember a in m1){
				if (!isMember(m2,a.GameRef)){
					return false;
				}
			}
			// The reverse pass checks that every member of m2 also appears in m1.
			foreach (IGroupMember a in m2){
				if (!isMember(m1,a.GameRef)){
					return false;
				}
			}
			return true;
		}
	}
}
