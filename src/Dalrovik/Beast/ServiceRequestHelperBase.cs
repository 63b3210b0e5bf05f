/*
 * Runs one Thrift service call as a coroutine. It asks the worker for a new request, tags it and,
 * when listeners exist, attaches a GameRefRequestContext. It then builds a client over the
 * request's read and write protocols and calls begin to write the call. A finalizer that runs end
 * to read the reply is set before the request is submitted. The two-type form passes the reply out
 * as a Return<T>, and ServiceRequestHelper offers both forms as generic methods.
 */
using System.Collections;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using Thrift.Protocol;

namespace Dalrovik.Beast
{
    public static class ServiceRequestHelperBase<ClientType, T> {
        public delegate ClientType ClientFactory(TProtocol iprot, TProtocol oprot);

        public delegate void Begin(ClientType client, IRequest request);

        public delegate T End(ClientType client);

        public static IEnumerator DoRequest(
            IRequestWorker worker,
            string serviceId,
            string tag,
            ClientFactory clientFactory,
            Begin begin,
            End end,
            GameRef gameAssociation = null)
        {
            // The worker hands out requests asynchronously, so this waits for the request before
            // using its value.
            var requestReq = worker.NewRequest(serviceId);
            yield return requestReq;
            var request = requestReq.Return.Value;

            request.Tag = tag;

            // Without listeners no context is attached, even when a game was given.
            if (worker.HasListeners && gameAssociation != null)
            {
                request.Context = new GameRefRequestContext(gameAssociation);
            }
            
            // The client reads and writes through the request's own protocols, so begin writes the
            // call into this request.
            var client = clientFactory(request.ReadProtocol, request.WriteProtocol);

            begin(client, request);

            T response = default(T);

            // end runs inside the finalizer rather than here, and its result lands in the captured
            // response, which stays default(T) until the finalizer runs.
            request.Finalizer = new RequestSubmitFinalizer(() => response = end(client));

            yield return worker.Submit(request);

            // Passes out whatever the finalizer stored once the submit routine has finished.
            yield return new Return<T>(response);
        }
    }

    /// <summary>
    /// Same flow for calls with no reply value; end only reads the reply and nothing is returned.
    /// </summary>
    public static class ServiceRequestHelperBase<ClientType> {
        public delegate ClientType ClientFactory(TProtocol iprot, TProtocol oprot);

        public delegate void Begin(ClientType client, IRequest request);

        public delegate void End(ClientType client);

        public static IEnumerator DoRequest(
            IRequestWorker worker,
            string serviceId,
            string tag,
            ClientFactory clientFactory,
            Begin begin,
            End end,
            GameRef gameAssociation = null)
        {
            var requestReq = worker.NewRequest(serviceId);
            yield return requestReq;
            var request = requestReq.Return.Value;

            request.Tag = tag;

            if (worker.HasListeners && gameAssociation != null)
            {
                request.Context = new GameRefRequestContext(gameAssociation);
            }            

            var client = clientFactory(request.ReadProtocol, request.WriteProtocol);

            begin(client, request);
            
            // The reply is still read through end in a finalizer, so it is consumed after
            // submission just as in the valued form.
            request.Finalizer = new RequestSubmitFinalizer(() => end(client));

            yield return worker.Submit(request);
        }
    }

    /// <summary>
    /// Generic-method entry points that forward to the matching ServiceRequestHelperBase class, so
    /// callers give the type arguments on the method call instead of the class.
    /// </summary>
    public static class ServiceRequestHelper
    {
        public static IEnumerator DoRequest<ClientType, T> (
            IRequestWorker worker,
            string serviceId,
            string tag,
            ServiceRequestHelperBase<ClientType, T>.ClientFactory clientFactory,
            ServiceRequestHelperBase<ClientType, T>.Begin begin,
            ServiceRequestHelperBase<ClientType, T>.End end,
            GameRef gameAssociation = null)
        {
            return ServiceRequestHelperBase<ClientType, T>.DoRequest(worker, serviceId, tag, clientFactory, begin, end, gameAssociation);
        }

        public static IEnumerator DoRequest<ClientType> (
            IRequestWorker worker,
            string serviceId,
            string tag,
            ServiceRequestHelperBase<ClientType>.ClientFactory clientFactory,
            ServiceRequestHelperBase<ClientType>.Begin begin,
            ServiceRequestHelperBase<ClientType>.End end,
            GameRef gameAssociation = null)
        {
            return ServiceRequestHelperBase<ClientType>.DoRequest(worker, serviceId, tag, clientFactory, begin, end, gameAssociation);
        }
    }
}
