/*
 * Coroutine test that runs three scenarios in order, each on a freshly reset Beast: device
 * detection, cache wiping on a device change, and session events; it passes only if all three
 * finish. Device changes are simulated with PushInstallId and PopInstallId, in matched pairs
 * within each scenario. After each StartGame the scenarios check PreviousSessionWasOtherDevice.
 * RequestWorkerListener records the last request sent through the Beast worker and decodes its
 * Thrift payload back into a GameSessionEvent. TestSessionEvents compares that event with the
 * pause, unpause and quit notifications.
 */
using System;
using System.Collections;
using System.Linq;
using Dalrovik.Beast;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using Thrift.Transport;


namespace Dalrovik.Tests.BeastTest
{
    class TestGameDeviceSessionBehavior : TestBaseBeastBehavior
    {

        #region Test Client implementation

        public TestGameDeviceSessionBehavior() : base()
        {
            
        }

        protected override System.Collections.IEnumerator HandleTest()
        {
            yield return TestDeviceDetection();
            yield return TestCacheWiping();
            yield return TestSessionEvents();
            Pass();
        }

        #endregion

        #region Test implementation

        /// <summary>
        /// Worker listener that keeps the request passed to WillSendRequest; its other callbacks do
        /// nothing.
        /// </summary>
        public class RequestWorkerListener :  IRequestWorkerListener
		{
			/// <summary>
			/// Only its length is used: for untrusted binary payloads, that many leading bytes are
			/// skipped before decoding.
			/// </summary>
			private const string PayloadKey = "KEY_HERE";

			/// <summary>
			/// Overwritten on every send, so after a flush it holds only the latest request; it is
			/// null until the first send.
			/// </summary>
			public IRequest LastRequest = null;
    
			public void WillBeginServerRequest()
			{ 
			}
			public void WillSendRequest(IRequest request)
			{
				LastRequest = request;
			}
			public void DidFinishRequest(IRequest request, ServiceError error)
			{
				
			}
			public void DidFinishServerRequest()
			{
			}
			public void EncounteredCriticalError(Exception e)
			{
			}

            /// <summary>
            /// Wraps the recorded payload in a memory buffer and picks the Thrift protocol from the
            /// payload format. It reads the message header, then the GameSessionEvent_args struct,
            /// and returns the event inside it. A request must have been recorded first. The beast
            /// argument is not read.
            /// </summary>
            public Dalrovik.Beast.Games.GameSessionEvent GetEvent(Dalrovik.Beast.Beast beast)
            {
                var buffer = new TMemoryBuffer(LastRequest.ServiceRequest.Payload);

                Thrift.Protocol.TProtocol decoder;
                switch (LastRequest.ServiceRequest.PayloadFormat)
                {
                    // Untrusted binary payloads carry a prefix of PayloadKey.Length bytes ahead of
                    // the message; reading it into a throwaway array moves the buffer to the
                    // Thrift data.
                    case PayloadFormat.BINARY_UNTRUSTED:
                        var key = new byte[PayloadKey.Length];
                        buffer.Read(key, 0, PayloadKey.Length);
                        decoder = new Thrift.Protocol.TBinaryProtocol(buffer);
                        break;
                    case PayloadFormat.BINARY:
                        decoder = new Thrift.Protocol.TBinaryProtocol(buffer);
                        break;
                    case PayloadFormat.JSON:
                        decoder = new Thrift.Protocol.TJSONProtocol(buffer);
                        break;
                    default:
                        decoder = null;
                        break;
                }

            // The message header is consumed first so that args.Read starts at the struct fields.
            decoder.ReadMessageBegin();
            var args = new Dalrovik.Beast.Games.GameService.GameSessionEvent_args();
            args.Read(decoder);
            return args.Request.SessionEvent;
            }
			
        }

        /// <summary>
        /// Checks that PreviousSessionWasOtherDevice is set only on the first start after the
        /// install id changes, in both directions, and that DeviceAccount follows the current
        /// device id. The flags expected in order are: new game no, restart no, switch device yes,
        /// restart no, switch back yes, restart no.
        /// </summary>
        protected IEnumerator TestDeviceDetection()
        {

            // get device id
            EnableFakeSocialService = true;
            ResetBeast(); // force beast restart
            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);
            // The device account provider's service id identifies the current device; it is kept
            // to compare against after the install id changes.
            string deviceId0 = Beast.AccountProviders.First(p => p.Type == AccountType.Device).Ref.ServiceId;

            // create new game
            IReturnRoutine<TestGame> gameReq = gamesService.NewGame("association", null);
            yield return gameReq;
            var game = gameReq.Return.Value;
            if (game.PreviousSessionWasOtherDevice)
                Fail("should not have a session detected");
            if (game.DeviceAccount.Ref.ServiceId != deviceId0)
                Fail("should have correct device id");

