using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Core;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
    /// <summary>
    /// The main interface to the server.
    /// </summary>
    public abstract class CoreService : Service
    {
        public static string Id()
        {
            return "core";
        }

        /// <summary>
        /// Registers the factory under "core"; installing it twice throws.
        /// </summary>
        public static void Install(ServiceRegistry registry)
        {
            registry.InstallService(Id(), CoreServiceImpl.Create);
        }

        /// <summary>
        /// Pings the server to determine if it's up
        /// </summary>
        public abstract IRoutine Ping();

        /// <summary>
        /// Pings the server with the provided message, and the server returns
        /// this as a response
        /// </summary>
        /// <param name="message">String to ping</param>
        public abstract IReturnRoutine<string> PingMessage(string message);

        /// <summary>
        /// Test error handling
        /// </summary>
        public abstract IRoutine EchoError(ServiceError inErr, bool requireSuccess = false);

        /// <summary>
        /// Instance access to the static id, for callers holding a service object.
        /// </summary>
        public string GetId()
        {
            return Id();
        }
    }
}
