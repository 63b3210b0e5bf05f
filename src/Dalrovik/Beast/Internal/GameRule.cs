/*
 * Wraps one server rule layer as a client-side rule, reading its id and type through the layer's
 * reference and comparing the layer's target client version with a version set by whoever builds
 * it.
 */
using System;

using Dalrovik.Beast;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.GameRules;

namespace Dalrovik.Beast.Internal
{
    public class GameRule : IGameRuleLayer
    {
        public RuleLayer ruleLayer;


        public string Id { get { return ruleLayer.RuleLayerRef.Id; } }
        public string Type { get { return ruleLayer.RuleLayerRef.Type; } }

        public Dalrovik.Beast.Core.Version clientVersion;
        /// <summary>
        /// Only the refresh work in GameRules assigns clientVersion; rules built from subscription
        /// responses leave it unset.
        /// </summary>
        public bool CompatibleWithCurrentClientVersion { get { return ruleLayer.TargetClientVersion.Equals(clientVersion); } }

        public ClientVersion TargetedVersion { get { return new ClientVersion(ruleLayer.TargetClientVersion); } }
    }
}
