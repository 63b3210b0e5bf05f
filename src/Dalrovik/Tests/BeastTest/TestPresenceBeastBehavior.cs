/*
 * Tests how friend presence is tracked for a game. SetupFriends creates NumFriendsPlaying games,
 * each publishing its own presence, then builds a friend list from their fake account refs plus
 * one friend who has no game; GetFriends hands that list to the base class. HandleTest creates the
 * game under test and runs three blocks that each plug a TestDelegate into a fresh GamePresences,
 * so test code runs at a chosen point inside a refresh: an ad hoc refresh, a second refresh asked
 * for during the first, and a reload after every friend is dropped, where the former friends'
 * games must still be in the cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Runtime;

using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Messaging;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

using GamePresences = Dalrovik.Beast.Internal.GamePresences;

using UnityEngine;

namespace Dalrovik.Tests.BeastTest
{
	class TestPresenceBeastBehavior : TestBaseBeastBehavior
	{
		/// <summary>
		/// Count of friend games; ComparePresenceState expects exactly this many presences.
		/// </summary>
		int NumFriendsPlaying = 5;

		/// <summary>
		/// Handed to the base class by GetFriends; it stays null until SetupFriends finishes, and
		/// HandleTest later empties it.
		/// </summary>
		List<IFriend> _friends;

		protected override List<IFriend> GetFriends()
		{
			return _friends;
		}	

		/// <summary>
		/// Taken before any friend game exists, so every presence time checked in
		/// ComparePresenceState must come after it.
		/// </summary>
		DateTime start;
		List<TestGame> games;
		List<GameRef> friendGameRefs;
		List<string> friendDisplayNames;
		/// <summary>
		/// The last entry is always the friend with no game, which ComparePresenceState compares
		/// against FriendsNotPlayingYet.
		/// </summary>
		List<IFriend> friends;

		public TestPresenceBeastBehavior() : base() { }

		protected IEnumerator SetupFriends()
		{
			start = DateTime.UtcNow;
			games = new List<TestGame>();
			friendGameRefs = new List<GameRef>();
			friendDisplayNames = new List<string>();

			TestGameService gamesService = Dalrovik.Beast.IGameServiceFactory.CreateGameService<TestGameService>(this.Beast);

			// create a bunch of games, one for each friend

			for (int i=0; i<NumFriendsPlaying; i++) 
			{
				// Spaces out the friend games in time, because ComparePresenceState requires
				// consecutive LastOnline values to be at least 1 ms apart.
				Thread.Sleep(1);

				// Each push is matched by a pop at the end of the iteration, so the test device's
				// ids are back in place once a friend game is set up.
				PushInstallId(string.Empty);
				PushFakeInstallId(string.Empty);

				string displayName = string.Format( "game {0}", i );

				friendDisplayNames.Add(displayName);

				var _gameReq = gamesService.NewGame(displayName);
				yield return _gameReq;

				// The same index i in games, friendGameRefs and friendDisplayNames always refers
				// to the same friend.
				games.Add(_gameReq.Return.Value);
				friendGameRefs.Add(_gameReq.Return.Value.Ref);

				// push friends
		
				yield return _gameReq.Return.Value.SyncAccountLinkages();

				// push presences
		
				var config = GamePresences.DefaultConfig();
				config.RefreshIntervalSeconds = 4;
				config.UpdateIntervalSeconds = 1;

				// Initialize followed by ForceUpdateOfOwnerPresence publishes this friend's
				// presence while its own ids are still pushed.
				IGamePresences _presence = new GamePresences(Beast, _gameReq.Return.Value, null, null);
				yield return _presence.Initialize();
				yield return _presence.ForceUpdateOfOwnerPresence();
				
				PopInstallId();
				PopFakeInstallId();				
			}

			// create friends info for each of these games

			friends = new List<IFriend>();

			foreach (TestGame _game in games)
			{
				// Each friend is identified by its game's first fake account ref, the same ref
				// ComparePresenceState expects as the presence's only link.
				friends.Add(new Friend(_game.DisplayName, _game.Auth.Where(a => a.AccountRef.IsFake()).First().AccountRef));
			}

			// adding a nonexistent friend that is not in any games, to make sure that we correctly
			// link across.

			friends.Add(new Friend("friend not playing", new AccountRef( "fake", Guid.NewGuid().ToString() ) ));

			// forces friends to be fetched

			_friends = friends;
		}

		/// <summary>
		/// Pushes the game's own device and fake service ids so StartGame resumes that friend's
		/// game rather than the test device's. It then publishes a presence with the given cached
		/// state, disposes it and pops both ids.
		/// </summary>
		IEnumerator UpdateFriendPresence(TestGame game, string state)
		{
			PushInstallId(game.Auth.Where(a => a.AccountRef.IsDevice()).First().AccountRef.ServiceId);
			PushFakeInstallId(game.Auth.Where(a => a.AccountRef.IsFake()).First().AccountRef.ServiceId);

			TestGameService _gc = IGameServiceFactory.CreateGameService<TestGameService>( Beast );

			// respawn this game

			var g0Req = _gc.StartGame(game.Ref);
			yield return g0Req;

			TestGame game0 = g0Req.Return.Value;
			// The override becomes the cached state carried by the published presence.
			game0.cachedStateOverride = state;

			IGamePresences _presence = game0.CreatePresence();
			yield return _presence.Initialize();

			yield return _presence.ForceUpdateOfOwnerPresence();
			_presence.Dispose();

			PopInstallId();
			PopFakeInstallId();
		}

		/// <summary>
		/// Checks a presences object against games by index. It requires exactly NumFriendsPlaying
		/// presences and, unless told to ignore them, exactly one friend not playing, matching the
		/// last entry of friends.
		/// </summary>
		protected void ComparePresenceState(IGamePresences presences, bool ignoreFriendsNotPlaying)
		{
			if (presences.FriendPresencesByLastOnline.Count != NumFriendsPlaying)
			{
				Fail(string.Format("should have {0} presences, have {1}",NumFriendsPlaying,presences.FriendPresencesByLastOnline.Count));
			}
			if (!ignoreFriendsNotPlaying)
			{
				if (presences.FriendsNotPlayingYet.Count != 1)
				{
					Fail(string.Format("should have 1 friend not playing, not {0}",presences.FriendsNotPlayingYet.Count));
				}
				if (!presences.FriendsNotPlayingYet[0].Ref.Equals(friends[friends.Count-1].Ref))
				{
					Fail("friend not playing refs don't match");
				}
			}
			
			var _presences = presences.FriendPresencesByLastOnline;
			// The loop below compares element i with games[i], the i-th game created, so after
			// this step the list is expected oldest first.
			_presences.Reverse();
			
			DateTime lastTime = start;
			for (int i=0; i<NumFriendsPlaying; i++)
			{
				IGamePresence presence = _presences[i];
				
				if (games[i].Ref.Key != presence.GameRef.Key)
				{
					Fail(string.Format("presence {0} key does not match game key",i));
				}
				
				if (games[i].DisplayName != presence.DisplayName)
				{
					Fail(string.Format("presence {0} display name does not match game display name",i));
				}

				// Example: if start is at .000 and presence 0 shows .002, that passes; if presence
				// 1 also shows .002, the gap is under 1 ms and the check fails.
				if ((presence.LastOnline-lastTime)<TimeSpan.FromMilliseconds(1)) // compensate for clock resolution
				{
					Fail("presence last online is older than the last time");
				}

				lastTime = presence.LastOnline;

				if (!presence.Online)
				{
					Fail("presence should be online");
				}

				if ((presence.LastUpdated-start)<TimeSpan.FromMilliseconds(1)) // compensate for clock resolution
				{
					Fail("bad last updated time");
				}

				if (presence.Links.Count != 1)
				{
					Fail("not enough links");
				}

				// find a link that matches

				var game = games.First( g => g.Ref.Key == presence.GameRef.Key );
				if (game == null)
				{
					Fail("missing game to match presence");
				}

				if (!game.Auth.Where( a => a.AccountRef.IsFake()).First().AccountRef.Equals( presence.Links[0] ))
				{
					Fail("bad link ref");
				}

				if (!presence.CachedState.ContainsKey("name"))
				{
					Fail("missing cached presence state");
				}

				// The cached name is read as a string; the log below prints both runtime types to
				// help explain a mismatch.
				if ((string)presence.CachedState["name"] != game.DisplayName) 
				{
					UnityEngine.Debug.LogFormat("obtained: {2} \"{0}\", expected: {3} \"{1}\"", presence.CachedState["name"], game.DisplayName, presence.CachedState["name"].GetType().ToString(), game.DisplayName.GetType().ToString());					
					Fail("presence cached state does not match");
				}
			}
		}

		/// <summary>
		/// Each Will hook returns the routine from its assigned delegate, or null when none is set,
		/// so a test sets only the hooks it needs.
		/// </summary>
		public class TestDelegate : GamePresences.TestDelegate
		{
			public delegate IRoutine Delegate();
			public Delegate OnWillQueryPresenceLinks;
			public Delegate OnWillUpdateFromGetPresences;
			public Delegate OnWillBeginRefresh;
			public Delegate OnWillBeginAdHocRefresh;

			public IRoutine WillBeginRefresh() { return OnWillBeginRefresh!=null?OnWillBeginRefresh():null; }
			public IRoutine WillBeginAdHocRefresh() { return OnWillBeginAdHocRefresh!=null?OnWillBeginAdHocRefresh():null; }
			public IRoutine WillQueryPresenceLinks() { return OnWillQueryPresenceLinks!=null?OnWillQueryPresenceLinks():null; }
			public IRoutine WillUpdateFromGetPresences() { return OnWillUpdateFromGetPresences!=null?OnWillUpdateFromGetPresences():null; }
		}

		protected override IEnumerator HandleTest()
		{
			// game0 is the device being tested

			TestGameService _gc = IGameServiceFactory.CreateGameService<TestGameService>( Beast );

			var g0Req = _gc.NewGame("Test Game");
			yield return g0Req;

			TestGame game0 = g0Req.Return.Value;

			// setup fake friends
	
			yield return SetupFriends();

			if (true)
			{
				// this part of the test confirms that a presence update is not disregarded but is
				// instead queued up if already refreshing

				TestPresenceBeastBehavior.TestDelegate myDelegate = new TestPresenceBeastBehavior.TestDelegate();

				using (GamePresences myPresences = new GamePresences(Beast, game0) { _TestDelegate = myDelegate })
				{
					bool adHocDelegateUsed = false;
					// Runs when the ad hoc refresh starts. The presence list must still be empty,
					// and the GetPresences routine for every friend game is handed back to
					// GamePresences.
					myDelegate.OnWillBeginAdHocRefresh = delegate // when adhoc refresh occurs
					{
						adHocDelegateUsed = true;

						// check that there are no friends
						if (myPresences.FriendPresencesByLastOnline.Count != 0)
						{
							Fail("Needs to be zero for race condition test to work");
						}

						return myPresences.GetPresences(friendGameRefs);
					};

					// The flag shows whether the ad hoc path was actually taken during this call.
					yield return myPresences.AdHocRefreshIfNeeded();

					// is this flagged?
					if (!adHocDelegateUsed) 
					{
						Fail("should have had this event used");
					}
				}
			}

			if (true)
			{
				TestPresenceBeastBehavior.TestDelegate myDelegate = new TestPresenceBeastBehavior.TestDelegate();

				using (GamePresences myPresences = new GamePresences(Beast, game0) { _TestDelegate = myDelegate })
				{
					bool fetchUpdateDelegateUsed = false;
					// Asks for ForceRefresh while Initialize is already refreshing; the block
					// checks that the hook ran.
					myDelegate.OnWillBeginRefresh = delegate // while still refreshing, we tell it to refresh again
					{
						fetchUpdateDelegateUsed = true;
						return myPresences.ForceRefresh();
					};

					yield return myPresences.Initialize();

					// is this flagged?
					if (!fetchUpdateDelegateUsed) 
					{
						Fail("should have had this event used");
					}
				}
			}

			if (true)
			{
				// spawn a few games
				for (int i=1; i<3; i++)
				{
					// With i = 1 and 2 this republishes games[4] and games[3], the two newest
					// friend games, each with an empty cached state.
					yield return UpdateFriendPresence(games[games.Count-i], "");
				}

				// clean up friends, their games should stay in the presence cache

				foreach (var a in _friends)
				{
					// Drops one friend per pass, leaving _friends empty. The foreach keeps walking
					// the original list, since _friends gets a new list each time instead of being
					// changed in place.
					_friends = _friends.Where(f => f != a).ToList();
				}

				// create a second long running presences to observe the changes:
				
				TestPresenceBeastBehavior.TestDelegate myDelegate = new TestPresenceBeastBehavior.TestDelegate();

				using (GamePresences presences = new GamePresences(Beast, game0) { _TestDelegate = myDelegate })
				{
					bool presenceDirectDelegateUsed = false;
					myDelegate.OnWillUpdateFromGetPresences = delegate
					{
						presenceDirectDelegateUsed = true;

						// The two games republished above are expected to be the only presences
						// present at this point.
						if (presences.FriendPresencesByLastOnline.Count != 2)
						{
							Fail("After cache load should have 1 friend with two games, have {0}", presences.FriendPresencesByLastOnline.Count);
						}

						foreach (GameRef gameRef in friendGameRefs)
						{
							// Every friend game, including the three not republished, must still
							// be found directly.
							IGamePresence presence = presences.GetPresenceDirect(gameRef);
							if (presence == null)
							{
								Fail("should have old friend game in cache even after friendship is terminated");
							}
						}

						// Returning null adds no routine for GamePresences to run.
						return null;
					};

					bool queryLinksDelegateUsed = false;
					myDelegate.OnWillQueryPresenceLinks = delegate
					{
						queryLinksDelegateUsed = true;
						return null;
					};

					yield return presences.Initialize();

					// is this flagged?
					if (!(presenceDirectDelegateUsed && queryLinksDelegateUsed)) 
					{
						Fail("should have had this event used");
					}
				}
			}

			Pass();
		}
	}
}
