/*
 * Runs coroutine integration scenarios against group management and group feeds. Each scenario
 * creates fresh games through a test game service and has a leader create a group. A second game
 * then joins the group or requests membership, and the scenario forces refreshes before checking
 * the feed's events for the expected types and actors. Every service request is yielded, so the
 * coroutine resumes only after that request finishes and before its Return is read. HandleTest
 * chains the scenarios in a fixed order, and the only shared state is a static random generator
 * used for names.
 */
using Dalrovik.Beast;
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections;
using System.Linq;
using Dalrovik.Beast.Accounts;
using System.Text;
using System.Collections.Generic;
using Dalrovik.Beast.SocialGroups;
using GroupReadOptions = Dalrovik.Beast.GroupReadOptions;

namespace Dalrovik.Tests.BeastTest
{
    using Internal = Dalrovik.Beast.Internal;

    class TestGroupFeedBeastBehavior : TestBaseBeastBehavior
    {
        /// <summary>
        /// Bundles the auth list, token and game from one NewGame call, so that a routine can hand
        /// them back as a single return value.
        /// </summary>
        private class AuthenticatedUser
        {
            public List<AccountRefLoggedIn> Auth { get; set; }
            public string AuthToken { get; set; }
            public TestGame Game { get; set; }

            public AuthenticatedUser()
            {
            }

        }

        /// <summary>
        /// Seeded from the clock's ticks cast to int, which keeps only the low 32 bits, so each run
        /// draws different names; the field is static and shared by every instance.
        /// </summary>
        static System.Random random = new System.Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// Wraps doNewRandomGame in a MethodRoutine so a caller can yield it and then read the
        /// AuthenticatedUser from Return.Value.
        /// </summary>
        private IReturnRoutine<AuthenticatedUser> newRandomGame()
        {
            return new MethodRoutine<AuthenticatedUser>(doNewRandomGame());
        }

