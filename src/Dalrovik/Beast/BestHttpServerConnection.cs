/*
 * Implements IServerConnection on top of the BestHTTP client. Each Send builds a
 * BestHttpServerRequest from the settings captured at construction, starts it at once and hands it
 * back as the response, which fills in when BestHTTP reports completion. Stop cannot be undone;
 * once it runs, every later Send throws.
 */
using System;

using BestHTTP;

namespace Dalrovik.Beast
{
    public sealed class BestHttpServerConnection : IServerConnection
    {
        public BestHttpServerConnection(IEnvironment environ, IDeviceInfoProvider deviceInfo)
        {
            this.endpoint = environ.Endpoint;
            this.deviceInfo = deviceInfo;
            // The version string is formatted once here, so this connection never sees later
            // changes to the environment's client version.
            this.clientVersion = environ.CurrentClientVersion.PrettyString();
            this.environment = environ;
        }

        public void Stop()
        {
            done = true;
        }

        public IServerResponse Send(IServerRequest request)
        {
            if (done) {
                throw new System.InvalidOperationException("cannot submit request when connection is killed");
            }
            var bhsr = new BestHttpServerRequest(request, endpoint, environment, deviceInfo, clientVersion);
            bhsr.Send();
            return bhsr;
        }

        public void UpdateForSynchronousUse()
        {
            // - HTTPManager.OnUpdate() needs to be performed on the main thread
            //   to keep this thread-safe.
            BestHTTP.HTTPManager.OnUpdate();
        }

        public void BeginUpdateInEditor()
        {
            BestHTTP.HTTPManager.Setup();
        }

        public void UpdateInEditor()
        {
            BestHTTP.HTTPManager.Setup();
        }

        public void EndUpdateInEditor()
        {

        }


        IEnvironment environment;
        Uri endpoint;
        bool done;

        IDeviceInfoProvider deviceInfo;
        string clientVersion;
    }
}
