/*
 * Names the game rules service and its rule-layer reference tag, and sets the identifier pattern.
 */
namespace Dalrovik.Beast.GameRules
{
    
    public static class gamerulesConstants
    {
        public const string GameRulesServiceName = "gamerules";
        public const string GameRulesRuleLayerServiceObjectReferenceTag = "l";
        /// <summary>
        /// Allows 1 to 32 ASCII letters, digits or underscores, so "layer_01" passes and "layer-01"
        /// fails.
        /// </summary>
        public const string ValidRuleLayerOrRuleTypeRegex = "^[a-zA-Z0-9_]{1,32}$";
    }
}