        /// <summary>
        /// Builds a string of size uppercase letters; a size of 0 yields an empty string.
        /// </summary>
        private string newRandomString(int size)
        {
            StringBuilder builder = new StringBuilder();
            char ch;
            for (int i = 0; i < size; i++)
            {
                // NextDouble is in [0,1), so 26*x+65 floors to 65..90, which is 'A' through 'Z';
                // for example, x=0.5 gives 78, which is 'N'.
                ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Creates a game named with 32 random letters and copies its auth data and game into an
        /// AuthenticatedUser. The final yielded Return is what the wrapping MethodRoutine exposes
        /// as Return.Value.
        /// </summary>
        private IEnumerator doNewRandomGame()
        {
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);

            var gameReq = gamesService.NewGame(newRandomString(32));
            yield return gameReq;
            var game = gameReq.Return.Value;

            var retVal = new AuthenticatedUser();
            retVal.Auth = game.Auth;
            retVal.AuthToken = game.AuthToken;
            retVal.Game = game;

            yield return new Return<AuthenticatedUser>(retVal);
        }

        /// <summary>
        /// When accept is true, the scenario checks the join, then a promotion to Officer, a
        /// demotion to Member and a kick, each as the newest feed event with the leader as actor.
        /// When accept is false, it checks for a rejection event naming the leader and the
        /// requesting game.
        /// </summary>
        IEnumerator TestMembershipChange(bool accept)
        {
            IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
            yield return leaderReq;
            AuthenticatedUser leader = leaderReq.Return.Value;

            var _gm = leader.Game.GetGroupManagement();
            yield return _gm;
            IGroupManagement leaderGM = _gm.Return.Value;

            string name = newRandomString(16);
            string description = newRandomString(16);

            var createReq = leaderGM.CreateGroup(name, description);
            yield return createReq;
            IGroup group = createReq.Return.Value;

            // The cast reaches ForceRefresh on the concrete type; it throws InvalidCastException
            // if GetGroupManagement returned some other implementation.
            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();

            // AcceptingJoinRequests makes the member go through RequestMembership and the leader's
            // response, unlike TestChat's open group, where JoinGroup succeeds directly.
            var modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.AcceptingJoinRequests);
            yield return modifyReq;

            var memberReq = newRandomGame();
            yield return memberReq;
            var member = memberReq.Return.Value;

            var _memberGM = member.Game.GetGroupManagement();
            yield return _memberGM;
            IGroupManagement memberGM = _memberGM.Return.Value;

            // The member reads the group through its own management, using the leader's GroupRef,
            // with members and pending requests included.
            var memberGroupReq = memberGM.GetGroup(group.GroupRef, new GroupReadOptions(includeMembers: true, includePendingRequests: true));
            yield return memberGroupReq;
            IGroup memberGroup = memberGroupReq.Return.Value;

            yield return memberGroup.RequestMembership();
            // The leader's group object only sees the new request after this refresh; the group is
            // brand new, so exactly one pending request is expected.
            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();
            if (group.PendingRequests.Count != 1)
            {
                Fail("there werent any pending requests");
            }

            // Answers with the requestor taken from the single pending request, so no game
            // reference has to be passed around.
            yield return group.RespondToMembershipRequest(group.PendingRequests[0].Requestor, accept);
            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();
            // The feed has its own ForceRefresh, reached through a cast to GroupFeedImpl, and is
            // refreshed after the group management so that Events includes the response.
            yield return ((Internal.GroupFeedImpl)leaderGM.MyFeed).ForceRefresh();

            // Last() throws InvalidOperationException if the feed has no events.
            IGroupEvent lastEvent = leaderGM.MyFeed.Events.Last();

            if (accept)
            {
                if (!(lastEvent is IMemberJoinLeave))
                {
                    Fail("the last event should have been a membership join");
                }
                IMemberJoinLeave joinLeave = lastEvent as IMemberJoinLeave;
                if (!joinLeave.Joined)
                {
                    Fail("the last event should have been a membership join");
                }

                // The leader accepted the request, so the join event must name the leader's game
                // as Changer, not the game that joined.
                if (!joinLeave.Changer.GameRef.Equals(leader.Game.Ref))
                {
                    Fail("the leader should have been marked as the changer");
                }

                /////// Make sure memebership promtion tracks accordingly.

                yield return leaderGM.MyGroup.PromoteMember(member.Game.Ref, GroupMemberRole.Officer);
                // Same refresh order as after the response: group management first, then the feed,
                // before reading the newest event.
                yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();
                yield return ((Internal.GroupFeedImpl)leaderGM.MyFeed).ForceRefresh();
                lastEvent = leaderGM.MyFeed.Events.Last();

                if (!(lastEvent is IMemberRoleChange))
                {
                    Fail("the last event should have been a promote");
                }
                IMemberRoleChange roleChange = lastEvent as IMemberRoleChange;

                if (!roleChange.Promoter.GameRef.Equals(leader.Game.Ref))
                {
                    Fail("the leader should have been marked as the promoter");
                }

                // The demotion is also recorded as an IMemberRoleChange, and its Promoter must
                // still be the leader even though the role went down.
                yield return leaderGM.MyGroup.DemoteMember(member.Game.Ref, GroupMemberRole.Member);
                yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();
                yield return ((Internal.GroupFeedImpl)leaderGM.MyFeed).ForceRefresh();
                lastEvent = leaderGM.MyFeed.Events.Last();

                if (!(lastEvent is IMemberRoleChange))
                {
                    Fail("the last event should have been a promote");
                }
                roleChange = lastEvent as IMemberRoleChange;

                if (!roleChange.Promoter.GameRef.Equals(leader.Game.Ref))
                {
                    Fail("the leader should have been marked as the promoter");
                }

                // The kick goes through the leader's original group object, and the feed records
                // it as an IMemberJoinLeave with Joined false.
                yield return group.KickMember(member.Game.Ref);
                yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();
                yield return ((Internal.GroupFeedImpl)leaderGM.MyFeed).ForceRefresh();
                lastEvent = leaderGM.MyFeed.Events.Last();

                if (!(lastEvent is IMemberJoinLeave))
                {
                    Fail("the last event should have been a membership kick");
                }
                joinLeave = lastEvent as IMemberJoinLeave;
                if (joinLeave.Joined)
                {
                    Fail("the last event should have been a membership kick");
                }

                if (!joinLeave.Changer.GameRef.Equals(leader.Game.Ref))
                {
                    Fail("the leader should have been marked as the changer");
                }
            }
            else
            {
                if (!(lastEvent is IMemebershipRejection))
                {
                    Fail("the last event should have been a membership rejection event");
                }
                // On rejection, the event's Member field must hold the leader who rejected and its
                // Requestor must hold the member's game.
                IMemebershipRejection rejection = lastEvent as IMemebershipRejection;
                if (!rejection.Member.GameRef.Equals(leader.Game.Ref))
                {
                    Fail("the leader should have been marked as the rejecotr");
                }
                if (!rejection.Requestor.GameRef.Equals(member.Game.Ref))
                {
                    Fail("the member should have been marked as the requestor");
                }
            }
        }

