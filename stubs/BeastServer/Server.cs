// Stand-in of the game's back-end server, written for this project: it is not the real server.
// It reads the batch exactly as the client's RequestWorker writes it (AnonSessionId header, the
// project's own Obfuscation/RC4 on the body, the fingerprint, DispatchToServices, ServiceRequests),
// hands each inner call to the handler of its service by method name, and answers in request order.
// Handlers keep in memory what calls write and hand it back on the calls that read it; no game
// rules. Errors travel in ServiceResponse.Err, never as a Thrift application exception.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Internal;
using Thrift.Protocol;
using Thrift.Transport;

namespace BeastServer
{
    public class Server : IDisposable
    {
        private const string Fingerprint = "f4df557d";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, KeyValuePair<Type[], object>> services = new Dictionary<string, KeyValuePair<Type[], object>>();
        private readonly object gate = new object();
        private DateTime lastServerTime = DateTime.MinValue;
        private readonly Queue<int> failures = new Queue<int>();
        private readonly Dictionary<Type, object> handlers = new Dictionary<Type, object>();

        public int Port { get; private set; }
        public string Url { get { return "127.0.0.1:" + Port; } }

        /// <summary>The number of batches answered.</summary>
        public int BatchCount { get; private set; }

        /// <summary>
        /// Serves every handler class of this program marked with [Serves].
        /// </summary>
        public Server()
        {
            foreach (Type type in typeof(Server).Assembly.GetTypes())
            {
                var serves = (ServesAttribute)Attribute.GetCustomAttribute(type, typeof(ServesAttribute));
                if (serves != null)
                {
                    object handler = Activator.CreateInstance(type);
                    handlers[type] = handler;
                    Register(serves.ServiceName, handler, serves.ThriftServices);
                }
            }
            foreach (object handler in handlers.Values)
            {
                var joined = handler as IJoinsServer;
                if (joined != null) joined.Join(this);
            }
        }

        /// <summary>
        /// The handler of type T, for handlers that read another service's store.
        /// </summary>
        public T Get<T>()
        {
            return (T)handlers[typeof(T)];
        }

        /// <summary>
        /// Serves a service: handler has a public method for each call it answers, named as the
        /// call, its parameters named as the call's arguments; thriftServices are the generated
        /// classes whose nested X_args/X_result classes carry the calls.
        /// </summary>
        public void Register(string serviceName, object handler, params Type[] thriftServices)
        {
            services[serviceName] = new KeyValuePair<Type[], object>(thriftServices, handler);
        }

        /// <summary>
        /// Listens on 127.0.0.1 at the port (0: a free one).
        /// </summary>
        public Server Start(int port)
        {
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return this;
        }

