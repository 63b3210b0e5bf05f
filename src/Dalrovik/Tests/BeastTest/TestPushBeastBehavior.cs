using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime;
using System.Linq;

using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Messaging;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Tests.BeastTest
{
	class TestPushBeastBehavior : TestBaseBeastBehavior
	{
		public TestPushBeastBehavior() : base() { }

		/// <summary>
		/// Checks that push opt-outs are stored in the given persistence store, survive recreating
		/// the subscriber, and are kept per device.
		/// </summary>
		private IEnumerator TestSubscribe()
		{
			TestGameService _gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
			var _gameReq = _gamesService.NewGame("Test Game");
			yield return _gameReq;
			TestGame game = _gameReq.Return.Value;

			MemoryPersistenceStrategy persistence = new MemoryPersistenceStrategy();

			// create fresh push subscriber saving to persistion

			var pushReq = game.CreatePushSubscriber(persistence).Initialize();
			yield return pushReq;

			// A new random category each run, so opt-outs from earlier runs cannot affect the
			// counts.
			string category1 = Guid.NewGuid().ToString();

			using( IPushSubscriber push = pushReq.Return.Value )
			{
				// should be zero unsubscriptions

				if (push.Unsubscriptions.Count != 0)
				{
					Fail(string.Format("should be no unsubscriptions here, but found {0}",push.Unsubscriptions.Count));
				}

				yield return push.Unsubscribe(category1); // now there should be one

				if (push.Unsubscriptions.Count != 1)
				{
					Fail(string.Format("should have been 1 unsubscriptions here, but found {0}",push.Unsubscriptions.Count));
				}
			}

			// we should still have something unsubscribed in memory

			pushReq = game.CreatePushSubscriber(persistence).Initialize();
			yield return pushReq;

			using( IPushSubscriber push = pushReq.Return.Value )
			{

				if (push.Unsubscriptions.Count != 1)
				{
					Fail(string.Format("should have been 1 unsubscriptions here, but found {0}",push.Unsubscriptions.Count));
				}
			}

			// clear that memory and make sure that we load from disk correctly now

			persistence.Delete();

			// we should still have something unsubscribed on disk

			pushReq = game.CreatePushSubscriber(persistence).Initialize();
			yield return pushReq;

			using( IPushSubscriber push = pushReq.Return.Value )
			{

				if (push.Unsubscriptions.Count != 1)
				{
					Fail(string.Format("should have been 1 unsubscriptions here, but found {0}",push.Unsubscriptions.Count));
				}
			}

			// lets test multiple devices at this point.

			// a second device logs in which has a different device id but the the same account links.

			PushInstallId(String.Empty);

			var _gameReq2 = _gamesService.StartGame( game.Ref );
			yield return _gameReq2;
			TestGame game2 = _gameReq2.Return.Value;

			// Device two gets its own store, yet it still starts with one opt-out, so that state
			// comes from the account and not from the local store.
			Dalrovik.Beast.Internal.MemoryPersistenceStrategy persistence2 = new MemoryPersistenceStrategy();

			// now this same client subscribes so that the category is subscribed

			pushReq = game2.CreatePushSubscriber(persistence2).Initialize();
			yield return pushReq;

			using( IPushSubscriber push = pushReq.Return.Value )
			{

				// device 2 device 2 has to keep track of its own unsubscriptions!
				if (push.Unsubscriptions.Count != 1)
				{
					Fail(string.Format("should have been 1 unsubscriptions here, but found {0}",push.Unsubscriptions.Count));
				}

				yield return push.Subscribe(category1);

				if (push.Unsubscriptions.Count != 0)
				{
					Fail(string.Format("should be no unsubscriptions here, but found {0}",push.Unsubscriptions.Count));
				}
			}

			// pop back, change things up again

			PopInstallId();

			_gameReq2 = _gamesService.StartGame( game.Ref );
			yield return _gameReq2;
			game = _gameReq2.Return.Value;

			// second start, now subscribed because we use a shared store.

			pushReq = game.CreatePushSubscriber(persistence).Initialize();
			yield return pushReq;

			using( IPushSubscriber push = pushReq.Return.Value )
			{
				if (push.Unsubscriptions.Count != 0)
				{
					Fail(string.Format("should be no unsubscriptions here, but found {0}",push.Unsubscriptions.Count));
				}
			}
		}

		protected override IEnumerator HandleTest()
		{
			// MethodRoutine wraps the nested iterator so it runs to the end before Pass.
			yield return new MethodRoutine(TestSubscribe());

			Pass();
		}
	}
}