        /// <summary>
        /// Uses an open group that the member joins directly. The member posts one chat message and
        /// one help request, the leader acknowledges help and moderates chat, and the member then
        /// ends help. It then checks the Helpers, Deleted and Active flags and the boundary
        /// behaviour of EventsSinceId.
        /// </summary>
        IEnumerator TestChat()
        {
            IReturnRoutine<AuthenticatedUser> leaderReq = newRandomGame();
            yield return leaderReq;
            AuthenticatedUser leader = leaderReq.Return.Value;

            var _gm = leader.Game.GetGroupManagement();
            yield return _gm;
            IGroupManagement leaderGM = _gm.Return.Value;

            string name = newRandomString(16);
            string description = newRandomString(16);

            var createReq = leaderGM.CreateGroup(name, description);
            yield return createReq;
            IGroup group = createReq.Return.Value;

            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();

            var modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
            yield return modifyReq;

            var memberReq = newRandomGame();
            yield return memberReq;
            var member = memberReq.Return.Value;

            var _memberGM = member.Game.GetGroupManagement();
            yield return _memberGM;
            IGroupManagement memberGM = _memberGM.Return.Value;

            var memberGroupReq = memberGM.GetGroup(group.GroupRef, new GroupReadOptions(includeMembers: true, includePendingRequests: true));
            yield return memberGroupReq;
            IGroup memberGroup = memberGroupReq.Return.Value;

            var joinReq = memberGroup.JoinGroup();
            yield return joinReq;

            // Only the group management is refreshed here, with no feed-specific refresh, so the
            // checks that follow expect that refresh to fill the feed.
            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();

            // The feed is captured once and read again after each refresh, so every count below
            // depends on this same object receiving new events.
            var leaderGroupFeed = leaderGM.MyFeed;

            if (leaderGroupFeed.Events.Count() == 0)
            {
                Fail("Event feed is empty");
            }

            // Baseline count; for example, if it is 3, the chat message and help request must
            // bring it to exactly 5.
            int eventCount = leaderGroupFeed.Events.Count();

            yield return memberGroup.SendChatMessage("Late night, calling up the digital doctor");
            // Sends the help request with an empty dictionary and the current local time.
            yield return memberGroup.RequestHelp(new Dictionary<string, string>(), DateTime.Now);

            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();

            if (leaderGroupFeed.Events.Count() != (eventCount + 2))
            {
                Fail("Event count mismatch");
            }

            // Walks every event in the feed, so any help request or chat message in it is
            // acknowledged or moderated, not only the two just sent.
            foreach (IGroupEvent e in leaderGroupFeed.Events)
            {
                if (e is IHelpRequest)
                {
                    yield return leaderGM.MyGroup.Acknowledge(e as IHelpRequest);
                }
                else if (e is IGroupChatMessage)
                {
                    yield return leaderGM.MyGroup.ModerateChatMessage(e as IGroupChatMessage);
                }
            }

            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();

            foreach (IGroupEvent e in leaderGroupFeed.Events)
            {
                if (e is IHelpRequest)
                {
                    IHelpRequest help = e as IHelpRequest;
                    // After the leader's Acknowledge and a refresh, each help request must list at
                    // least one helper.
                    if (help.Helpers.Count == 0)
                    {
                        Fail("Help request ack failure");
                    }
                    // The member ends the request; the next pass, after another refresh, requires
                    // Active to be false.
                    yield return memberGroup.EndHelpRequest(e as IHelpRequest);
                }
                else if (e is IGroupChatMessage)
                {
                    var chat = e as IGroupChatMessage;
                    if (!chat.Deleted)
                    {
                        Fail("Chat moderation failure");
                    }
                }
            }

            yield return ((Internal.GroupManagement)leaderGM).ForceRefresh();

            foreach (IGroupEvent e in leaderGroupFeed.Events)
            {
                if (e is IHelpRequest)
                {
                    IHelpRequest help = e as IHelpRequest;
                    if (help.Active)
                    {
                        Fail("Help request end failure");
                    }
                }
            }

            // EventsSinceId excludes the event with the given id, so passing the newest id must
            // return nothing.
            IList<IGroupEvent> since = leaderGroupFeed.EventsSinceId(leaderGroupFeed.Events.Last().Id);

            if (since.Count() > 0)
            {
                Fail("list should be empty");
            }


            // Passing 0 must return the whole feed, which relies on every event id being greater
            // than 0.
            since = leaderGroupFeed.EventsSinceId(0);
            if (since.Count() != leaderGroupFeed.Events.Count())
            {
                Fail("lists should match");
            }

            // Ids must rise strictly in the order returned, and starting from 0 also rejects a
            // first id of 0 or below.
            long lastId = 0;
            foreach (IGroupEvent e in since)
            {
                if (e.Id <= lastId)
                {
                    Fail("invalid order");
                }
                lastId = e.Id;
            }

            // Passing the first id must drop only that event; for example, 5 events give 4.
            since = leaderGroupFeed.EventsSinceId(leaderGroupFeed.Events.First().Id);
            if (since.Count() != (leaderGroupFeed.Events.Count() - 1))
            {
                Fail("lists should match");
            }
        }

