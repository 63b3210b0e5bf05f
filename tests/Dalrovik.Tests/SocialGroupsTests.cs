/*
 * Exercises the social-groups feature end to end, with every game talking to the harness's
 * in-process server, whose SocialGroupsHandler holds the stored groups. Each test makes games
 * through NewGame, fetches each game's group manager, runs every asynchronous call to completion
 * with h.Run, and then asserts on both the client objects and the server's store. A change made by
 * one game shows in another game's manager or feed only after that side calls SetFocused(true), so
 * the refresh calls are part of what is tested. GroupOfThree builds the shared starting group, and
 * StartOn restarts an existing game on a chosen install for the paging and cache tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeastServer;
using Dalrovik.Beast;
using Dalrovik.Beast.SocialGroups;
using Xunit;
using Game = Dalrovik.Beast.Internal.GameImpl<Dalrovik.Beast.Internal.PTreeGameObjectImpl>;
using GameRef = Dalrovik.Beast.Games.GameRef;
using GroupReadOptions = Dalrovik.Beast.GroupReadOptions;

namespace Dalrovik.Tests
{
    public class SocialGroupsTests
    {
        /// <summary>
        /// A game made on its own install (its own behaviour) against the harness's server.
        /// </summary>
        private static Game NewGame(BeastHarness h, string name)
        {
            // The install id is "install-" plus the name, so each game gets its own device; the
            // cache test later restarts A on "install-A" to reuse that device's stored data.
            TestBeastBehavior b = h.Start<TestBeastBehavior>(o => o.InstallId = "install-" + name);
            // The name is also what the other tests later read back as a display name, for example
            // "A".
            return h.Run(b.Beast.CreateDefaultGameService().NewGame<Game, Game>(name, null));
        }

        private static IGroupManagement Groups(BeastHarness h, Game game)
        {
            // Runs GetGroupManagement to completion and returns the game's own view of its group,
            // membership and feed.
            return h.Run(game.GetGroupManagement());
        }

        private static SocialGroupsHandler.StoredGroup Stored(BeastHarness h, IGroup group)
        {
            // Reads the group straight from the server handler's store by its ref, so a test can
            // check what was kept on the server rather than what a client shows.
            return h.Server.Get<SocialGroupsHandler>().Find(group.GroupRef);
        }

        [Fact]
        public void CreateGroupMakesTheCreatorItsLeaderAndOthersFindIt()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "A"), b = NewGame(h, "B");
                IGroupManagement aGroups = Groups(h, a), bGroups = Groups(h, b);
                // A fresh game has no group before it creates one.
                Assert.Null(aGroups.MyGroup);

                IGroup created = h.Run(aGroups.CreateGroup("Knights", "We ride at dawn"));
                // Creating updates A's manager in place, without a refresh, to the very object
                // that was returned.
                Assert.Same(aGroups.MyGroup, created);
                Assert.Equal("Knights", created.Name);
                Assert.Equal("We ride at dawn", created.Description);
                Assert.Equal(GroupMembershipAccessibility.Open, created.Accessibility);
                Assert.Equal(a.Ref, aGroups.MyMembership.GameRef);
                Assert.Equal(created.GroupRef, aGroups.MyMembership.GroupRef);
                Assert.Equal(GroupMemberRole.Leader, aGroups.MyMembership.Role);
                Assert.Equal(new[] { a.Ref }, created.Members.Select(m => m.GameRef));

                // Setting includePresences fills each member's GamePresence, so B can read A's
                // display name.
                IGroup found = h.Run(bGroups.GetGroup(created.GroupRef, new GroupReadOptions(includePresences: true)));
                Assert.Equal("Knights", found.Name);
                Assert.Equal("A", found.Members.Single().GamePresence.DisplayName);
                // With info and members switched off, the same group comes back without a name and
                // with no members.
                IGroup bare = h.Run(bGroups.GetGroup(created.GroupRef, new GroupReadOptions(includeInfo: false, includeMembers: false)));
                Assert.Null(bare.Name);
                Assert.Empty(bare.Members);

                // Only refs that belong to a group appear as keys, so asking for B and A returns
                // just A.
                Dictionary<GameRef, IGroup> byRef = h.Run(bGroups.GetGroupsForRefs(new List<GameRef> { b.Ref, a.Ref }, new GroupReadOptions()));
                Assert.Equal(new[] { a.Ref }, byRef.Keys);
                Assert.Equal(created.GroupRef, byRef[a.Ref].GroupRef);
                // Looking up A's group does not make it B's group.
                Assert.Null(bGroups.MyGroup);
            }
        }

        [Fact]
        public void FindGroupFindsAGroupAnotherPlayerCreated()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "A");
                IGroup created = h.Run(Groups(h, a).CreateGroup("Knights", "We ride at dawn"));
                NewGame(h, "B");
                // The search is sent through B's behaviour, the second one the harness started,
                // using the immediate service rather than the manager.
                var search = new FindGroupRequest(3) { RandomSearch = new RandomSearch(5) };
                FindGroupResponse found = h.Run(h.Behaviours[1].Beast.GetImmediateService<Dalrovik.Beast.SocialGroupsService>().FindGroup(search));
                Assert.Equal(new[] { created.GroupRef }, found.Groups.Select(g => g.Ref));
                Assert.Equal("Knights", found.Groups.Single().DisplayName);
            }
        }

        [Fact]
        public void JoinLeaveRequestInviteAndRefuseChangeTheMembersAndTheRefusalShowsInTheFeed()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "A"), b = NewGame(h, "B"), c = NewGame(h, "C");
                IGroupManagement aGroups = Groups(h, a), bGroups = Groups(h, b), cGroups = Groups(h, c);
                IGroup mine = h.Run(aGroups.CreateGroup("Knights", "open"));

                // B joins the open group and leaves it.
                IGroup seen = h.Run(bGroups.GetGroup(mine.GroupRef, new GroupReadOptions()));
                IGroupMember joined = h.Run(seen.JoinGroup());
                // Joining an open group needs no approval, and the returned membership is the one
                // B's manager now holds.
                Assert.Same(bGroups.MyMembership, joined);
                Assert.Equal(GroupMemberRole.Member, joined.Role);
                Assert.Equal(new[] { a.Ref, b.Ref }, bGroups.MyGroup.Members.Select(m => m.GameRef));
                // Leaving clears both MyGroup and MyMembership at once, with no refresh.
                h.Run(bGroups.MyGroup.LeaveGroup());
                Assert.Null(bGroups.MyGroup);
                Assert.Null(bGroups.MyMembership);

                // C asks to join the group, now taking requests, and A accepts.
                h.Run(mine.SetGroupAccessibility(GroupMembershipAccessibility.AcceptingJoinRequests));
                // The inner Run fetches the group as C sees it, and the outer Run sends C's
                // request.
                h.Run(h.Run(cGroups.GetGroup(mine.GroupRef, new GroupReadOptions())).RequestMembership());
                // A must refresh to see a request that was made from another game.
                h.Run(aGroups.SetFocused(true));
                Assert.Equal(c.Ref, mine.PendingRequests.Single().Requestor);
                h.Run(mine.RespondToMembershipRequest(c.Ref, true));
                Assert.Empty(mine.PendingRequests);
                // C sees that it was accepted only after its own refresh.
                h.Run(cGroups.SetFocused(true));
                Assert.Equal(mine.GroupRef, cGroups.MyGroup.GroupRef);

                // A invites B and B accepts.
                h.Run(mine.InviteToJoin(b.Ref));
                Assert.Equal(b.Ref, mine.PendingInvites.Single().Invited);
                // B answers from its own copy of the group; B's membership changes at once, but A
                // sees the invite gone only after its refresh.
                h.Run(h.Run(bGroups.GetGroup(mine.GroupRef, new GroupReadOptions())).RespondToMembershipInvite(true));
                Assert.Equal(GroupMemberRole.Member, bGroups.MyMembership.Role);
                h.Run(aGroups.SetFocused(true));
                Assert.Empty(mine.PendingInvites);
                // Members stay in the order they were admitted, so C, accepted earlier, comes
                // before B, who rejoined by invite.
                Assert.Equal(new[] { a.Ref, c.Ref, b.Ref }, mine.Members.Select(m => m.GameRef));

                // A refuses a request of a fourth game; the refusal is in A's feed.
                Game d = NewGame(h, "D");
                // The group still takes requests, so D can ask to join.
                h.Run(h.Run(Groups(h, d).GetGroup(mine.GroupRef, new GroupReadOptions())).RequestMembership());
                h.Run(mine.RespondToMembershipRequest(d.Ref, false));
                Assert.Empty(mine.PendingRequests);
                h.Run(aGroups.MyFeed.SetFocused(true));
                // A refusal is recorded with the refusing leader as Member and the refused game as
                // Requestor.
                var refusal = (IMemebershipRejection)aGroups.MyFeed.Events.Last();
                Assert.Equal("A", refusal.Member.DisplayName);
                Assert.Equal("D", refusal.Requestor.DisplayName);

                // Players of one group share one group object; D has none.
                Dictionary<GameRef, IGroup> byRef = h.Run(aGroups.GetGroupsForRefs(new List<GameRef> { a.Ref, b.Ref, c.Ref, d.Ref }, new GroupReadOptions()));
                Assert.Equal(new[] { a.Ref, b.Ref, c.Ref }, byRef.Keys);
                Assert.Single(byRef.Values.Distinct());
            }
        }

        /// <summary>
        /// Games A, B and C, and their managers, A's group (A its leader, B and C members) seen by
        /// A as it is now.
        /// </summary>
        private static IGroupManagement[] GroupOfThree(BeastHarness h, out Game[] games)
        {
            games = new[] { NewGame(h, "A"), NewGame(h, "B"), NewGame(h, "C") };
            IGroupManagement[] managers = games.Select(g => Groups(h, g)).ToArray();
            // A creates the group, then B and C join in that order, so Members read A, B, C.
            IGroup mine = h.Run(managers[0].CreateGroup("Knights", "open"));
            h.Run(h.Run(managers[1].GetGroup(mine.GroupRef, new GroupReadOptions())).JoinGroup());
            h.Run(h.Run(managers[2].GetGroup(mine.GroupRef, new GroupReadOptions())).JoinGroup());
            // A refreshes last, so the group object callers get from A already lists all three.
            h.Run(managers[0].SetFocused(true));
            return managers;
        }

        [Fact]
        public void PromoteDemoteKickAndTheGroupSettingsChangeTheGroupAndShowInTheFeed()
        {
            using (var h = new BeastHarness())
            {
                Game[] games;
                IGroupManagement[] managers = GroupOfThree(h, out games);
                IGroupManagement aGroups = managers[0], bGroups = managers[1];
                IGroup mine = aGroups.MyGroup;
                GameRef b = games[1].Ref, c = games[2].Ref;
                // Reads a member's role from A's own group object, which A's actions update
                // without a refresh.
                Func<GameRef, GroupMemberRole> role = g => mine.Members.Single(m => m.GameRef.Equals(g)).Role;

                h.Run(mine.PromoteMember(b, GroupMemberRole.Officer));
                Assert.Equal(GroupMemberRole.Officer, role(b));
                h.Run(mine.DemoteMember(b, GroupMemberRole.Member));
                Assert.Equal(GroupMemberRole.Member, role(b));
                h.Run(mine.KickMember(c));
                // Kicking removes C and keeps the order of the remaining members.
                Assert.Equal(new[] { games[0].Ref, b }, mine.Members.Select(m => m.GameRef));
                // The kicked player's manager drops the group and its feed.
                h.Run(managers[2].SetFocused(true));
                Assert.Null(managers[2].MyGroup);
                Assert.Null(managers[2].MyFeed);

                h.Run(mine.SetGroupAccessibility(GroupMembershipAccessibility.InviteOnly));
                h.Run(mine.SetGroupDescription("closed now"));
                Assert.Equal(GroupMembershipAccessibility.InviteOnly, mine.Accessibility);
                Assert.Equal("closed now", mine.Description);
                // B sees the new description only after its refresh.
                h.Run(bGroups.SetFocused(true));
                Assert.Equal("closed now", bGroups.MyGroup.Description);

                h.Run(aGroups.MyFeed.SetFocused(true));
                // The kick is still the newest event after both settings changes, which shows that
                // changing the accessibility or the description adds nothing to the feed.
                List<IGroupEvent> events = aGroups.MyFeed.Events.ToList();
                var promoted = (IMemberRoleChange)events[events.Count - 3];
                var demoted = (IMemberRoleChange)events[events.Count - 2];
                var kicked = (IMemberJoinLeave)events[events.Count - 1];
                // The promotion moves B from Member to Officer and names A as the promoter.
                Assert.Equal(new object[] { "B", GroupMemberRole.Member, GroupMemberRole.Officer, "A" },
                    new object[] { promoted.Member.DisplayName, promoted.OldRole, promoted.NewRole, promoted.Promoter.DisplayName });
                Assert.Equal(new object[] { GroupMemberRole.Officer, GroupMemberRole.Member }, new object[] { demoted.OldRole, demoted.NewRole });
                // A kick is a join-or-leave event with Joined false, and it names A as the one who
                // made the change.
                Assert.Equal(new object[] { "C", false, "A" }, new object[] { kicked.Member.DisplayName, kicked.Joined, kicked.Changer.DisplayName });
            }
        }

        [Fact]
        public void WhatTheStoreCannotDoReachesTheGameAsAGroupExceptionAndChangesNothing()
        {
            using (var h = new BeastHarness())
            {
                Game[] games;
                IGroupManagement[] managers = GroupOfThree(h, out games);
                IGroup mine = managers[0].MyGroup;
                Game d = NewGame(h, "D");
                IGroupManagement dGroups = Groups(h, d);

                // B is already a member of A's group, so it cannot create one of its own.
                Assert.Throws<AlreadyInGroupException>(() => h.Run(managers[1].CreateGroup("Other", "")));
                h.Run(mine.SetGroupAccessibility(GroupMembershipAccessibility.AcceptingJoinRequests));
                IGroup seen = h.Run(dGroups.GetGroup(mine.GroupRef, new GroupReadOptions()));
                // Once the group only takes requests, a direct join is refused as closed.
                Assert.Throws<GroupMembershipClosedException>(() => h.Run(seen.JoinGroup()));
                // D never asked to join, so A has no request from D to answer.
                Assert.Throws<InvalidPendingMembershipRequestException>(() => h.Run(mine.RespondToMembershipRequest(d.Ref, true)));
                // After the three failures, nothing has changed: D has no group, the store has one
                // group, and that group has three members.
                Assert.Null(dGroups.MyGroup);
                Assert.Equal(1, h.Server.Get<SocialGroupsHandler>().Groups.Count);
                Assert.Equal(3, Stored(h, mine).Group.Members.Count);

                // An error that is not the service's own is passed on as it came.
                var unknown = Assert.Throws<UnrecoverableError>(() => h.Run(dGroups.GetGroup(new SocialGroupRef("no-such-group"), new GroupReadOptions())));
                // An unknown group ref ends as an UnrecoverableError with ResourceDoesNotExist,
                // not as a group exception.
                Assert.Equal(ErrorCode.ResourceDoesNotExist, unknown.Reason);
            }
        }

        [Fact]
        public void ChatReachesTheOtherMembersFeedAndModerationMarksItDeleted()
        {
            using (var h = new BeastHarness())
            {
                Game[] games;
                IGroupManagement[] managers = GroupOfThree(h, out games);
                IGroupManagement aGroups = managers[0], bGroups = managers[1];

                // B sends the message, and A reads it after refreshing its feed.
                h.Run(bGroups.MyGroup.SendChatMessage("hello all"));
                h.Run(aGroups.MyFeed.SetFocused(true));
                var chat = (IGroupChatMessage)aGroups.MyFeed.Events.Last();
                Assert.Equal("hello all", chat.Message);
                Assert.Equal("B", chat.Member.DisplayName);
                Assert.False(chat.Deleted);
                // Asking for events after the chat's Id minus one returns exactly the chat, and
                // CurrentId equals that chat's Id, so the chat is the newest event.
                Assert.Equal(new IGroupEvent[] { chat }, aGroups.MyFeed.EventsSinceId(chat.Id - 1));
                Assert.Equal(chat.Id, aGroups.MyFeed.CurrentId);

                // Moderation marks the same message object as deleted and records A as the deleter
                // once A's feed refreshes.
                h.Run(aGroups.MyGroup.ModerateChatMessage(chat));
                h.Run(aGroups.MyFeed.SetFocused(true));
                Assert.True(chat.Deleted);
                Assert.Equal("A", chat.Deleter.DisplayName);
                h.Run(bGroups.MyFeed.SetFocused(true));
                var seenByB = (IGroupChatMessage)bGroups.MyFeed.Events.Single(e => e.Id == chat.Id);
                // B's own copy of the message is also marked deleted after B refreshes.
                Assert.True(seenByB.Deleted);
            }
        }

        [Fact]
        public void HelpRequestIsAcknowledgedByAHelperAndEndedByItsSender()
        {
            using (var h = new BeastHarness())
            {
                Game[] games;
                IGroupManagement[] managers = GroupOfThree(h, out games);
                IGroupManagement aGroups = managers[0], bGroups = managers[1];
                // A fixed UTC time lets the expiry be compared exactly after it travels through
                // the server.
                var expires = new DateTime(2031, 5, 6, 7, 8, 9, DateTimeKind.Utc);

                h.Run(bGroups.MyGroup.RequestHelp(new Dictionary<string, string> { { "need", "wood" } }, expires));
                h.Run(aGroups.MyFeed.SetFocused(true));
                var help = (IHelpRequest)aGroups.MyFeed.Events.Last();
                Assert.Equal("B", help.Member.DisplayName);
                Assert.Equal("wood", help.Metadata["need"]);
                Assert.Equal(expires, help.Expires);
                Assert.True(help.Active);

                h.Run(aGroups.MyGroup.Acknowledge(help));
                h.Run(aGroups.MyFeed.SetFocused(true));
                // Acknowledging adds A to the helpers of the request object A already holds.
                Assert.Equal(new[] { "A" }, help.Helpers.Select(p => p.DisplayName));

                h.Run(bGroups.MyFeed.SetFocused(true));
                var own = (IHelpRequest)bGroups.MyFeed.Events.Single(e => e.Id == help.Id);
                Assert.Equal(new[] { "A" }, own.Helpers.Select(p => p.DisplayName));
                // Only the sender ends the request; each side then sees it as inactive after its
                // own refresh.
                h.Run(bGroups.MyGroup.EndHelpRequest(own));
                h.Run(bGroups.MyFeed.SetFocused(true));
                Assert.False(own.Active);
                h.Run(aGroups.MyFeed.SetFocused(true));
                Assert.False(help.Active);
            }
        }

        private static Game StartOn(BeastHarness h, string installId, Game game)
        {
            // A new behaviour on the given install starts the existing game by its ref rather than
            // creating a new one; a new install id acts as a new device, and A's original id
            // reuses A's stored data.
            TestBeastBehavior b = h.Start<TestBeastBehavior>(o => o.InstallId = installId);
            return h.Run(b.Beast.CreateDefaultGameService().StartGame<Game, Game>(game.Ref, null));
        }

        private static string[] Texts(IGroupFeed feed)
        {
            // Chat messages are shown by their text and any other event by its type name, so a
            // join shows as "MemberJoinLeave".
            return feed.Events.Select(e => e is IGroupChatMessage ? ((IGroupChatMessage)e).Message : e.GetType().Name).ToArray();
        }

        [Fact]
        public void OnANewDeviceTheFeedStartsWithTheNewestPageAndPagesBackThenRefreshesFromTheNewest()
        {
            using (var h = new BeastHarness())
            {
                // With two events to a page, the seven events (two joins and five messages) are
                // split across several pages.
                h.Server.Get<SocialGroupsHandler>().PageSize = 2;
                Game a = NewGame(h, "A"), b = NewGame(h, "B");
                IGroup mine = h.Run(Groups(h, a).CreateGroup("Knights", "open"));
                IGroupManagement bGroups = Groups(h, b);
                h.Run(h.Run(bGroups.GetGroup(mine.GroupRef, new GroupReadOptions())).JoinGroup());
                foreach (string text in new[] { "m1", "m2", "m3", "m4" }) h.Run(bGroups.MyGroup.SendChatMessage(text));

                // The "A-phone" install has nothing stored, so the feed starts with only the
                // newest page, m3 and m4.
                IGroupFeed feed = Groups(h, StartOn(h, "A-phone", a)).MyFeed;
                Assert.Equal(new[] { "m3", "m4" }, Texts(feed));
                h.Run(feed.RequestOldEvents());
                Assert.Equal(new[] { "m1", "m2", "m3", "m4" }, Texts(feed));
                // The oldest page holds A's own join, which the feed leaves out.
                h.Run(feed.RequestOldEvents());
                Assert.Equal(new[] { "MemberJoinLeave", "m1", "m2", "m3", "m4" }, Texts(feed));

                h.Run(bGroups.MyGroup.SendChatMessage("m5"));
                // A refresh fetches from the newest event, which adds m5 to the end; that makes
                // seven events, so CurrentId is 7.
                h.Run(feed.SetFocused(true));
                Assert.Equal(new[] { "MemberJoinLeave", "m1", "m2", "m3", "m4", "m5" }, Texts(feed));
                Assert.Equal(7, feed.CurrentId);
            }
        }

        [Fact]
        public void TheGroupAndItsFeedReadBackFromTheCacheInANewSession()
        {
            using (var h = new BeastHarness())
            {
                Game a = NewGame(h, "A"), b = NewGame(h, "B");
                IGroupManagement aGroups = Groups(h, a);
                IGroup mine = h.Run(aGroups.CreateGroup("Knights", "open"));
                IGroupManagement bGroups = Groups(h, b);
                h.Run(h.Run(bGroups.GetGroup(mine.GroupRef, new GroupReadOptions())).JoinGroup());
                h.Run(bGroups.MyGroup.SendChatMessage("before the break"));
                h.Run(aGroups.MyFeed.SetFocused(true));
                Assert.Equal(new[] { "MemberJoinLeave", "before the break" }, Texts(aGroups.MyFeed));
                // This ends A's first session on its install before the new session starts.
                h.Behaviours[0].OnApplicationQuit();

                // A new session on the same device: the server now answers one event at a time, so
                // the whole feed can only come from the cache.
                h.Server.Get<SocialGroupsHandler>().PageSize = 1;
                // The same install id that NewGame gave A lets this session read what the first
                // session stored.
                Game again = StartOn(h, "install-A", a);
                // The manager is built with the default persistence strategy, and Read loads the
                // stored group at once, without running anything on the harness.
                var cached = again.CreateGroupManagement(persistence: again.CreateDefaultGroupManagementPersistenceStrategy());
                cached.Read();
                Assert.Equal("Knights", cached.MyGroup.Name);
                Assert.Equal(GroupMemberRole.Leader, cached.MyMembership.Role);

                IGroupManagement reopened = Groups(h, again);
                Assert.Equal(new[] { "MemberJoinLeave", "before the break" }, Texts(reopened.MyFeed));
                // A manager fetched from the server in the new session still matches the cached
                // group and shows both cached events.
                Assert.Equal(mine.GroupRef, reopened.MyGroup.GroupRef);
            }
        }
    }
}
