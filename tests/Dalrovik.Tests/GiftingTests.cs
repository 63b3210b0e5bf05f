/*
 * Runs the gift center of two games on two devices through the harness. TwoGames makes game A on
 * one behaviour and game B on a second behaviour with another install id, and Center gets each
 * game's gift center and focuses it, which runs a refresh. Gifts go out through Send, which
 * flushes the sender's request queue before waiting on the send, and are claimed by tying the
 * claim to an action the recipient's game applies. A center's lists change only on a refresh, so
 * tests focus it again to see the other side's changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using Xunit;
using Action = Dalrovik.Beast.Action;
using Gifting = Dalrovik.Beast.Gifting;
using Game = Dalrovik.Beast.Internal.GameImpl<Dalrovik.Beast.Internal.PTreeGameObjectImpl>;

namespace Dalrovik.Tests
{
    public class GiftingTests
    {
        private static Game NewGame(BeastHarness h, TestBeastBehavior b, string name)
        {
            // h.Run returns the new game once the creation routine is done.
            return h.Run(b.Beast.CreateDefaultGameService().NewGame<Game, Game>(name, null));
        }

        /// <summary>
        /// Games A and B, on two devices.
        /// </summary>
        private static Game[] TwoGames(BeastHarness h)
        {
            // The second behaviour gets its own install id, so the two games are made under
            // different device accounts.
            return new[] { NewGame(h, h.Start(), "A"), NewGame(h, h.Start<TestBeastBehavior>(o => o.InstallId = "b-install"), "B") };
        }

        /// <summary>
        /// The game's gift center, shown (focused) once its first refresh is in.
        /// </summary>
        private static IGameGiftCenter Center(BeastHarness h, Game game)
        {
            // Focusing is run to completion, so the center's lists hold the server's state when
            // Center returns.
            IGameGiftCenter center = h.Run(game.GetGiftCenter());
            h.Run(center.SetFocused(true));
            return center;
        }

        /// <summary>
        /// Sends a gift and flushes the request queue, as a game does that wants it sent now.
        /// </summary>
        private static void Send(BeastHarness h, Game from, IGameGiftCenter center, Game to, string type, Dictionary<string, string> metadata = null)
        {
            // The send routine is taken first, the sender's queue is flushed, and only then is the
            // send awaited, so the request is out before the wait starts.
            IRoutine send = center.SendGift(to.Ref, type, metadata);
            h.Run(from.Beast.Flush());
            h.Run(send);
        }

        private static Action ClaimAction(IGameGift gift)
        {
            // Associating the gift with the action marks the gift claimed on this client at once;
            // the server learns of the claim only when the action is applied.
            var action = new Action("claim", "inventory", new AppendStateChange("gifts", gift.Type));
            gift.AssociateGiftClaimWithAction(action);
            return action;
        }

        [Fact]
        public void SendGiftListsItInTheSentGiftsAndAfterARefreshInTheRecipientsPendingGifts()
        {
            using (var h = new BeastHarness())
            {
                Game[] games = TwoGames(h);
                IGameGiftCenter a = Center(h, games[0]);
                IGameGiftCenter b = Center(h, games[1]);
                // Sent must fall between one second before sending and now.
                DateTime before = DateTime.UtcNow.AddSeconds(-1);

                Send(h, games[0], a, games[1], "life", new Dictionary<string, string> { { "note", "for you" } });
                IGameGift sent = a.SentGifts.Single();
                Assert.Equal("life", sent.Type);
                Assert.Equal(games[0].Ref, sent.Sender);
                Assert.Equal(games[1].Ref, sent.Recipient);
                Assert.InRange(sent.Sent, before, DateTime.UtcNow);
                Assert.False(sent.IsClaimed());
                // A gift is never pending for its sender.
                Assert.Empty(a.PendingGifts);

                // B's center was focused before the send, so it needs another refresh to list the
                // gift.
                h.Run(b.SetFocused(true));
                IGameGift pending = b.PendingGifts.Single();
                Assert.Equal(sent.Ref, pending.Ref);
                Assert.Equal(games[0].Ref, pending.Sender);
                Assert.Equal("for you", pending.Metadata["note"]);
                Assert.Empty(b.SentGifts);
            }
        }

        [Fact]
        public void AppliedClaimActionsClaimTheGiftAtOnceAndTheSenderSeesTheClaimTimeAfterARefresh()
        {
            using (var h = new BeastHarness())
            {
                Game[] games = TwoGames(h);
                IGameGiftCenter a = Center(h, games[0]);
                IGameGiftCenter b = Center(h, games[1]);
                Send(h, games[0], a, games[1], "life");
                Send(h, games[0], a, games[1], "coin");
                h.Run(b.SetFocused(true));
                DateTime before = DateTime.UtcNow.AddSeconds(-1);

                List<IGameGift> pending = b.PendingGifts;
                List<Action> actions = pending.Select(ClaimAction).ToList();
                Assert.Equal(2, pending.Count);
                // The claim shows locally before any action is applied: each gift is claimed with
                // a Claimed time inside the window.
                Assert.All(pending, g => Assert.True(g.IsClaimed()));
                Assert.All(pending, g => Assert.InRange(g.Claimed, before, DateTime.UtcNow));
                // Applying the actions carries the claims to the server; A sees them only after
                // its own refresh.
                h.Run(games[1].ApplyActions(actions, true));

                h.Run(a.SetFocused(true));
                Assert.Equal(2, a.SentGifts.Count);
                Assert.All(a.SentGifts, g => Assert.True(g.IsClaimed()));
                Assert.All(a.SentGifts, g => Assert.InRange(g.Claimed, before, DateTime.UtcNow));
                // Claimed gifts are no longer pending.
                h.Run(b.SetFocused(true));
                Assert.Empty(b.PendingGifts);
            }
        }

        [Fact]
        public void GetHistoryCountsByTypeWhatPassedBetweenTheTwoGames()
        {
            using (var h = new BeastHarness())
            {
                Game[] games = TwoGames(h);
                IGameGiftCenter a = Center(h, games[0]);
                IGameGiftCenter b = Center(h, games[1]);
                Send(h, games[0], a, games[1], "life");
                // Two lives and a coin go from A to B and one life from B to A, so the counts
                // below tell both direction and type apart.
                Send(h, games[0], a, games[1], "life");
                Send(h, games[0], a, games[1], "coin");
                Send(h, games[1], b, games[0], "life");
                h.Run(a.SetFocused(true));

                // In B's history with A, FromAssociation counts what A sent and ToAssociation what
                // B sent to A; a type never sent counts zero.
                IGameGiftHistory fromA = b.GetHistory(games[0].Ref);
                Assert.Equal(games[0].Ref, fromA.Association);
                Assert.Equal(2, fromA.FromAssociation("life"));
                Assert.Equal(1, fromA.FromAssociation("coin"));
                Assert.Equal(1, fromA.ToAssociation("life"));
                Assert.Equal(0, fromA.ToAssociation("coin"));

                // Without an argument GetHistory gives one entry per associated game; A has dealt
                // only with B.
                KeyValuePair<Dalrovik.Beast.Games.GameRef, IGameGiftHistory> all = a.GetHistory().Single();
                Assert.Equal(games[1].Ref, all.Key);
                IGameGiftHistory withB = all.Value;
                Assert.Equal(2, withB.ToAssociation("life"));
                Assert.Equal(1, withB.ToAssociation("coin"));
                Assert.Equal(1, withB.FromAssociation("life"));
            }
        }

        [Fact]
        public void TheGiftCenterCacheReadsBackInANewSession()
        {
            using (var h = new BeastHarness())
            {
                Game[] games = TwoGames(h);
                IGameGiftCenter a = Center(h, games[0]);
                Send(h, games[0], a, games[1], "life", new Dictionary<string, string> { { "note", "for you" } });
                IGameGift sent = a.SentGifts.Single();
                // Quitting ends the first behaviour's session, so what follows can only come from
                // what it cached.
                h.Behaviours[0].OnApplicationQuit();

                TestBeastBehavior again = h.Start();
                // The new behaviour has no InstallId set, so it is the same install as the first
                // and opens game A by its ref.
                Game game = h.Run(again.Beast.CreateDefaultGameService().StartGame<Game, Game>(games[0].Ref, null));
                IGameGiftCenter cached = h.Run(game.GetGiftCenter());
                // Read before its first refresh has had an answer.
                IGameGift read = cached.SentGifts.Single();
                Assert.Equal(sent.Ref, read.Ref);
                Assert.Equal(games[1].Ref, read.Recipient);
                Assert.Equal("for you", read.Metadata["note"]);
                Assert.Equal(sent.Sent, read.Sent);
                // The history also comes from the cache: one life sent to B.
                Assert.Equal(1, cached.GetHistory(games[1].Ref).ToAssociation("life"));

                // The refresh sends the cached sequence id; the server has nothing newer, so no
                // update comes and the list stays.
                int updates = 0;
                // Update is raised when a refresh brings a change; counting it shows the refresh
                // below brought none.
                cached.Update += () => updates++;
                h.Run(cached.SetFocused(true));
                Assert.Equal(0, updates);
                Assert.Equal(sent.Ref, cached.SentGifts.Single().Ref);
            }
        }

        [Fact]
        public void AClaimNotYetAppliedSurvivesARefreshAndAnActionWithoutItsFutureClaimsNothing()
        {
            using (var h = new BeastHarness())
            {
                Game[] games = TwoGames(h);
                IGameGiftCenter a = Center(h, games[0]);
                IGameGiftCenter b = Center(h, games[1]);
                Send(h, games[0], a, games[1], "life");
                h.Run(b.SetFocused(true));
                IGameGift gift = b.PendingGifts.Single();

                Action claim = ClaimAction(gift);
                // The claim time is kept to show that a refresh does not reset a claim not yet
                // applied.
                DateTime claimed = gift.Claimed;
                // An action without the claim is applied, so the server still holds the gift
                // unclaimed.
                h.Run(games[1].ApplyActions(new List<Action> { new Action("other", "inventory", new SetStateChange("lives", 1)) }, true));
                // A's next gift makes B's refresh bring the first again, still unclaimed on the server.
                Send(h, games[0], a, games[1], "coin");
                // Neither of A's gifts is claimed, since the applied action carried no claim.
                Assert.All(a.SentGifts, g => Assert.False(g.IsClaimed()));
                h.Run(b.SetFocused(true));
                Assert.Equal(2, b.PendingGifts.Count);
                // The refreshed list keeps the same gift object B claimed, so its local claim and
                // Claimed time survive the refresh.
                Assert.Contains(gift, b.PendingGifts);
                Assert.True(gift.IsClaimed());
                Assert.Equal(claimed, gift.Claimed);

                // Applying the claim action now claims it on the server, leaving only the coin
                // pending after the next refresh.
                h.Run(games[1].ApplyActions(new List<Action> { claim }, true));
                h.Run(b.SetFocused(true));
                Assert.Equal("coin", b.PendingGifts.Single().Type);
            }
        }

        [Fact]
        public void TheServiceCallsForSentPendingAndHistoryAnswerFromTheSameGifts()
        {
            using (var h = new BeastHarness())
            {
                Game[] games = TwoGames(h);
                Send(h, games[0], Center(h, games[0]), games[1], "life");
                // The GiftingService is called directly, without the gift centers, to read the
                // server's answers.
                var service = games[0].Beast.GetImmediateService<GiftingService>();

                Gifting.Gift sent = h.Run(service.GetSentGifts(new Gifting.GetSentGiftsRequest(games[0].Ref))).Gifts.Single();
                Gifting.Gift pending = h.Run(service.GetPendingGifts(new Gifting.GetPendingGiftsRequest(games[1].Ref))).Gifts.Single();
                Assert.Equal(sent.Ref, pending.Ref);
                // A's own pending list is empty: a gift is pending only for its recipient.
                Assert.Empty(h.Run(service.GetPendingGifts(new Gifting.GetPendingGiftsRequest(games[0].Ref))).Gifts);
                // B's history has a single entry, A, whose AssociationSent counts by type what A
                // sent: one life.
                Gifting.GiftHistory history = h.Run(service.GetGiftHistory(new Gifting.GetGiftHistoryRequest(games[1].Ref))).History.Single();
                Assert.Equal(games[0].Ref, history.Association);
                Assert.Equal(1, history.AssociationSent["life"]);
            }
        }
    }
}
