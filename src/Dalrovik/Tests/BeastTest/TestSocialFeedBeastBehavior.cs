/*
 * Checks the social feed round trip between one game and several friend games created through a
 * test game service. The owning game broadcasts one event to all friends. Each friend then polls
 * until that event shows as a friend event. Over each claim set the owner checks its applauder and
 * claimed counts and claims a reward. It confirms the claim both through its shared in-memory
 * persistence and through a fresh one. The next claimSize friends then applaud.
 */
using System.Collections;
using System.Collections.Generic;

using System.Linq;
using System.Threading;

using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;

using UnityEngine;

using Math = System.Math;

namespace Dalrovik.Tests.BeastTest
{
    internal partial class TestSocialFeedBeastBehavior : TestBaseBeastBehavior
    {
        public TestSocialFeedBeastBehavior()
        {
        }

        protected override IEnumerator HandleTest()
        {
            yield return TestApplaudAndClaim();

            Pass();
        }

        IEnumerator TestApplaudAndClaim()
        {
            // -- create a game
            var gamesService = Dalrovik.Beast.IGameServiceFactory
                .CreateGameService<TestGameService>( Beast );

            var gameReq = gamesService.NewGame( "My Game", null, null );

            yield return gameReq;

            var game = gameReq.Return.Value;

            // Creates claimSize * setCount friend games, here 6; set 0 applauds with friends 0 to
            // 2 and set 1 with friends 3 to 5.
            int claimSize = 3;
            int setCount = 2;

            // -- now create some other games to be the 'friends'
            var friends = new List<GameRef>();

            for( int i = 0; i < ( claimSize * setCount ); i++ )
            {
                UnityEngine.Debug.Log( "making friend" );

                var friendReq = gamesService.NewGame( "Friend Game " + i, null, null );

                yield return friendReq;

                friends.Add( friendReq.Return.Value.Ref );
            }

            // Shared by the owner's feeds so the reopened feed after each claim can check that
            // claimed state was written back locally.
            MemoryPersistenceStrategy persistence = new MemoryPersistenceStrategy();

            using( var socialFeed = game.CreateSocialFeed( null, persistence ) )
            {
                yield return socialFeed.Initialize();

                var metadata = new Dictionary<string, string>();
                metadata.Add( "test", "metadata" );

                yield return socialFeed.BroadcastEvent( "First Event!", metadata, friends );
            }

            foreach( var friendRef in friends )
            {
                var friendGameReq = gamesService.StartGame( friendRef, null );

                yield return friendGameReq;

                using( var socialFeed = friendGameReq.Return.Value.CreateSocialFeed(
                    null, new MemoryPersistenceStrategy() ) )
                {
                    yield return socialFeed.Initialize();

                    // Delivery is not immediate, so this polls up to ten times with a half-second
                    // blocking sleep between refreshes.
                    for( int i = 0; i < 10; ++i )
                    {
                        yield return socialFeed.ForceRefresh();

                        if( socialFeed.Events.Count() == 1 )
                        {
                            break;
                        }

                        Thread.Sleep( 500 );
                    }

                    Assert( socialFeed.Events.Count() == 1, "never got friend events" );

                    // -- friends should get a friend event
                    Assert( socialFeed.Events[ 0 ] is IFriendEvent, "event wasnt a friend Event" );
                }
            }

            for( int claimSet = 0; claimSet < setCount; ++claimSet )
            {
                using( var socialFeed = game.CreateSocialFeed( null, persistence ) )
                {
                    yield return socialFeed.Initialize();
                    yield return socialFeed.ForceRefresh();

                    IMyEvent myEvent = socialFeed.Events[ 0 ] as IMyEvent;

                    // The owner's own feed holds only the broadcast event, which it sees as its
                    // own event.
                    AssertEquals( socialFeed.Events.Count, 1 );

                    // -- refresh the feed
                    for( int i = 0; i < 10; ++i )
                    {
                        yield return socialFeed.ForceRefresh();

                        // Applause arrives from the previous set's friends; for example, claimSet
                        // 1 waits for 3 applauders from friends 0 to 2.
                        if( myEvent.Applauders.Count == ( claimSet * claimSize ) )
                        {
                            break;
                        }

                        Thread.Sleep( 500 );
                    }

                    AssertEquals( myEvent.Applauders.Count, claimSet * claimSize );
                    // Before claiming, only claims from earlier sets count; for claimSet 1 this is
                    // max(0, 0 * 3) = 0, and for claimSet 0 max(0, -3) = 0.
                    AssertEquals( myEvent.ClaimedClaims.Count, Math.Max( 0, ( claimSet - 1 ) * claimSize ) );

                    // Claiming is expected to turn every current applauder into a claimed claim,
                    // so for claimSet 1 the count goes from 0 to 3.
                    yield return socialFeed.ClaimReward( myEvent );

                    AssertEquals( myEvent.Applauders.Count, claimSet * claimSize );
                    AssertEquals( myEvent.ClaimedClaims.Count, claimSet * claimSize );
                }

                // -- ensure it wrote the right state back into the feed's
                // stored values.
                using( var socialFeed = game.CreateSocialFeed( null, persistence ) )
                {
                    yield return socialFeed.Initialize();
                    yield return socialFeed.ForceRefresh();

                    IMyEvent myEvent = socialFeed.Events[ 0 ] as IMyEvent;
                    AssertEquals( myEvent.ClaimedClaims.Count, Math.Max( 0, claimSet * claimSize ) );
                }

                // -- now test persisting to the server
                using( var socialFeed = game.CreateSocialFeed( null, new MemoryPersistenceStrategy() ) )
                {
                    yield return socialFeed.Initialize();
                    yield return socialFeed.ForceRefresh();

                    IMyEvent myEvent = socialFeed.Events[ 0 ] as IMyEvent;
                    AssertEquals( myEvent.ClaimedClaims.Count, Math.Max( 0, claimSet * claimSize ) );
                }

                for( int i = 0; i < claimSize; ++i )
                {
                    // For example, claimSet 1 with i 2 gives friend index 3 + 2 = 5.
                    int friendIndex = ( claimSet * claimSize ) + i;

                    var friendGameReq = gamesService.StartGame( friends[ friendIndex ], null );

                    yield return friendGameReq;

                    using( var socialFeed = friendGameReq.Return.Value.CreateSocialFeed( null, new MemoryPersistenceStrategy() ) )
                    {
                        yield return socialFeed.Initialize();
                        yield return socialFeed.ForceRefresh();

                        AssertEquals( socialFeed.Events.Count, 1 );
                        Assert( socialFeed.Events[ 0 ] is IFriendEvent, "event isnt a friend event but rather a " + socialFeed.Events[ 0 ].GetType() );

                        yield return socialFeed.Applaud( socialFeed.Events[ 0 ] as IFriendEvent );
                    }
                }
            }
        }   

        void Assert( bool condition, string message )
        {
            if( condition == false )
            {
                Fail( message );
            }
        }

        void AssertEquals( object obj1, object obj2 )
        {
            // Arguments are boxed, so integer counts compare by value through Equals; obj1 must
            // not be null.
            Assert( obj1.Equals( obj2 ), string.Format( "expected {0} but got {1}", obj1, obj2 ) );
        }

        class AuthenticatedUser
        {
            public List<AccountRefLoggedIn> Auth { get; set; }
            public string AuthToken { get; set; }
            public GameRef GameRef { get; set; }
        }
    }
}