        /// <summary>
        /// The next batches are answered with these HTTP statuses and an empty body instead.
        /// </summary>
        public void FailNextBatches(params int[] statuses)
        {
            lock (gate)
            {
                foreach (int status in statuses) failures.Enqueue(status);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            byte[] body;
            int status = 200;
            try
            {
                using (var ms = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                lock (gate)
                {
                    if (failures.Count > 0)
                    {
                        status = failures.Dequeue();
                        body = new byte[0];
                    }
                    else
                    {
                        body = Dispatch(context.Request.Headers, body);
                        BatchCount++;
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("BeastServer: bad request: " + e);
                status = 400;
                body = new byte[0];
            }
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        private byte[] Dispatch(System.Collections.Specialized.NameValueCollection headers, byte[] body)
        {
            string iproto = headers["Iproto"];
            PayloadFormat format = iproto == "json" ? PayloadFormat.JSON
                : iproto == "binary-untrusted" ? PayloadFormat.BINARY_UNTRUSTED : PayloadFormat.BINARY;
            body = Obfuscation.XOR(headers["AnonSessionId"] ?? string.Empty, body);
            var input = new TMemoryBuffer(body);
            if (format == PayloadFormat.BINARY_UNTRUSTED)
            {
                SkipFingerprint(input);
            }

            TProtocol iprot = Protocol(format, input);
            TMessage call = iprot.ReadMessageBegin();
            var args = new CoreServiceInternal.DispatchToServices_args();
            args.Read(iprot);
            iprot.ReadMessageEnd();

            var responses = new List<ServiceResponse>();
            foreach (ServiceRequest request in args.Requests.ServiceRequests_)
            {
                ServiceResponse response = Call(request, format);
                responses.Add(response);
                if (response.Err != null && request.MustSucceed == true)
                {
                    break;
                }
            }

            var result = new CoreServiceInternal.DispatchToServices_result();
            result.Success = new ServiceResponses(responses) { ServerTime = ThriftConversions.ConvertDateTime(NextServerTime()) };
            var output = new TMemoryBuffer();
            TProtocol oprot = Protocol(format, output);
            oprot.WriteMessageBegin(new TMessage(call.Name, TMessageType.Reply, call.SeqID));
            result.Write(oprot);
            oprot.WriteMessageEnd();
            return output.GetBuffer();
        }

        private ServiceResponse Call(ServiceRequest request, PayloadFormat format)
        {
            var response = new ServiceResponse(request.Id);
            response.RequestRequiresSuccess = request.MustSucceed;
            KeyValuePair<Type[], object> service;
            if (!services.TryGetValue(request.ServiceName, out service))
            {
                response.Err = Error(ServiceErrorCode.NoSuchServiceError, "no service " + request.ServiceName);
                return response;
            }

            var input = new TMemoryBuffer(request.Payload);
            if (request.PayloadFormat == PayloadFormat.BINARY_UNTRUSTED)
            {
                SkipFingerprint(input);
            }
            TProtocol iprot = Protocol(format, input);
            TMessage call = iprot.ReadMessageBegin();
            Type argsType = null, resultType = null;
            foreach (Type thriftService in service.Key)
            {
                argsType = argsType ?? thriftService.GetNestedType(call.Name + "_args");
                resultType = resultType ?? thriftService.GetNestedType(call.Name + "_result");
            }
            MethodInfo method = service.Value.GetType().GetMethod(call.Name);
            if (argsType == null || resultType == null || method == null)
            {
                response.Err = Error(ServiceErrorCode.ServiceRequestError, "no call " + request.ServiceName + "." + call.Name);
                return response;
            }

            var args = (TBase)Activator.CreateInstance(argsType);
            args.Read(iprot);
            iprot.ReadMessageEnd();
            var parameters = new List<object>();
            foreach (ParameterInfo parameter in method.GetParameters())
            {
                parameters.Add(argsType.GetProperty(char.ToUpperInvariant(parameter.Name[0]) + parameter.Name.Substring(1)).GetValue(args));
            }

            var result = (TBase)Activator.CreateInstance(resultType);
            try
            {
                object value = method.Invoke(service.Value, parameters.ToArray());
                if (method.ReturnType != typeof(void))
                {
                    resultType.GetProperty("Success").SetValue(result, value);
                }
            }
            catch (TargetInvocationException e)
            {
                var err = e.InnerException as ServiceError;
                response.Err = err ?? Error(ServiceErrorCode.InternalServerError, e.InnerException.ToString());
                return response;
            }

            var output = new TMemoryBuffer();
            TProtocol oprot = Protocol(format, output);
            oprot.WriteMessageBegin(new TMessage(call.Name, TMessageType.Reply, call.SeqID));
            result.Write(oprot);
            oprot.WriteMessageEnd();
            response.Payload = output.GetBuffer();
            response.PayloadFormat = format == PayloadFormat.JSON ? PayloadFormat.JSON : PayloadFormat.BINARY;
            return response;
        }

        /// <summary>
        /// A ServiceError as the handlers throw it.
        /// </summary>
        public static ServiceError Error(ServiceErrorCode code, string message)
        {
            return new ServiceError(code, message, string.Empty, "BeastServer", string.Empty);
        }

        /// <summary>
        /// The server's clock, rising by at least a millisecond from one answer to the next.
        /// </summary>
        private DateTime NextServerTime()
        {
            DateTime now = DateTime.UtcNow;
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMillisecond));
            if (now <= lastServerTime)
            {
                now = lastServerTime.AddMilliseconds(1);
            }
            lastServerTime = now;
            return now;
        }

        private static void SkipFingerprint(TMemoryBuffer input)
        {
            byte[] fingerprint = new byte[Fingerprint.Length];
            if (input.Read(fingerprint, 0, fingerprint.Length) != fingerprint.Length
                || System.Text.Encoding.ASCII.GetString(fingerprint) != Fingerprint)
            {
                throw new InvalidDataException("missing fingerprint");
            }
        }

        private static TProtocol Protocol(PayloadFormat format, TTransport transport)
        {
            return format == PayloadFormat.JSON ? (TProtocol)new TJSONProtocol(transport) : new TBinaryProtocol(transport);
        }
    }

    /// <summary>
    /// Marks a handler class: the service name on the wire and the generated Thrift service
    /// classes whose calls it answers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServesAttribute : Attribute
    {
        public ServesAttribute(string serviceName, params Type[] thriftServices)
        {
            ServiceName = serviceName;
            ThriftServices = thriftServices;
        }

        public string ServiceName { get; private set; }
        public Type[] ThriftServices { get; private set; }
    }

    /// <summary>
    /// A handler that reads other handlers' stores gets the server once all are made.
    /// </summary>
    public interface IJoinsServer
    {
        void Join(Server server);
    }
}
