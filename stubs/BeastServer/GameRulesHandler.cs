// Stand-in server: the "gamerules" service (see Server.cs). The available rule layers are those
// of the data file (config.json, "ruleLayers"); each game's subscriptions are kept, each a copy of
// the layer (of the ref as sent, for a layer the file lacks) stamped with the time it was made.
using System;
using System.Collections.Generic;
using System.Linq;
using ClientVersion = Dalrovik.Beast.ClientVersion;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.GameRules;
using Dalrovik.Beast.Games;
using Newtonsoft.Json.Linq;

namespace BeastServer
{
    [Serves("gamerules", typeof(GameRulesService))]
    public class GameRulesHandler : IJoinsServer
    {
        /// <summary>The layers each game is subscribed to.</summary>
        public readonly Dictionary<GameRef, List<RuleLayer>> Subscriptions = new Dictionary<GameRef, List<RuleLayer>>();

        private List<RuleLayer> available;
        private GamesHandler games;

        public void Join(Server server)
        {
            games = server.Get<GamesHandler>();
            available = server.Get<ConfigHandler>().Data["ruleLayers"].Select(l => new RuleLayer(
                new RuleLayerRef((string)l["id"], (string)l["type"]),
                new ClientVersion((string)l["targetClientVersion"]).Version)).ToList();
        }

        public RuleLayersResponse GetAvailableRuleLayers(GetAvailableRuleLayersRequest request)
        {
            return new RuleLayersResponse(new List<RuleLayer>(available));
        }

        public GetSubscribedRuleLayersForGameResponse GetSubscribedRuleLayersForGame(GetSubscribedRuleLayersForGameRequest request)
        {
            return new GetSubscribedRuleLayersForGameResponse(new List<RuleLayer>(Subscribed(request.GameRef)));
        }

        /// <summary>
        /// The reply is every layer the game is now subscribed to.
        /// </summary>
        public RuleLayersResponse SubscribeToRuleLayers(SubscribeToRuleLayersRequest request)
        {
            List<RuleLayer> subscribed = Subscribed(request.GameRef);
            foreach (RuleLayerRef layerRef in request.RuleLayers)
            {
                if (subscribed.Any(l => Same(l.RuleLayerRef, layerRef))) continue;
                RuleLayer layer = available.FirstOrDefault(l => Same(l.RuleLayerRef, layerRef));
                subscribed.Add(new RuleLayer(
                    new RuleLayerRef(layerRef.Id, layerRef.Type) { Timestamp = Dalrovik.Beast.Internal.ThriftConversions.ConvertDateTime(DateTime.UtcNow) },
                    layer == null ? request.ClientVersion : layer.TargetClientVersion)
                {
                    StartTime = layer == null ? null : layer.StartTime,
                    EndTime = layer == null ? null : layer.EndTime,
                });
            }
            return new RuleLayersResponse(new List<RuleLayer>(subscribed));
        }

        public void UnsubscribeFromRuleLayers(UnsubscribeFromRuleLayersRequest request)
        {
            Subscribed(request.GameRef).RemoveAll(l => request.RuleLayers.Any(r => Same(l.RuleLayerRef, r)));
        }

        private List<RuleLayer> Subscribed(GameRef gameRef)
        {
            if (games.Find(gameRef) == null)
            {
                throw Server.Error(ServiceErrorCode.ResourceDoesNotExistError, "no game " + (gameRef == null ? "null" : gameRef.Key));
            }
            List<RuleLayer> subscribed;
            if (!Subscriptions.TryGetValue(gameRef, out subscribed))
            {
                subscribed = Subscriptions[gameRef] = new List<RuleLayer>();
            }
            return subscribed;
        }

        private static bool Same(RuleLayerRef a, RuleLayerRef b)
        {
            return a.Id == b.Id && a.Type == b.Type;
        }
    }
}
