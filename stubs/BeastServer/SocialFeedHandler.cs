// Stand-in server: the "socialfeed" service (see Server.cs). Each game has a feed: a list of
// events, each with a sequence id from one rising counter. A broadcast is the sender's own event
// (MyEvent) and a friend event in the feed of each recipient (or, with none named, of each game
// linked to a Dalrovik friend of the sender's accounts). Applause is recorded on both events and
// reaches both feeds as an Applause entry; a claim takes the claimed applauders off the sender's
// event and reaches its feed as a Claim entry. No game rules.
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialFeed;

namespace BeastServer
{
    [Serves("socialfeed", typeof(SocialFeedService))]
    public class SocialFeedHandler : IJoinsServer
    {
        /// <summary>The most events one GetSocialFeedEvents answer carries: the newest of the range.</summary>
        public int PageSize = 100;

        /// <summary>The feeds, by game key, each in rising sequence order.</summary>
        public readonly Dictionary<string, List<Event>> Feeds = new Dictionary<string, List<Event>>();

        private long lastSequenceId;
        private AccountsHandler accounts;
        private GamesHandler games;

        public void Join(Server server)
        {
            accounts = server.Get<AccountsHandler>();
            games = server.Get<GamesHandler>();
        }

        /// <summary>
        /// The events after StartIndex and before EndIndex (either may be unset).
        /// </summary>
        public SocialFeedResponse GetSocialFeedEvents(GetSocialFeedEventsRequest request)
        {
            List<Event> range = Feed(request.Ref).Where(e => (!request.StartIndex.HasValue || e.SequenceId > request.StartIndex.Value)
                && (!request.EndIndex.HasValue || e.SequenceId < request.EndIndex.Value)).ToList();
            return new SocialFeedResponse { Events = range.Skip(System.Math.Max(0, range.Count - PageSize)).ToList() };
        }

        public BroadcastEventResponse BroadcastEvent(BroadcastEventRequest request)
        {
            var mine = Add(request.Ref, new Event { MyEvent = new MyEvent(request.Type, request.Timestamp, request.Metadata, new List<GameRef>()) });
            List<GameRef> recipients = request.Recipients != null && request.Recipients.Count > 0 ? request.Recipients : FriendGames(request.Ref);
            foreach (GameRef recipient in recipients)
            {
                Add(recipient, new Event { FriendEvent = new FriendEvent(request.Type, request.Ref, mine.SequenceId, request.Metadata, request.Timestamp, false) });
            }
            return new BroadcastEventResponse(mine.SequenceId);
        }

        /// <summary>
        /// Ref applauds the event FriendSequenceId of FriendRef, which reached it as its event SequenceId.
        /// </summary>
        public void Applaud(ApplaudRequest request)
        {
            Event target = Find(request.FriendRef, request.FriendSequenceId);
            if (!target.MyEvent.Applauders.Contains(request.Ref)) target.MyEvent.Applauders.Add(request.Ref);
            Add(request.FriendRef, new Event { Applause = new Applause(target.SequenceId, request.Ref) });

            Event received = Feed(request.Ref).FirstOrDefault(e => e.SequenceId == request.SequenceId && e.FriendEvent != null);
            if (received != null)
            {
                received.FriendEvent.Applauded = true;
                Add(request.Ref, new Event { Applause = new Applause(received.SequenceId, request.Ref) });
            }
        }

        public void Claim(ClaimRequest request)
        {
            Event target = Find(request.Ref, request.TargetId);
            target.MyEvent.Applauders.RemoveAll(request.Applauders.Contains);
            Add(request.Ref, new Event { Claim = new Claim(request.TargetId, new List<GameRef>(request.Applauders)) });
        }

        private List<Event> Feed(GameRef game)
        {
            List<Event> feed;
            if (!Feeds.TryGetValue(game.Key, out feed)) feed = Feeds[game.Key] = new List<Event>();
            return feed;
        }

        private Event Add(GameRef game, Event e)
        {
            e.SequenceId = ++lastSequenceId;
            Feed(game).Add(e);
            return e;
        }

        private Event Find(GameRef game, long sequenceId)
        {
            Event e = Feed(game).FirstOrDefault(x => x.SequenceId == sequenceId && x.MyEvent != null);
            if (e == null)
            {
                throw Server.Error(ServiceErrorCode.ResourceDoesNotExistError, "no event " + sequenceId + " of " + game.Key);
            }
            return e;
        }

        /// <summary>
        /// The other games linked to the Dalrovik friends of the game's Dalrovik accounts.
        /// </summary>
        private List<GameRef> FriendGames(GameRef sender)
        {
            GamesHandler.StoredGame game = games.Find(sender);
            if (game == null) return new List<GameRef>();
            List<AccountRef> friends = game.Game.LinkedAccounts.Where(Dalrovik.Beast.AccountRefExtensions.IsDalrovik)
                .SelectMany(a => accounts.GetDalrovikFriends(new GetDalrovikFriendsRequest { AccountRef = a }).Friends)
                .Select(a => a.AccountRef).ToList();
            return games.Games.Where(g => !g.Game.Ref.Equals(sender) && g.Game.LinkedAccounts.Any(friends.Contains))
                .Select(g => g.Game.Ref).ToList();
        }
    }
}