        /// <summary>
        /// The leader posts three chat messages before the member joins, and the member's feed must
        /// start empty. After one more leader message, a new management instance must show exactly
        /// one event, both with the member's memory persistence and with none. Management objects
        /// come from CreateGroupManagement plus Initialize, so this scenario needs no casts.
        /// </summary>
        public IEnumerator TestJustJoinedGroupFeed()
        {
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);

            var leaderReq = gamesService.NewGame("Leader Game");
            yield return leaderReq;
            var leader = leaderReq.Return.Value;

            // Created and initialized directly; the returned object exposes ForceRefresh without a
            // cast.
            var leaderGM =  leader.CreateGroupManagement();
            yield return leaderGM.Initialize();

            string name = newRandomString(16);
            string description = newRandomString(16);

            var createReq = leaderGM.CreateGroup(name, description);
            yield return createReq;
            IGroup group = createReq.Return.Value;

            yield return leaderGM.ForceRefresh();

            var modifyReq = group.SetGroupAccessibility(GroupMembershipAccessibility.Open);
            yield return modifyReq;

            yield return leaderGM.MyGroup.SendChatMessage("Test Message 1");
            yield return leaderGM.MyGroup.SendChatMessage("Test Message 2");
            yield return leaderGM.MyGroup.SendChatMessage("Test Message 3");

            var memberReq = gamesService.NewGame("Member Game");
            yield return memberReq;
            var member = memberReq.Return.Value;

            // Kept in a variable so a second management instance can reuse it and stand in for the
            // app restarting with stored state.
            var memberPersistence = new Internal.MemoryPersistenceStrategy();
            var memberGM = member.CreateGroupManagement(null, memberPersistence);
            yield return memberGM.Initialize();

            var memberGroupReq = memberGM.GetGroup(group.GroupRef, new GroupReadOptions(includeMembers: true, includePendingRequests: true));
            yield return memberGroupReq;
            IGroup memberGroup = memberGroupReq.Return.Value;

            var joinReq = memberGroup.JoinGroup();
            yield return joinReq;

            var leaderGroupFeed = leaderGM.MyFeed;

            if (leaderGroupFeed.Events.Count() == 0)
            {
                Fail("Event feed is empty");
            }

            // At this point, we join the group and the feed will be empty.
            if(memberGM.MyFeed == null)
            {
                Fail("Feed was null even after joining group");
            }
            // Messages posted before the member joined must not appear in the member's feed.
            if (memberGM.MyFeed.Events.Count != 0)
            {
                Fail("there were events where there shouldn't have been");
            }

            // A second event has now gone to the leader feed.
            yield return leaderGM.MyGroup.SendChatMessage("Test Message 3");

            // Simulate kill app and that the feed should now have event count of 1
            // and not event count 3.
            memberGM = member.CreateGroupManagement(null, memberPersistence);
            // The fresh instance is initialized from the same persistence object, and the refresh
            // that follows must pull in only the one message posted after the join.
            yield return memberGM.Initialize();

            yield return memberGM.ForceRefresh();
            if (memberGM.MyFeed == null)
            {
                Fail("Feed was null even after joining group");
            }

            if (memberGM.MyFeed.Events.Count != 1)
            {
                Fail("there were events where there shouldn't have been");
            }

            // Since it is low priority (when the user is not in the app) we want to make sure
            // Refresh for non persisted GroupManagement also works.
            memberGM = member.CreateGroupManagement(null, null);
            // With null persistence, nothing is carried over, yet the refresh must still produce
            // exactly the one post-join event.
            yield return memberGM.Initialize();
            yield return memberGM.ForceRefresh();
            if (memberGM.MyFeed == null)
            {
                Fail("Feed was null even after joining group");
            }

            if (memberGM.MyFeed.Events.Count != 1)
            {
                Fail("there were events where there shouldn't have been");
            }

        }

        /// <summary>
        /// Runs the accepted-request, rejected-request, chat and just-joined scenarios in order,
        /// each wrapped in a MethodRoutine and yielded so that one finishes before the next starts;
        /// Pass comes after all four.
        /// </summary>
        protected override IEnumerator HandleTest()
        {
            yield return new MethodRoutine(TestMembershipChange(true));
            yield return new MethodRoutine(TestMembershipChange(false));
            yield return new MethodRoutine(TestChat());
            yield return new MethodRoutine(TestJustJoinedGroupFeed());
            Pass();
        }
    }
}