            // start up game again; should not detect a device change
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (game.PreviousSessionWasOtherDevice)
                Fail("should not have a session detected");
            if (game.DeviceAccount.Ref.ServiceId != deviceId0)
                Fail("should have correct device id");

            // confirm account linkages locally
            yield return game.SyncAccountLinkages();

            // change device
            PushInstallId(string.Empty);
            // Re-read after the push; the device provider's id must now differ from deviceId0,
            // which the next check enforces.
            string deviceId1 = Beast.AccountProviders.First(p => p.Type == AccountType.Device).Ref.ServiceId;
            if (deviceId0 == deviceId1)
                Fail("ids should differ");

            // start game; should detect change
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (!game.PreviousSessionWasOtherDevice)
                Fail("should have a session detected from another device");
            if (game.DeviceAccount.Ref.ServiceId != deviceId1)
                Fail("should have correct device id");

            // start again; should not detect any changes
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (game.PreviousSessionWasOtherDevice)
                Fail("should not have a session detected from another device");


            // change back to original device
            PopInstallId();
            // PopInstallId restores the earlier install id, so the device id must equal deviceId0
            // again before the reverse switch is tested.
            if (Beast.AccountProviders.First(p => p.Type == AccountType.Device).Ref.ServiceId != deviceId0)
                Fail("bad precondition");

            // start game; should detect change
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (!game.PreviousSessionWasOtherDevice)
                Fail("should have a session detected from another device");
            if (game.DeviceAccount.Ref.ServiceId != deviceId0)
                Fail("should have correct device id");

            // start again; should not detect any changes
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (game.PreviousSessionWasOtherDevice)
                Fail("should not have a session detected from another device");
        }


        /// <summary>
        /// Checks that SessionCount rises with each start: 1 after NewGame, then 2 and 3 on later
        /// starts. Pause, unpause and quit must each send a GameSessionEvent request carrying
        /// Backgrounded, Foregrounded and LoggedOut respectively. Server calls must fail with
        /// ClientNotAuthorized both after the quit notification and after an explicit Logout.
        /// </summary>
        protected IEnumerator TestSessionEvents()
        {
            ResetBeast(); // force beast restart
            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);

            // create new game
            IReturnRoutine<TestGame> gameReq = gamesService.NewGame("association", null);
            yield return gameReq;
            var game = gameReq.Return.Value;
            if (game.SessionCount != 1)
                Fail("bad session count {0}", game.SessionCount);
            game.Dispose();

            // mock request listener
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (game.SessionCount != 2)
                Fail("bad session count {0}", game.SessionCount);
            var listener = new RequestWorkerListener();
            // Registered only after the second start, so LastRequest can only be a request sent
            // from this point on.
            Beast.Worker.AddListener(listener);

            Beast.NotifyOnApplicationWillPause();
            // A synchronous flush pushes the queued request through the worker before LastRequest
            // is inspected.
            Beast.FlushSynchronous(2f);
            if(listener.LastRequest == null || listener.LastRequest.ServiceName != "games" || listener.LastRequest.Tag != "GameSessionEvent")
                Fail("request was not a game session event");
            var evt = listener.GetEvent(Beast);
            if(evt != Dalrovik.Beast.Games.GameSessionEvent.Backgrounded)
                Fail("not backgrounded event: {0}", evt);


            // A regular server call made while the session is still active, between two
            // notifications.
            yield return game.AssociateWithAgeCheq("asdfasdf");

            Beast.NotifyOnApplicationUnpause();
            Beast.FlushSynchronous(2f);
            if(listener.LastRequest == null || listener.LastRequest.ServiceName != "games" || listener.LastRequest.Tag != "GameSessionEvent")
                Fail("request was not a game session event");
            evt = listener.GetEvent(Beast);
            if(evt != Dalrovik.Beast.Games.GameSessionEvent.Foregrounded)
                Fail("not foregrounded event: {0}", evt);

            yield return game.AssociateWithAgeCheq("asdfasdf");

            // Quit must report LoggedOut, after which the next server call is expected to be
            // refused.
            Beast.NotifyOnApplicationWillQuit();
            Beast.FlushSynchronous(2f);
            if(listener.LastRequest == null || listener.LastRequest.ServiceName != "games" || listener.LastRequest.Tag != "GameSessionEvent")
                Fail("request was not a game session event");
            evt = listener.GetEvent(Beast);
            if(evt != Dalrovik.Beast.Games.GameSessionEvent.LoggedOut)
                Fail("not logged out event: {0}", evt);

