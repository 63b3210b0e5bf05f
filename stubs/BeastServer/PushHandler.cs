// Stand-in server: the "push" service (see Server.cs). It keeps, per game, the push categories
// the game unsubscribed from.
using System.Collections.Generic;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Push;

namespace BeastServer
{
    [Serves("push", typeof(PushService))]
    public class PushHandler : IJoinsServer
    {
        /// <summary>The categories each game unsubscribed from.</summary>
        public readonly Dictionary<GameRef, List<string>> Unsubscriptions = new Dictionary<GameRef, List<string>>();

        private GamesHandler games;

        public void Join(Server server)
        {
            games = server.Get<GamesHandler>();
        }

        public void Subscribe(SubscribeRequest request)
        {
            Of(request.Ref).Remove(request.Category);
        }

        public void Unsubscribe(UnsubscribeRequest request)
        {
            List<string> unsubscriptions = Of(request.Ref);
            if (!unsubscriptions.Contains(request.Category)) unsubscriptions.Add(request.Category);
        }

        public GetSubscriptionsResponse GetSubscriptions(GetSubscriptionsRequest request)
        {
            return new GetSubscriptionsResponse(new List<string>(Of(request.Ref)));
        }

        private List<string> Of(GameRef gameRef)
        {
            if (games.Find(gameRef) == null)
            {
                throw Server.Error(ServiceErrorCode.ResourceDoesNotExistError, "no game " + (gameRef == null ? "null" : gameRef.Key));
            }
            List<string> unsubscriptions;
            if (!Unsubscriptions.TryGetValue(gameRef, out unsubscriptions))
            {
                unsubscriptions = Unsubscriptions[gameRef] = new List<string>();
            }
            return unsubscriptions;
        }
    }
}
