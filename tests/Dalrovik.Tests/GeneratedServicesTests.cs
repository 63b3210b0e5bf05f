/*
 * Runs generated Thrift service code with no network. For each service, Serves makes a
 * DispatchProxy Handler act as the service's Iface, wraps it in the generated Processor, and
 * connects the generated Client to it through Loopback, an in-memory transport that runs the
 * processor on each Flush. A call thus travels client, binary protocol, processor, handler and
 * back, and the test compares the answer, the arguments the handler got, and a thrown
 * ServiceError. A second list of structs is written, read into a fresh instance and written again.
 * Wire turns structs into their bytes for every comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace Dalrovik.Tests
{
    public class GeneratedServicesTests
    {
        [Fact]
        public void EachGeneratedServiceAnswersItsClientAndEachStructRoundTrips()
        {
            // Shared values used as arguments and answers for several services below.
            var ts = new Timestamp(5, 6, 2015, 7, 8, 9, 10);
            var game = new GameRef("g1");
            var future = new Dalrovik.Beast.Future.Future { ServiceName = "market", Timestamp = ts, SaltVersion = 2, TtlSeconds = 60, Signature = new byte[] { 9 }, Data = new byte[] { 1, 2 } };

            var definitions = new Dalrovik.Beast.Dashboard.GetDefinitionIdsRequest(game, new List<string> { "hat" });
            // Each Serves call gives the processor factory, the one client call under test, the
            // method name the handler must answer, its answer, and the arguments the handler must
            // receive, in order.
            Serves<Dalrovik.Beast.Dashboard.DashboardServiceInternal.Iface>(h => new Dalrovik.Beast.Dashboard.DashboardServiceInternal.Processor(h),
                p => new Dalrovik.Beast.Dashboard.DashboardServiceInternal.Client(p, p).GetDefinitionIds(definitions),
                "GetDefinitionIds", new Dictionary<string, List<string>> { { "hat", new List<string> { "red" } } }, definitions);
            Serves<Dalrovik.Beast.Future.FutureServiceInternal.Iface>(h => new Dalrovik.Beast.Future.FutureServiceInternal.Processor(h),
                p => new Dalrovik.Beast.Future.FutureServiceInternal.Client(p, p).CreateFuture("market", future.Data, 2, 60),
                "CreateFuture", future, "market", future.Data, 2, 60L);
            Serves<Dalrovik.Beast.Instrumentation.InstrumentationServiceInternal.Iface>(h => new Dalrovik.Beast.Instrumentation.InstrumentationServiceInternal.Processor(h),
                p => new Dalrovik.Beast.Instrumentation.InstrumentationServiceInternal.Client(p, p).Allow("s1"),
                "Allow", true, "s1");
            var worksheet = new Dalrovik.Beast.GoogleAPI.GetWorksheetRequest { DocumentId = "doc" };
            Serves<Dalrovik.Beast.GoogleAPI.GoogleAPIService.Iface>(h => new Dalrovik.Beast.GoogleAPI.GoogleAPIService.Processor(h),
                p => new Dalrovik.Beast.GoogleAPI.GoogleAPIService.Client(p, p).GetWorksheet(worksheet),
                "GetWorksheet", new Dalrovik.Beast.GoogleAPI.GetWorksheetResponse { Title = "t", Sheets = new Dictionary<string, string> { { "a", "b" } }, LastModified = ts }, worksheet);
            var layers = new Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest { Version = 3, ClientVersion = new Dalrovik.Beast.Core.Version(1, 2, 3) };
            Serves<Dalrovik.Beast.GameRules.GameRulesService.Iface>(h => new Dalrovik.Beast.GameRules.GameRulesService.Processor(h),
                p => new Dalrovik.Beast.GameRules.GameRulesService.Client(p, p).GetAvailableRuleLayers(layers),
                "GetAvailableRuleLayers", new Dalrovik.Beast.GameRules.RuleLayersResponse { RuleLayers = new List<Dalrovik.Beast.GameRules.RuleLayer>() }, layers);
            Serves<GameServiceInternal.Iface>(h => new GameServiceInternal.Processor(h),
                p => new GameServiceInternal.Client(p, p).GetCurrentActionSequenceId(game),
                "GetCurrentActionSequenceId", 41L, game);
            var query = new Dalrovik.Beast.Inbox.QueryMessagesInternalRequest();
            Serves<Dalrovik.Beast.Inbox.InboxServiceInternal.Iface>(h => new Dalrovik.Beast.Inbox.InboxServiceInternal.Processor(h),
                p => new Dalrovik.Beast.Inbox.InboxServiceInternal.Client(p, p).QueryMessagesInternal(query),
                "QueryMessagesInternal", new Dalrovik.Beast.Inbox.QueryMessagesResponse { Messages = new List<Dalrovik.Beast.Messaging.Message>() }, query);
            var unread = new Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest { Recipient = new Dalrovik.Beast.Messaging.MessageAddress(new ServiceObjectRef { ServiceName = "games", Tag = "game", Id = "g1" }, "mail") };
            Serves<Dalrovik.Beast.Messaging.MessagingServiceInternal.Iface>(h => new Dalrovik.Beast.Messaging.MessagingServiceInternal.Processor(h),
                p => new Dalrovik.Beast.Messaging.MessagingServiceInternal.Client(p, p).GetNumberOfUnreadMessages(unread),
                "GetNumberOfUnreadMessages", new Dalrovik.Beast.Messaging.UnreadMessageCounts(), unread);

            // Structs with nested lists, maps, enums, byte arrays and inner structs, checked only
            // for a binary round trip, not through any service.
            var structs = new TBase[]
            {
                new Dalrovik.Beast.Search.SearchResult { TotalHits = 1, Documents = new List<Dalrovik.Beast.Search.Document> { new Dalrovik.Beast.Search.Document { Id = "d", Fields = new Dictionary<string, Dalrovik.Beast.Search.Value> { { "n", new Dalrovik.Beast.Search.Value { NumberValue = 2 } } } } } },
                new Dalrovik.Beast.LinkCodes.CreateLinkCodeForGameResponse { LinkCode = new Dalrovik.Beast.LinkCodes.LinkCode { Code = "ABC" } },
                new Dalrovik.Beast.Instrumentation.ClientEvent { ApiVersion = 1, Created = ts, Finished = true, ApplicationEvent = new Dalrovik.Beast.Instrumentation.ApplicationEvent { Name = "launch", Timestamp = ts } },
                new Dalrovik.Gremlin.ExceptionFilter { Filter_name = "type", Filter_value = "IO", Comparison_operator = Dalrovik.Gremlin.OperatorType.NOT_EQUAL_TO },
                new Dalrovik.Beast.Gremlin.KinesisEndpoint { AccessKey = "a", SecretKey = "s", Region = "r", DeliveryStreamName = "d" },
                new Dalrovik.Beast.GameRules.GameDeepCopyPayload { RuleLayers = new List<Dalrovik.Beast.GameRules.RuleLayer>(), ExportTime = ts },
                new Dalrovik.Beast.IAP.Purchase { Sequence = 1, GameRef = game, Type = Dalrovik.Beast.IAP.PurchaseType.Google, ProductId = "gems", Receipt = new byte[] { 3 }, Timestamp = ts, DecodedReceipt = new Dalrovik.Beast.IAP.DecodedReceipt { TransactionId = "t", Quantity = 2 } },
                new DeviceInfo { Name = "phone", Os = "android", Platform = DevicePlatform.Android },
            };
            foreach (var s in structs)
            {
                // A fresh instance of the same generated type is made through its parameterless
                // constructor and then filled by Read.
                var back = (TBase)Activator.CreateInstance(s.GetType());
                // Wire returns object, hence the cast to byte[] for the buffer.
                back.Read(new TBinaryProtocol(new TMemoryBuffer((byte[])Wire(s))));
                // Writing the copy again and comparing bytes catches any field that Read drops or
                // misreads.
                Assert.Equal(Wire(s), Wire(back));
            }
        }

        // One call through the service's Client over an in-memory transport to its Processor and a handler
        // answering only `method`: the answer comes back, the handler saw the arguments, then a ServiceError
        // it throws comes back too.
        static void Serves<TIface>(Func<TIface, TProcessor> processor, Func<TProtocol, object> call, string method, object answer, params object[] args)
        {
            // The object DispatchProxy.Create returns both implements TIface and is a Handler, so
            // it serves the processor as the Iface and, after the cast through object, as the
            // handler whose fields are set and read here.
            var iface = DispatchProxy.Create<TIface, Handler>();
            var handler = (Handler)(object)iface;
            handler.Method = method;
            handler.Answer = answer;
            // Only the client-side protocol is made here; the processor's protocols are made
            // inside Loopback.Flush for each call.
            var prot = new TBinaryProtocol(new Loopback(processor(iface)));
            Assert.Equal(Wire(answer), Wire(call(prot)));
            // Args holds the arguments of the last call as the processor decoded them, so matching
            // them shows each argument crossed intact and in order.
            Assert.Equal(args.Select(Wire), handler.Args.Select(Wire));
            // Setting Error on the same handler turns the next call into a failure; the test
            // expects the client to rethrow it with its code and message.
            handler.Error = new ServiceError(ServiceErrorCode.ServiceSpecificError, "refused", "", "test", "") { ServiceSpecificErrorCode = 7 };
            // The second call reuses the same protocol and Loopback, which works because Flush
            // empties the request and replaces the reply each time.
            var error = Assert.Throws<ServiceError>(() => call(prot));
            Assert.Equal(7, error.ServiceSpecificErrorCode);
            Assert.Equal("refused", error.Msg);
        }

        // A struct as its binary bytes (generated Equals compares byte[] fields by reference); other values as they are.
        static object Wire(object value)
        {
            var s = value as TBase;
            if (s == null) { return value; }
            var buffer = new TMemoryBuffer();
            s.Write(new TBinaryProtocol(buffer));
            return buffer.GetBuffer();
        }

        // The Iface handler of any service: answers Method (or throws Error); every other member is not implemented.
        public class Handler : DispatchProxy
        {
            /// <summary>
            /// Method names the one Iface member answered; a call routed to any other member throws
            /// NotImplementedException and fails the test.
            /// </summary>
            public string Method;
            public object Answer;
            public object[] Args;
            public ServiceError Error;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name != Method) { throw new NotImplementedException(targetMethod.Name); }
                // Args is recorded before Error is checked, so a failing call still records its
                // arguments.
                Args = args;
                if (Error != null) { throw Error; }
                return Answer;
            }
        }

        // What the client writes is handed to the processor on Flush; its reply is what the client reads.
        class Loopback : TTransport
        {
            readonly TProcessor processor;
            readonly MemoryStream request = new MemoryStream();
            /// <summary>
            /// Not readonly because each Flush replaces it with the new reply.
            /// </summary>
            MemoryStream reply = new MemoryStream();

            public Loopback(TProcessor processor) { this.processor = processor; }

            public override bool IsOpen { get { return true; } }
            public override void Open() { }
            public override void Close() { }
            /// <summary>
            /// Reads come from the reply of the last Flush; before any Flush the stream is empty.
            /// </summary>
            public override int Read(byte[] buf, int off, int len) { return reply.Read(buf, off, len); }
            public override void Write(byte[] buf, int off, int len) { request.Write(buf, off, len); }

            public override void Flush()
            {
                var output = new TMemoryBuffer();
                // Everything written since the last Flush is one whole request, which the
                // processor reads and answers into output.
                processor.Process(new TBinaryProtocol(new TMemoryBuffer(request.ToArray())), new TBinaryProtocol(output));
                // Emptying the request makes the next call's message start from the beginning
                // instead of after the previous one.
                request.SetLength(0);
                // A new stream starts at position zero, so the client reads the reply from its
                // beginning.
                reply = new MemoryStream(output.GetBuffer());
            }

            protected override void Dispose(bool disposing) { }
        }
    }
}
