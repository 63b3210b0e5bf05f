/*
 * Integration tests that exercise the gift center as coroutines. Each test creates two fresh
 * games, fetches each game's gift center and sends ten "glitter" gifts with the same metadata from
 * sender to recipient. It then checks the sent and pending lists, per-partner history counts,
 * claim state, and the state seen by gift centers rebuilt after disposal. Every asynchronous step
 * is yielded so the runner finishes it before its Return.Value is read. HandleTest runs the three
 * tests in order and calls Pass last.
 */
using Dalrovik.Beast;
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Dalrovik.Tests.BeastTest
{
	class TestGiftingBeastBehavior : TestBaseBeastBehavior
	{
		/// <summary>
		/// Seeded from the current tick count, cast to int; only newRandomString draws from it.
		/// </summary>
		private static System.Random random = new System.Random((int) DateTime.Now.Ticks);

		/// <summary>
		/// Wraps the iterator in a MethodRoutine so callers can yield it and then read
		/// Return.Value.
		/// </summary>
		private IReturnRoutine<AuthenticatedUser> newRandomGame() {
			return new MethodRoutine<AuthenticatedUser>(doNewRandomGame());
		}
		private string newRandomString(int size) {
			StringBuilder builder = new StringBuilder();
			char ch;
			for (int i = 0; i < size; i++) {
				// 26 * NextDouble() lies in [0, 26), so after adding 65 and flooring the code is
				// 65 to 90, an uppercase A to Z; for example, 0.5 gives 78, which is 'N'.
				ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
				builder.Append(ch);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Result of doNewRandomGame; the tests read only Game from it.
		/// </summary>
		private class AuthenticatedUser {
			public List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth {get; set; }
			public string AuthToken {get; set; }
			public TestGame Game { get; set; }
		}

		/// <summary>
		/// The NewGame request must be yielded before Return.Value is read; the final
		/// Return&lt;AuthenticatedUser&gt; yield becomes the wrapping MethodRoutine's return value.
		/// </summary>
		private IEnumerator doNewRandomGame() {
			// Create a new authenticated user
			var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
			// A name of 32 random uppercase letters, so repeated calls are unlikely to collide on
			// one game.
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
		/// Ten pending gifts are each tied to a new action, which must mark them claimed before
		/// ApplyActions runs. After the actions are applied, the sender's refreshed sent list must
		/// show every gift claimed with a non-default Claimed time.
		/// </summary>
		protected IEnumerator TestGiftCenterClaim() {
			var metadata = new Dictionary<string, string>();
			metadata.Add("amount", "5#");
			metadata.Add("color", "all of the colors");

			var senderReq = newRandomGame();
			var recipientReq = newRandomGame();
			// SplitRoutine runs both game creations, and yielding it waits for both before either
			// Return.Value is read.
			yield return new SplitRoutine(senderReq, recipientReq);

			var senderGame = senderReq.Return.Value.Game;
			var recipientGame = recipientReq.Return.Value.Game;
			
			// Initialize the GCs
			var _senderGc = senderGame.GetGiftCenter();
			// GetGiftCenter returns a routine whose value is only available after it has been
			// yielded.
			yield return _senderGc;
			var senderGc = _senderGc.Return.Value;

			var _recipientGc = recipientGame.GetGiftCenter();
			yield return _recipientGc;
			var recipientGc = _recipientGc.Return.Value;

			// Send some gifts
			var numGifts = 10;
			var giftsToSend = new List<object>();
			for (int i = 0; i < numGifts; i++)  {
				giftsToSend.Add(senderGc.SendGift(recipientGame.Ref, "glitter", metadata));
			}
			// Flush goes into the same list, so the batch holding the queued sends is pushed
			// together with them.
			giftsToSend.Add(Beast.Flush()); 
			yield return new SplitRoutine(giftsToSend);

			// Yielding null lets one more runner step pass before the recipient refreshes.
			yield return null;

			// ForceRefresh is only reachable through the internal GameGiftCenter type, hence the
			// cast; the recipient sees the gifts only after this refresh.
			yield return (recipientGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();
			
			if (recipientGc.PendingGifts.Count != numGifts)
				Fail("TestGiftCenterClaim: Incorrect state for pending messages");

			// Claim!
			var pending = recipientGc.PendingGifts;
			var actions = new List<Dalrovik.Beast.Action>();
			foreach (var gift in pending) {
				var action = makeAction();
				// The check below expects association alone to set the claimed state, before the
				// actions reach the server.
				gift.AssociateGiftClaimWithAction(action);
				
				if (!gift.IsClaimed())
					Fail("Associating an action with a gift claims it!");
				actions.Add(action);	
			}

			var apply = recipientGame.ApplyActions(actions);
			yield return apply;
			
			// Blocks the current thread for 2000 ms after the actions are applied, before the
			// sender refreshes.
			System.Threading.Thread.Sleep(2000); // give the claim a chance to post to the server
			
			// Re up the sender GC, to test folding the message claim
			yield return (senderGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();
			// Every sent gift must report claimed and carry a Claimed value other than
			// default(DateTime).
			for (int i = 0; i < senderGc.SentGifts.Count; i++) {
				var gift = senderGc.SentGifts[i];
				if (!gift.IsClaimed())
					Fail("TestGiftCenterClaim: Invalid claimed state for claimed gift");
				var compare = new DateTime();
				if (compare.Equals(gift.Claimed))
					Fail("TestGiftCenterClaim: Invalid claimed DateTime for claimed gift");
			}
			// Both gift centers are disposed so the next test starts with its own instances.
			senderGc.Dispose();
			recipientGc.Dispose();
		}
		/// <summary>
		/// Checks that new gift centers start empty and that the sender and recipient each see ten
		/// matching gifts after a refresh. Both are then disposed and rebuilt with the default
		/// persistence strategy and no refresh, and the same lists must come back.
		/// </summary>
		protected IEnumerator TestGiftCenterBasicSend() {
			var metadata = new Dictionary<string, string>();
			metadata.Add("amount", "5#");
			metadata.Add("color", "all of the colors");

			var senderReq = newRandomGame();
			var recipientReq = newRandomGame();
			yield return new SplitRoutine(senderReq, recipientReq);

			var senderGame = senderReq.Return.Value.Game;
			var recipientGame = recipientReq.Return.Value.Game;
			
			// Initialize the GCs
			var _senderGc = senderGame.GetGiftCenter();
			yield return _senderGc;
			var senderGc = _senderGc.Return.Value;
			

			var _recipientGc = recipientGame.GetGiftCenter();
			yield return _recipientGc;
			var recipientGc = _recipientGc.Return.Value;

			if (senderGc.SentGifts.Count != 0 || recipientGc.SentGifts.Count != 0)
				Fail("TestGiftCenterBasicSend: Incorrect sent state for newly intialized instances");
			if (senderGc.PendingGifts.Count != 0 || recipientGc.PendingGifts.Count != 0)
				Fail("TestGiftCenterBasicSend: Incorrect pending state for newly intialized instances");

			// Send some gifts
			var numGifts = 10;
			var giftsToSend = new List<object>();
			for (int i = 0; i < numGifts; i++)  {
				giftsToSend.Add(senderGc.SendGift(recipientGame.Ref, "glitter", metadata));
			}
			giftsToSend.Add(Beast.Flush()); // NB: the gifts aren't guaranteed to have been sent until we also flush the batch!
			yield return new SplitRoutine(giftsToSend);

			yield return (senderGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();

			if (senderGc.SentGifts.Count != numGifts)
				Fail(string.Format("TestGiftCenterBasicSend: Incorrect sent state folding message send, {0}, {1}",
					senderGc.SentGifts.Count, numGifts));

			
			foreach (var gift in senderGc.SentGifts) {
				// A gift matches when it has a Ref, type "glitter", and metadata equal to the sent
				// dictionary under compareDict.
				if (gift.Ref == null || gift.Type != "glitter" || !compareDict(gift.Metadata, metadata))
					Fail("TestGiftCenterBasicSend: invalid gift info for sent");
			}

			yield return null;

			yield return (recipientGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();
			
			// The pending list is compared only after the recipient's forced refresh above.
			if (recipientGc.PendingGifts.Count != numGifts)
				Fail("TestGiftCenterBasicSend: Incorrect sent state for pending messages");

			// Check state
			foreach (var gift in recipientGc.PendingGifts) {
				if (gift.Ref == null || gift.Type != "glitter" || !compareDict(gift.Metadata, metadata))
					Fail("TestGiftCenterBasicSend: invalid gift info for pending");
			}

			// Reset and reload the GCs, to check caching
			senderGc.Dispose();
			recipientGc.Dispose();

			var config = new Dalrovik.Beast.Internal.GameGiftCenter.Config();
			// 999-second intervals keep periodic refreshes from running during the checks that
			// follow.
			config.RefreshIntervalSeconds = 999; // don't want to refresh in this test
			config.RefreshIntervalFocusedSeconds = 999;
			// Only Initialize runs here, with no ForceRefresh, so the counts checked next must
			// come from the persistence strategy.
			senderGc = senderGame.CreateGiftCenter(config, senderGame.CreateDefaultGiftCenterPersistenceStrategy());
			yield return (senderGc as Dalrovik.Beast.Internal.GameGiftCenter).Initialize();
			
			recipientGc = recipientGame.CreateGiftCenter(config, recipientGame.CreateDefaultGiftCenterPersistenceStrategy());
			yield return (recipientGc as Dalrovik.Beast.Internal.GameGiftCenter).Initialize();

			if (senderGc.SentGifts.Count != numGifts)
				Fail("TestGiftCenterBasicSend: Incorrect sent state loaded from cache");
			foreach (var gift in senderGc.SentGifts) {
				if (gift.Ref == null || gift.Type != "glitter" || !compareDict(gift.Metadata, metadata))
					Fail("TestGiftCenterBasicSend: invalid gift info for sent (2)");
			}

			if (recipientGc.PendingGifts.Count != numGifts)
				Fail("TestGiftCenterBasicSend: Incorrect state for pending (2)");
			foreach (var gift in recipientGc.PendingGifts) {
				if (gift.Ref == null || gift.Type != "glitter" || !compareDict(gift.Metadata, metadata))
					Fail("invalid gift info");
			}
			senderGc.Dispose();
			recipientGc.Dispose();
		}

		/// <summary>
		/// Counts per-partner "glitter" history on both sides, including the no-argument overload.
		/// It then rebuilds both gift centers without a persistence strategy, forcing a refresh,
		/// and the counts must match again.
		/// </summary>
		protected IEnumerator TestGiftCenterHistory() {
			var metadata = new Dictionary<string, string>();
			metadata.Add("amount", "5#");
			metadata.Add("color", "all of the colors");

			var senderReq = newRandomGame();
			var recipientReq = newRandomGame();
			yield return new SplitRoutine(senderReq, recipientReq);

			var senderGame = senderReq.Return.Value.Game;
			var recipientGame = recipientReq.Return.Value.Game;
			
			// Initialize the GCs
			var _senderGc = senderGame.GetGiftCenter();
			yield return _senderGc;
			var senderGc = _senderGc.Return.Value;
			yield return (senderGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();

			var _recipientGc = recipientGame.GetGiftCenter();
			yield return _recipientGc;
			var recipientGc = _recipientGc.Return.Value;
			yield return (recipientGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();

			// Send some gifts
			var numGifts = 10;
			var giftsToSend = new List<object>();
			for (int i = 0; i < numGifts; i++)  {
				giftsToSend.Add(senderGc.SendGift(recipientGame.Ref, "glitter", metadata));
			}
			giftsToSend.Add(Beast.Flush()); // NB: the gifts aren't guaranteed to have been sent until we also flush the batch!
			yield return new SplitRoutine(giftsToSend);


			// Read straight after the flushed sends, with no refresh, so the sender's own history
			// must already count all ten.
			var senderHistory = senderGc.GetHistory(recipientGame.Ref);
			if (senderHistory.ToAssociation("glitter") != numGifts) {
				Fail("TestGiftCenterHistory: Incorrect history after send 1");
			}
		
			// The recipient's FromAssociation count is checked only after a refresh pulls in the
			// gifts.
			yield return (recipientGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();
			var recipientHistory = recipientGc.GetHistory(senderGame.Ref);
			if (recipientHistory.FromAssociation("glitter") != numGifts) {
				Fail("TestGiftCenterHistory: Incorrect history after send 2");
			}
			// Check associations for another player without any history
			var otherFriendReq = newRandomGame();
			yield return otherFriendReq;
			var otherHistory = recipientGc.GetHistory(otherFriendReq.Return.Value.Game.Ref);

			// The no-argument overload is indexed by game Ref here; it must be non-empty and hold
			// ten "glitter" gifts from the sender.
			var allHistory = recipientGc.GetHistory();
			if (allHistory.Count == 0)
				Fail("TestGiftCenterHistory: No history found");
			if (allHistory[senderGame.Ref].FromAssociation("glitter") != 10)
				Fail(string.Format("TestGiftCenterHistory: history had the wrong number of items {0}", allHistory[senderGame.Ref].FromAssociation("glitter")));

			// Test re-loading the history
			senderGc.Dispose();
			recipientGc.Dispose();

			var config = new Dalrovik.Beast.Internal.GameGiftCenter.Config();
			config.RefreshIntervalSeconds = 999; // don't want to refresh in this test
			config.RefreshIntervalFocusedSeconds = 999;
			// Unlike the basic-send test, no persistence strategy is passed and ForceRefresh
			// follows Initialize, so history is rebuilt from the refresh.
			senderGc = senderGame.CreateGiftCenter(config);
			yield return (senderGc as Dalrovik.Beast.Internal.GameGiftCenter).Initialize();
			yield return (senderGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();

			recipientGc = recipientGame.CreateGiftCenter(config);
			yield return (recipientGc as Dalrovik.Beast.Internal.GameGiftCenter).Initialize();
			yield return (recipientGc as Dalrovik.Beast.Internal.GameGiftCenter).ForceRefresh();

			senderHistory = senderGc.GetHistory(recipientGame.Ref);
			if (senderHistory.ToAssociation("glitter") != numGifts) {
				Fail("TestGiftCenterHistory: Incorrect history after send 3");
			}
		
			recipientHistory = recipientGc.GetHistory(senderGame.Ref);
			if (recipientHistory.FromAssociation("glitter") != numGifts) {
				Fail("TestGiftCenterHistory: Incorrect history after send 4");
			}
			senderGc.Dispose();
			recipientGc.Dispose();
		}

		/// <summary>
		/// Each test is wrapped in a MethodRoutine so it runs to completion before the next starts;
		/// Pass is reached only after all three.
		/// </summary>
		protected override IEnumerator HandleTest() {
			yield return new MethodRoutine(TestGiftCenterBasicSend());
			yield return new MethodRoutine(TestGiftCenterHistory());
			yield return new MethodRoutine(TestGiftCenterClaim());
			Pass();
		}
		/// <summary>
		/// Builds a "testaction" on "object0" by walking cases 0 to 6 in order. Case 4 adds two
		/// appends, so every action carries eight changes: a map set on foo.bar, a multi-state set,
		/// a safe remove, a remove, two appends to baz.bing, a pop front and a pop back.
		/// </summary>
		private Dalrovik.Beast.Action makeAction() {
			// The format argument is always 0, so the target is always "object0".
			var targetObject = string.Format("object{0}", 0);
			var action = new Dalrovik.Beast.Action("testaction", targetObject);
			for (int i = 0; i < 7; ++i) {
				switch (i) {
					case 0: {
						var values = new Dictionary<string, string>();
						values.Add("baz", "boo");
						values.Add("porque", "no mas");
						action.Changes.Add(new Dalrovik.Beast.SetStateChange("foo.bar", values));
					}
						break;
					case 1:
						action.Changes.Add(new Dalrovik.Beast.SetMultiStateChange("baz", "bar", 10, "bing", new List<int>() { 10, 20 }));
						break;
					case 2:
						action.Changes.Add(new Dalrovik.Beast.RemoveSafeStateChange("baz.bar"));
						break;
					case 3:
						action.Changes.Add(new Dalrovik.Beast.RemoveStateChange("baz.bar"));
						break;
					case 4:
						action.Changes.Add(new Dalrovik.Beast.AppendStateChange("baz.bing", 30));
						action.Changes.Add(new Dalrovik.Beast.AppendStateChange("baz.bing", 40));
						break;
					case 5:
						action.Changes.Add(new Dalrovik.Beast.PopFrontStateChange("baz.bing"));
						break;
					case 6:
						action.Changes.Add(new Dalrovik.Beast.PopBackStateChange("baz.bing"));
						break;
				}
			}
			return action;
		}
		
		/// <summary>
		/// Returns true when the counts match and every key of d1 is in d2 with an equal value;
		/// equal counts plus that check mean the key sets are the same. For example,
		/// {"amount":"5#"} against {"amount":"5"} fails on the value. A null argument throws on
		/// Count.
		/// </summary>
		private static bool compareDict(Dictionary<string, string> d1, Dictionary<string, string> d2) {
			if (d1.Count != d2.Count)
				return false;
			foreach (var kvp in d1) {
				if (!d2.ContainsKey(kvp.Key))
					return false;
				if (d2[kvp.Key] != kvp.Value)
					return false;
			
			}
			return true;
		}
	}
}
