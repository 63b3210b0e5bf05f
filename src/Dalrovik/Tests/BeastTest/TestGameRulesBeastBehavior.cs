/*
 * Coroutine test of the game rules client. It creates a game profile, builds GameRules with a
 * half-second refresh interval, and checks that OnRulesUpdated fires once on Initialize and once
 * more after one refresh. It then subscribes to and unsubscribes from a made-up rule layer, and
 * then from each available rule in turn. After every step it checks that GetSubscribedRules
 * returns exactly the expected set. The test fails unless the server supplies at least one rule.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dalrovik.Beast;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.GameRules;
using GameRules = Dalrovik.Beast.GameRules;

namespace Dalrovik.Tests.BeastTest
{

    class TestGameRulesBeastBehavior : TestBaseBeastBehavior
    {
        public TestGameRulesBeastBehavior()
        : base()
        {
            // nothing
        }

        protected override IEnumerator HandleTest()
        {
            UnityEngine.Debug.Log("---------- TestRules");
            yield return TestRules();

            Pass();
        }


        protected IEnumerator TestRules()
        {
            var gamesService = IGameServiceFactory.CreateGameService< TestGameService >(Beast);

            var profileReq = gamesService.NewGame("my profile name", null);
            yield return profileReq;

            var gameRulesConfig = new BaseGameRules.Config();
            // The short interval keeps the refresh check below to a 0.75 second wait: 0.5 plus a
            // 0.25 margin.
            gameRulesConfig.RefreshIntervalSeconds = 0.5f;

            var rules = new GameRules<Rule>(Beast, profileReq.Return.Value, gameRulesConfig);
            int ruleUpdateHit = 0;
            // Counts update callbacks; Initialize must raise the callback exactly once.
            rules.OnRulesUpdated = () => { ruleUpdateHit++; };
            yield return rules.Initialize();
            if (rules.Rules.Count == 0)
            {
                Fail("can't run game rules test without a remote event");
            }

            if (ruleUpdateHit != 1)
            {
                Fail("update delegate not hit");
            }

            foreach (var evt in rules.Rules)
            {
                UnityEngine.Debug.Log(string.Format("Event: {0}, Type: {1}, Compat: {2}, Target: {3}", evt.Id, evt.Type, evt.CompatibleWithCurrentClientVersion, evt.TargetedVersion.PrettyString()));
            }

            var subscribedRuleReq = rules.GetSubscribedRules();
            yield return subscribedRuleReq;
            if (subscribedRuleReq.Return.Value.Count != 0)
            {
                Fail("shouldn't have any subscribed rules yet");
            }
            // Reset before waiting past one refresh interval, so exactly one further callback is
            // expected within the 0.75 seconds.
            ruleUpdateHit = 0;
            yield return new TimeRoutine(gameRulesConfig.RefreshIntervalSeconds + 0.25f);
            if (ruleUpdateHit != 1)
            {
                Fail("update delegate not hit - 2");
            }

            // subscribe/unsubscribe from the event
            Rule someRule = new Rule();
            someRule.Layer = new GameRules.RuleLayer();
            someRule.Layer.RuleLayerRef = new GameRules.RuleLayerRef();
            someRule.Layer.RuleLayerRef.Id = "foobar";
            someRule.Layer.RuleLayerRef.Type = "personal";
            // Subscribes with a layer ref that has only Id and Type set; the response must contain
            // one rule whose ref now has a Timestamp.
            var subResp = rules.Subscribe(new List<Rule>() { someRule });
            yield return subResp;
            if (subResp.Return.Value.Count != 1)
            {
                Fail(string.Format("there should have been a returned rule: {0}", subResp.Return.Value.Count));
            }
            if (subResp.Return.Value[0].Layer.RuleLayerRef.Timestamp == null)
            {
                Fail("there should have been a timestamp");
            }

            subscribedRuleReq = rules.GetSubscribedRules();
            yield return subscribedRuleReq;
            if (subscribedRuleReq.Return.Value.Count != 1)
            {
                Fail("should have one subscribed rule");
            }

            if (!subscribedRuleReq.Return.Value[0].Layer.RuleLayerRef.Id.Equals(someRule.Layer.RuleLayerRef.Id))
            {
                Fail(string.Format("rule ref doesn't match: {0}", subscribedRuleReq.Return.Value[0].Layer.ToString()));
            }
            if (subscribedRuleReq.Return.Value[0].Layer.RuleLayerRef.Timestamp == null)
            {
                Fail("should have had a subscribed time");
            }

            yield return rules.Unsubscribe(new List<Rule>() { someRule });
            subscribedRuleReq = rules.GetSubscribedRules();
            yield return subscribedRuleReq;
            if (subscribedRuleReq.Return.Value.Count != 0)
            {
                Fail("should have unsubscribed from the rule");
            }

            // Builds a key from Id and Type; for example Id foobar with Type personal gives
            // foobar/personal.
            System.Func<RuleLayerRef, string> toKey = (RuleLayerRef @ref) =>
            {
                return string.Format("{0}/{1}", @ref.Id, @ref.Type);
            };
            var availRulesLookup = new Dictionary<string, RuleLayer>();
            foreach (var availableRule in rules.Rules)
            {
                availRulesLookup[toKey(availableRule.Layer.RuleLayerRef)] = availableRule.Layer;
                // Each available layer is subscribed alone, reusing its RuleLayerRef, and
                // unsubscribed before the next iteration, so each check expects exactly one
                // subscription.
                someRule = new Rule();
                someRule.Layer = new GameRules.RuleLayer();
                someRule.Layer.RuleLayerRef = availableRule.Layer.RuleLayerRef;
                yield return rules.Subscribe(new List<Rule>() { someRule });


                subscribedRuleReq = rules.GetSubscribedRules();
                yield return subscribedRuleReq;
                if (subscribedRuleReq.Return.Value.Count != 1)
                {
                    Fail("should have one subscribed rule");
                }

                var found = false;
                foreach (var subscribedRule in subscribedRuleReq.Return.Value)
                {
                    if (subscribedRule.Layer.RuleLayerRef.Id == someRule.Layer.RuleLayerRef.Id && subscribedRule.Layer.RuleLayerRef.Type == someRule.Layer.RuleLayerRef.Type)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    Fail("rule not found in subscribed list");
                }


                // The subscribed copy must report the same start and end times as the available
                // layer it came from.
                if (subscribedRuleReq.Return.Value[0].Layer.StartTime != availableRule.Layer.StartTime)
                {
                    Fail("shouldn't have had a start time here");
                }
                if (subscribedRuleReq.Return.Value[0].Layer.EndTime != availableRule.Layer.EndTime)
                {
                    Fail("shouldn't have had a end time here");
                }
                if (subscribedRuleReq.Return.Value[0].Layer.RuleLayerRef.Timestamp == availableRule.Layer.EndTime)
                {
                    Fail("should have had a subscribed time");
                }

                yield return rules.Unsubscribe(new List<Rule>() { someRule });
                subscribedRuleReq = rules.GetSubscribedRules();
                yield return subscribedRuleReq;
                if (subscribedRuleReq.Return.Value.Count != 0)
                {
                    Fail("should have unsubscribed from the rule");
                }
            }
        }

        /// <summary>
        /// Exposes the inherited ruleLayer field of GameRule as a read-write property so the test
        /// can build rules and inspect them.
        /// </summary>
        class Rule : GameRule
        {
            public GameRules.RuleLayer Layer
            {
                get { return ruleLayer; }
                set { ruleLayer = value; }
            }
        }


    }
}
