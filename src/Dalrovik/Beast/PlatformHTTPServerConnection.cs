/*
 * Implements IServerConnection on the platform IHttpService, which is taken from ServiceRegistry
 * at construction; construction throws if that service is not registered. Send creates a
 * PlatformHttpServerRequest, starts it and returns it, and refuses new requests once Stop has been
 * called. Synchronous use is driven by a native update function, and the editor update hooks do
 * nothing.
 */
using System;
using System.Runtime.InteropServices;

using Dalrovik.Platform.Coroutines;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Http;

namespace Dalrovik.Beast
{
    public sealed class PlatformHttpServerConnection : IServerConnection
    {
        public PlatformHttpServerConnection(IEnvironment environ, IDeviceInfoProvider deviceInfo)
        {
            this.endpoint = environ.Endpoint;
            this.deviceInfo = deviceInfo;
            this.clientVersion = environ.CurrentClientVersion.PrettyString();
            this.environment = environ;

            this.service = ServiceRegistry.GetService<IHttpService>();

            if (service == null) {
                throw new Exception("Platform IHttpService not installed!");
            }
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
            var phsr = new PlatformHttpServerRequest(service, request, endpoint, environment, deviceInfo, clientVersion);
            phsr.Send();
            return phsr;
        }

        #region Freeze Function

        /// <summary>
        /// This native entry point is resolved from the 'game' library at the first call. If that
        /// library or function is missing on the running platform, the call fails at runtime.
        /// </summary>
        [DllImport("game")]
        private static extern void BFPlatformUpdate();

        #endregion


        public void UpdateForSynchronousUse()
        {
            PlatformHttpServerConnection.BFPlatformUpdate();
        }

        public void BeginUpdateInEditor()
        {
        }

        public void UpdateInEditor()
        {
        }

        public void EndUpdateInEditor()
        {

        }

        IEnvironment environment;
        Uri          endpoint;
        bool         done;

        IDeviceInfoProvider deviceInfo;
        string clientVersion;

        IHttpService service;
    }
}
