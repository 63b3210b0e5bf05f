/*
 * Keeps a client-side list of available rule layers for one game and lets callers list, subscribe
 * to and unsubscribe from layers through GameRulesService. Initialize must run first: it fetches
 * config when none was passed in, runs the first refresh alongside that fetch, then starts a
 * heartbeat that repeats the refresh at the configured interval. Each refresh replaces the shared
 * rules list and then raises OnRulesUpdated. Every network call runs under a RetryWorker whose
 * retry count comes from config.Value, so config must be set by the constructor or by Initialize
 * before the subscription methods are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalrovik.Beast.GameRules;
using Dalrovik.Guts.Logging;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    public class GameRules<T> : BaseGameRules, IGameRules<T> where T : GameRule, new()
    {
        private IGameInternal game;
        private List<T> rules = new List<T>();
        /// <summary>
        /// Hands out a copy, so callers can't change the list that the refresh work clears and
        /// refills.
        /// </summary>
        public List<T> Rules { get { return new List<T>(rules); } }

        public IRoutine Initialize()
        {
            return new MethodRoutine(doInitialize());
        }

        private HeartbeatWorker refreshHeartbeat;
        /// <summary>
        /// Null until a config is passed to the constructor or fetched in Initialize.
        /// </summary>
        private Config? config;

        IEnumerator doInitialize()
        {
            var initReq = new SplitRoutine();

            // Request config
            IReturnRoutine<Config> configReq = null;
            // Remote config is requested only when the constructor got none; a given config is
            // used as it is.
            if (!config.HasValue)
            {
                configReq = Beast.ConfigAdapter.GetConfig("gamerules", "rules", DefaultConfig());
                initReq.Add(configReq);
            }

            // Initial update
            var worker = new RetryWorker(this, "GameRules/Initialize");
            // The refresh is queued next to the config request, so while the fetch is pending its
            // retry count comes from the defaults.
            initReq.Add(worker.Start(() => DoRefreshWork(), (!config.HasValue ? DefaultConfig() : config.Value).RequestRetryCount));

            yield return initReq;

            // Only a fetched value replaces config; otherwise config keeps what the constructor
            // set.
            if (configReq != null && configReq.Return.HasValue)
            {
                config = configReq.Return.Value;
            }

            // Dispose stops and clears the heartbeat, so it is not restarted if the object was
            // disposed while the requests were pending.
            if (!Disposed)
            {
                // The first refresh has just finished, so the heartbeat waits a full interval
                // before its first run.
                refreshHeartbeat.StartWaitsInitially = true;
                refreshHeartbeat.Start(config.Value.RefreshIntervalSeconds);
            }
        }

        public IReturnRoutine<List<T>> GetSubscribedRules()
        {
            var worker = new RetryWorker(this, "GameRules/GetSubscribedRules");
            return worker.Start<List<T>>(() => DoGetSubscribedRules(), config.Value.RequestRetryCount);
        }

        IEnumerator DoGetSubscribedRules()
        {
            var service = Beast.GetImmediateService<GameRulesService>();

            var request = new GetSubscribedRuleLayersForGameRequest();
            request.Version = 3;
            request.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            request.GameRef = game.Ref;

            var response = service.GetSubscribedRuleLayersForGame(request);
            yield return response;

            // These rule objects are new and separate from the shared rules list, and they get no
            // clientVersion.
            var layerRefs = response.Return.Value.RuleLayers;
            var rules = new List<T>();
            foreach (var layerRef in layerRefs)
            {
                var rule = new T();
                rule.ruleLayer = layerRef;
                rules.Add(rule);
            }

            yield return new Return<List<T>>(rules);
        }

        public IReturnRoutine<List<T>> Subscribe(IList<T> _rules)
        {
            // Copies the caller's list before the retry closure captures it, so later edits by the
            // caller don't change what retried attempts send.
            var rules = new List<T>(_rules);

            var worker = new RetryWorker(this, "GameRules/Subscribe");
            return worker.Start<List<T>>(() => DoSubscribe(rules), config.Value.RequestRetryCount);
        }

        IEnumerator DoSubscribe(List<T> rules)
        {
            var request = new SubscribeToRuleLayersRequest();
            request.Version = 3;
            request.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            request.Auth = game.Auth;
            request.AuthToken = game.AuthToken;
            request.GameRef = game.Ref;

            request.RuleLayers = new List<RuleLayerRef>();
            foreach (var rule in rules)
            {
                request.RuleLayers.Add(rule.ruleLayer.RuleLayerRef);
            }

            var service = Beast.GetImmediateService<GameRulesService>();
            var resp = service.SubscribeToRuleLayers(request);
            yield return resp;

            // The result is built from the layers the service returns after subscribing, not from
            // the list that was sent.
            var layerRefs = resp.Return.Value.RuleLayers;
            var _rules = new List<T>();
            foreach (var layerRef in layerRefs)
            {
                var rule = new T();
                rule.ruleLayer = layerRef;
                _rules.Add(rule);
            }

            yield return new Return<List<T>>(_rules);
        }

        public IRoutine Unsubscribe(IList<T> rules)
        {
            // The request is built once here and reused by every retry attempt.
            var request = new UnsubscribeFromRuleLayersRequest();
            request.Version = 3;
            request.ClientVersion = Beast.Environment.CurrentClientVersion.Version;
            request.Auth = game.Auth;
            request.AuthToken = game.AuthToken;
            request.GameRef = game.Ref;

            request.RuleLayers = new List<RuleLayerRef>();
            foreach (var rule in rules)
            {
                request.RuleLayers.Add(rule.ruleLayer.RuleLayerRef);
            }

            var service = Beast.GetImmediateService<GameRulesService>();
            var worker = new RetryWorker(this, "GameRules/Unsubscribe");
            // The lambda calls the service again on each attempt, so every retry issues a new
            // unsubscribe call with the same request.
            return worker.Start(() => doRoutine(service.UnsubscribeFromRuleLayers(request)), config.Value.RequestRetryCount);
        }

        /// <summary>
        /// Turns an existing routine into an iterator so it fits the form RetryWorker.Start takes.
        /// </summary>
        IEnumerator doRoutine(IRoutine routine)
        {
            yield return routine;
        }

        public IGameRulesUpdated OnRulesUpdated { get; set; }

        public GameRules(Beast beast, IGameInternal owner, Config? config)
        {
            this.game = owner;
            this.config = config;
            this.Beast = beast;
            
            // The heartbeat is created here but started only at the end of Initialize.
            refreshHeartbeat = new HeartbeatWorker(this, DoRefreshWork, "GameRules/Refresh");
        }

        IEnumerator DoRefreshWork()
        {
            var service = Beast.GetImmediateService<GameRulesService>();

            var request = new GetAvailableRuleLayersRequest();
            request.Version = 3;
            request.ClientVersion = Beast.Environment.CurrentClientVersion.Version;

            var response = service.GetAvailableRuleLayers(request);
            yield return response;

            var layers = response.Return.Value.RuleLayers;
            // The list is cleared only once the response is in hand, and then refilled from it.
            rules.Clear();
            foreach (var layer in layers)
            {
                var rule = new T();
                rule.ruleLayer = layer;
                // Stamping the current client version lets CompatibleWithCurrentClientVersion
                // compare against it.
                rule.clientVersion = Beast.Environment.CurrentClientVersion.Version;
                rules.Add(rule);
            }

            if (OnRulesUpdated != null)
            {
                // A throwing handler is logged as non-critical, so it can't fail the refresh
                // routine or the heartbeat driving it.
                try
                {
                    OnRulesUpdated();
                }
                catch (Exception e)
                {
                    Beast.Environment.Logger.NonCriticalException(e, "GameRules/Refresh", "exception during OnRulesUpdated call");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The _disposed check makes a repeated Dispose do nothing.
            if (_disposed)
            {
                return;
            }

            if (refreshHeartbeat != null)
            {
                refreshHeartbeat.Stop();
                refreshHeartbeat = null;
            }

            // Drops the handler so this object no longer holds the subscriber.
            OnRulesUpdated = null;
            base.Dispose(disposing);
        }
    }
}
