/*
 * Exercises how a game's linked accounts and age cheq pin are kept in step with the Beast's
 * enabled account providers. HandleTest runs the account checks and then the age cheq checks, all
 * on one shared Beast. The account checks create a game through a TestGameService and remember its
 * Ref. They then push and pop fake install ids to change which providers are enabled, and check
 * after each StartGame or SyncAccountLinkages that LinkedAccounts, Accounts and Auth all hold
 * exactly the enabled provider refs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Tests.BeastTest
{
    class TestGameAssociationBeastBehavior : TestBaseBeastBehavior
    {
        public TestGameAssociationBeastBehavior() { }

        /// <summary>
        /// Only HandleAccountAssociations calls ResetBeast, so the age cheq routine runs on the
        /// Beast and install id state that the first routine leaves behind.
        /// </summary>
        protected override IEnumerator HandleTest()
        {
            yield return HandleAccountAssociations();
            yield return HandleAgeCheqAssociation();
            Pass();
        }

        protected IEnumerator HandleAccountAssociations()
        {
            // These flags are set before ResetBeast, and the rebuilt Beast is then required to
            // expose exactly two account providers.
            EnableFakeSocialService = true;
            EnableDebugLog = true;
            ResetBeast();

            if (Beast.AccountProviders.Count != 2)
                Fail("should have two enabled account providers");
            
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);

            IReturnRoutine<TestGame> gameReq = gamesService.NewGame("association");
            yield return gameReq;

            var game = gameReq.Return.Value;

            // The Ref is kept so that StartGame can reload the same game later; game itself is
            // reassigned from each StartGame result.
            var gameRef = game.Ref;

            yield return game.GetPresence().Initialize();

            // A new game must hold a single Device account, and that account's Ref must be its
            // only linked entry.
            if (game.Accounts.Count != 1 ||
                game.Accounts[0].Type != AccountType.Device ||
                game.LinkedAccounts.Count != 1 ||
                !game.LinkedAccounts[0].Equals( game.Accounts[0].Ref ))
            {
                Fail( "Invalid account link count after new game" );
            }

            var startReq = gamesService.StartGame(gameRef);
            yield return startReq;
            game = startReq.Return.Value;

            if (game.Accounts.Count != 1 ||
                game.Accounts[0].Type != AccountType.Device ||
                game.LinkedAccounts.Count != 1 ||
                !game.LinkedAccounts[0].Equals( game.Accounts[0].Ref ))
            {
                Fail( "Invalid account link count after new game" );
            }

            yield return game.SyncAccountLinkages();

            // The matching Count plus an Intersect count of 2 means both expected refs appear in
            // each list. For example, a list of two entries that repeats one ref gives an
            // intersection of 1 and fails.
            var expectedRefs = Beast.AccountProviders.Where(p=>!p.Disabled).Select(p=>p.Ref).ToList();

            if (game.LinkedAccounts.Count != expectedRefs.Count ||
                game.LinkedAccounts.Intersect(expectedRefs).ToList().Count != 2 ||
                game.Accounts.Count != expectedRefs.Count ||
                game.Accounts.Select(a=>a.Ref).Intersect(expectedRefs).ToList().Count != 2 ||
                game.Auth.Count != expectedRefs.Count ||
                game.Auth.Select(a=>a.AccountRef).Intersect(expectedRefs).ToList().Count != 2)
            {
                Fail( "Invalid links after synchronize account" );
            }

            // After another fake install id is pushed, the old and new enabled sets must share
            // exactly one ref. The next sync must therefore replace the earlier fake link rather
            // than add a third.
            PushFakeInstallId( string.Empty );
            var expectedRefs2 = Beast.AccountProviders.Where(p=>!p.Disabled).Select(p=>p.Ref).ToList();

            if (expectedRefs.Intersect(expectedRefs2).ToList().Count != 1)
                Fail( "precondition for sync failed" );

            yield return game.SyncAccountLinkages();

            if (game.LinkedAccounts.Count != expectedRefs2.Count ||
                game.LinkedAccounts.Intersect(expectedRefs2).ToList().Count != 2 ||
                game.Accounts.Count != expectedRefs2.Count ||
                game.Accounts.Select(a=>a.Ref).Intersect(expectedRefs2).ToList().Count != 2 ||
                game.Auth.Count != expectedRefs2.Count ||
                game.Auth.Select(a=>a.AccountRef).Intersect(expectedRefs2).ToList().Count != 2)
            {
                Fail( "Invalid links after synchronize account - replace" );
            }

            // The check below again requires exactly one ref to change. Here StartGame alone, with
            // no explicit sync, must bring the links up to date.
            PushInstallId( string.Empty );
            var expectedRefs3 = Beast.AccountProviders.Where(p=>!p.Disabled).Select(p=>p.Ref).ToList();

            if (expectedRefs3.Intersect(expectedRefs2).ToList().Count != 1)
                Fail( "precondition for sync failed - 2" );

            startReq = gamesService.StartGame(gameRef);
            yield return startReq;
            game = startReq.Return.Value;

            if (game.LinkedAccounts.Count != expectedRefs3.Count ||
                game.LinkedAccounts.Intersect(expectedRefs3).ToList().Count != 2 ||
                game.Accounts.Count != expectedRefs3.Count ||
                game.Accounts.Select(a=>a.Ref).Intersect(expectedRefs3).ToList().Count != 2 ||
                game.Auth.Count != expectedRefs3.Count ||
                game.Auth.Select(a=>a.AccountRef).Intersect(expectedRefs3).ToList().Count != 2)
            {
                Fail( "Invalid links after synchronize account - start game, implicit link new device" );
            }

            // After these two pops, only one enabled provider is allowed, and it must be the
            // Device one. The next sync must then shrink every list to that single ref.
            PopFakeInstallId();
            PopFakeInstallId();

            var expectedRefs4 = Beast.AccountProviders.Where(p=>!p.Disabled).Select(p=>p.Ref).ToList();

            if (expectedRefs4.Count != 1 ||
                expectedRefs4[0].Type() != AccountType.Device)
            {
                Fail( "precondition for sync failed - 3" );
            }

            yield return game.SyncAccountLinkages();

            if (game.LinkedAccounts.Count != expectedRefs4.Count ||
                game.LinkedAccounts.Intersect(expectedRefs4).ToList().Count != 1 ||
                game.Accounts.Count != expectedRefs4.Count ||
                game.Accounts.Select(a=>a.Ref).Intersect(expectedRefs4).ToList().Count != 1 ||
                game.Auth.Count != expectedRefs4.Count ||
                game.Auth.Select(a=>a.AccountRef).Intersect(expectedRefs4).ToList().Count != 1)
            {
                Fail( "Invalid links after synchronize account - didn't remove fake account" );
            }

            PushFakeInstallId( string.Empty );

            // The first sync is started, and the test waits until the Beast reaches pre-send. A
            // second fake install id is then pushed and a second sync is started while the first
            // is in flight.
            var requests = new List<object>();
            requests.Add( game.SyncAccountLinkages() );
            yield return Beast.WaitForPreSend();

            PushFakeInstallId( string.Empty );
            requests.Add( game.SyncAccountLinkages() );
            var expectedRefs5 = Beast.AccountProviders.Where(p=>!p.Disabled).Select(p=>p.Ref).ToList();

            if (expectedRefs5.Count != 2)
                Fail( "precondition for sync failed - 4" );

            // Both queued syncs are awaited together. The links must then match expectedRefs5, the
            // provider set taken after the second push.
            yield return new SplitRoutine(requests);

            if (game.LinkedAccounts.Count != expectedRefs5.Count ||
                game.LinkedAccounts.Intersect(expectedRefs5).ToList().Count != 2 ||
                game.Accounts.Count != expectedRefs5.Count ||
                game.Accounts.Select(a=>a.Ref).Intersect(expectedRefs5).ToList().Count != 2 ||
                game.Auth.Count != expectedRefs5.Count ||
                game.Auth.Select(a=>a.AccountRef).Intersect(expectedRefs5).ToList().Count != 2)
            {
                Fail( "Invalid links after synchronize account - didn't set correct fake account" );
            }
        }

        protected IEnumerator HandleAgeCheqAssociation()
        {
            TestGameService gamesService = IGameServiceFactory.CreateGameService<TestGameService>(Beast);

            IReturnRoutine<TestGame> gameReq = gamesService.NewGame("association");
            yield return gameReq;

            var game = gameReq.Return.Value;

            // A fresh game must start with no pin.
            if (game.AgeCheqPin != null)
                Fail( "Shouldn't have an age cheq set yet" );

            yield return game.AssociateWithAgeCheq("asdf");

            if (game.AgeCheqPin == null ||
                game.AgeCheqPin != "asdf")
            {
                Fail( "have wrong age cheq pin" );
            }

            // Reloading through StartGame checks that the pin also comes back on the game that
            // StartGame returns.
            gameReq = gamesService.StartGame(game.Ref);
            yield return gameReq;

            if (gameReq.Return.Value.AgeCheqPin == null ||
                gameReq.Return.Value.AgeCheqPin != "asdf")
            {
                Fail( "starting game is missing agecheq data" );
            }
        }
    }
}
