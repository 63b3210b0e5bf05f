/*
 * Runtime environment contract with client version data, a logger, timing values (realtime since
 * app start and current delta), an Update hook, and the server endpoint, environment and session
 * values that games use.
 */
using Dalrovik.Beast.Games;

namespace Dalrovik.Beast
{
    public interface IEnvironment
    {
        ClientVersion CurrentClientVersion { get; }
        string ClientBuildVersion { get; }
        ILogger Logger { get; }

        float RealtimeSinceAppStart { get; }
        double CurrentDt { get; }

        void Update();

        #region IGame
        System.Uri Endpoint { get; }
        string ServerEnvironmentName { get; }
        BeastServerEnvironment ServerEnvironment { get; }
        string SessionID { get; }
        bool SendDebugHeaders { get; set; }
        #endregion IGame
    }
}