            bool threw = false;
            // ExceptionRoutine catches an UnrecoverableError from the call. Any reason other than
            // ClientNotAuthorized is rethrown, so unexpected errors still fail the test. The
            // expected refusal sets threw.
            yield return new ExceptionRoutine(game.AssociateWithAgeCheq("asdfasdf")).Catch<UnrecoverableError>((e)=>{
                if(e.Reason != ErrorCode.ClientNotAuthorized) {
                    throw e;
                }
                threw = true;
            });
            if(!threw) { Fail("should have thrown after logout"); }

            // Starting again after the logout opens a new session, so SessionCount must reach 3.
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            if (game.SessionCount != 3)
                Fail("bad session count {0}", game.SessionCount);
            

            // An explicit logout must block further calls the same way the quit notification did.
            yield return game.Logout();

            threw = false;
            yield return new ExceptionRoutine(game.AssociateWithAgeCheq("asdfasdf")).Catch<UnrecoverableError>((e)=>{
                if(e.Reason != ErrorCode.ClientNotAuthorized) {
                    throw e;
                }
                threw = true;
            });
            if(!threw) { Fail("should have thrown after explicit logout"); }
            

            // Detached so later code no longer has requests recorded by this listener.
            Beast.Worker.RemoveListener(listener);
        }
        
        /// <summary>
        /// Writes one Stats record to game-scoped file persistence and checks that it survives a
        /// StartGame on the same device. It then checks that a start under a new install id finds
        /// no stored file, meaning CreateReader returns null. Switching back to the original device
        /// must also find the file cleared.
        /// </summary>
        protected IEnumerator TestCacheWiping()
        {
            EnableFakeSocialService = true;
            ResetBeast(); // force beast restart
            var gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);

            // create new game
            IReturnRoutine<TestGame> gameReq = gamesService.NewGame("association", null);
            yield return gameReq;
            var game = gameReq.Return.Value;

            yield return game.SyncAccountLinkages();

            // set file
            var persistence = game.GetGameScopedFilePersistenceFor("foobar");
            var stats = new Stats();
            stats.Average = 2;
            using (var writer = persistence.CreateWriter())
            {
                // Saved as JSON through a write-only stream transport whose input side is null;
                // the using block closes the writer before the file is read back.
                ObjectCache.Save<Stats>(PayloadFormat.JSON, new  System.Collections.Generic.List<Stats> { stats }, new TStreamTransport(null, writer.BaseStream));
            }
            persistence = game.GetGameScopedFilePersistenceFor("foobar");
            System.Collections.Generic.List<Stats> stored;
            using (var reader = persistence.CreateReader())
            {
                // Load reads the list back through a read-only transport; the check expects
                // exactly one entry with Average 2.
                stored = ObjectCache.Load<Stats>(new TStreamTransport(reader.BaseStream, null));
            }
            if(stored.Count != 1 || stored[0].Average != 2)
                Fail("bad data");


            // start game
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;

            // check cache was saved
            persistence = game.GetGameScopedFilePersistenceFor("foobar");
            stored.Clear();
            using (var reader = persistence.CreateReader())
            {
                stored = ObjectCache.Load<Stats>(new TStreamTransport(reader.BaseStream, null));
            }
            if(stored.Count != 1 || stored[0].Average != 2)
                Fail("bad data");




            // change device
            PushInstallId(string.Empty);
            
            // start game
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            persistence = game.GetGameScopedFilePersistenceFor("foobar");
            if (!game.PreviousSessionWasOtherDevice)
                Fail("bad precondition on login");
            // cache should be empty
            stored.Clear();
            // A null reader is how an absent file is detected here; a non-null reader means the
            // device change kept the old file.
            var reader2 = persistence.CreateReader();
            if (reader2 != null)
                Fail("cache should have been cleared");

            // set file
            using (var writer = persistence.CreateWriter())
            {
                // A file is written on the second device so that the switch back has something
                // that would have to be wiped.
                ObjectCache.Save<Stats>(PayloadFormat.JSON, new  System.Collections.Generic.List<Stats> { stats }, new TStreamTransport(null, writer.BaseStream));
            }

            // change back
            PopInstallId();
            // Deletes through the handle obtained on the second device, after the install id is
            // restored and before the next start.
            persistence.Delete();

            // start game
            gameReq = gamesService.StartGame(game.Ref, null);
            yield return gameReq;
            game = gameReq.Return.Value;
            persistence = game.GetGameScopedFilePersistenceFor("foobar");
            // The return to the original device must again be detected as a device change, and the
            // file must be absent afterwards.
            if (!game.PreviousSessionWasOtherDevice)
                Fail("bad precondition on login");
            // cache should be empty
            reader2 = persistence.CreateReader();
            if (reader2 != null)
                Fail("cache should have been cleared");
        }
        #endregion
    }
}
