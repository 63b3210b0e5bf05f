/*
 * Abstract contract for the game rules service under the id "gamerules", with coroutine operations
 * to list, subscribe to and unsubscribe from rule layers. Install registers
 * GameRulesServiceImpl.Create and throws if that id is already installed.
 */
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.GameRules;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast
{
    public abstract class GameRulesService : Service
    {
        public static string Id()
        {
            return "gamerules";
        }

        public static void Install(ServiceRegistry registry)
        {
            registry.InstallService(Id(), GameRulesServiceImpl.Create);
        }

        public abstract IReturnRoutine<GetSubscribedRuleLayersForGameResponse> GetSubscribedRuleLayersForGame(GetSubscribedRuleLayersForGameRequest request);

        public abstract IReturnRoutine<RuleLayersResponse> SubscribeToRuleLayers(SubscribeToRuleLayersRequest request);

        /// <summary>
        /// Unsubscribing returns a plain IRoutine with no response body, unlike the other three
        /// operations.
        /// </summary>
        public abstract IRoutine UnsubscribeFromRuleLayers(UnsubscribeFromRuleLayersRequest request);

        public abstract IReturnRoutine<RuleLayersResponse> GetAvailableRuleLayers(GetAvailableRuleLayersRequest request);
    }
}
