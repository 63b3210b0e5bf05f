/*
 * Defines the configuration shared by game-rule containers and its defaults: a refresh every 240
 * seconds and three retries per request.
 */
namespace Dalrovik.Beast.Internal
{
    public class BaseGameRules : BeastContainer
    {
        public struct Config
        {
            public float RefreshIntervalSeconds;
            public int RequestRetryCount;
        }
        public static Config DefaultConfig()
        {
            return new Config
            {
                RefreshIntervalSeconds = 240.0f,
                RequestRetryCount = 3
            };
        }
    }
}
