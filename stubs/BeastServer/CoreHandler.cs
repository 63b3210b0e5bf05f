// Stand-in server: the "core" service (see Server.cs).
using Dalrovik.Beast.Core;

namespace BeastServer
{
    [Serves("core", typeof(CoreService))]
    public class CoreHandler
    {
        public void Ping()
        {
        }

        public string PingMessage(string message)
        {
            return message;
        }

        /// <summary>
        /// Answers with the error it was sent, as the call's error.
        /// </summary>
        public void EchoError(ServiceError err)
        {
            throw err;
        }
    }
}
