/*
 * Carries dashboard service calls over Thrift protocols in both directions. Client writes a Call
 * message holding an *_args struct and flushes it. It then reads the reply into a *_result struct
 * and returns Success, throws Err, or throws a TApplicationException. Processor reads the method
 * name, picks a handler, decodes the *_args and invokes an Iface implementation. It then writes a
 * Reply carrying a *_result. Both sides share the args and result classes, so their field ids and
 * wire types line up by construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift.Collections;

namespace Dalrovik.Beast.Dashboard {
  public partial class DashboardServiceInternal {
    /// <summary>
    /// Each call writes on oprot_ and then reads on iprot_, so one instance handles one call at a
    /// time. Replies are consumed in order; recv_* methods do not compare the reply's name or
    /// sequence id with the call.
    /// </summary>
    public class Client : IDisposable, Iface {
      /// <summary>
      /// Uses one protocol for both directions. iprot_ and oprot_ then hold the same object, and
      /// Dispose reaches it through both fields.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot) {}

      /// <summary>
      /// Input and output may differ, for example when requests and replies travel over separate
      /// transports.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Every recv_* method reads from this protocol, including Exception messages from the
      /// server.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// Every send_* method writes here, and every End_* method finishes its flush through this
      /// protocol's Transport.
      /// </summary>
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Written as the sequence id of every Call message. Nothing in this class changes it, so
      /// each call carries its current value, 0 by default.
      /// </summary>
      protected int seqid_;

      public Thrift.Protocol.TProtocol InputProtocol {
        get { return iprot_; }
      }

      public Thrift.Protocol.TProtocol OutputProtocol {
        get { return oprot_; }
      }

      #region " IDisposable Support "
      /// <summary>
      /// Becomes true on the first Dispose call. Later calls then skip releasing the protocols.
      /// </summary>
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        Dispose(true);
      }
      

      /// <summary>
      /// When disposing is false, only the flag is set and the protocols are not touched. The null
      /// checks let a Client built with null protocols be disposed without error.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            if (iprot_ != null)
            {
              ((IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        // Set after the check, so repeated calls leave it true and do nothing else.
        _IsDisposed = true;
      }
      #endregion


      
      /// <summary>
      /// Blocking form: passes no callback or state, then waits inside End_GetCurrencies for both
      /// the flush and the reply on the calling thread.
      /// </summary>
      public GetCurrenciesResponse GetCurrencies(GetCurrenciesRequest request) {
        IAsyncResult asyncResult = Begin_GetCurrencies(null, null, request);
        return End_GetCurrencies(asyncResult);
      }

      /// <summary>
      /// Returns as soon as the flush has started. The reply is not read until End_GetCurrencies is
      /// called.
      /// </summary>
      public IAsyncResult Begin_GetCurrencies(AsyncCallback callback, object state, GetCurrenciesRequest request) {
        return send_GetCurrencies(callback, state, request);
      }

      /// <summary>
      /// Needs the IAsyncResult from Begin_GetCurrencies. EndFlush completes the send before recv
      /// reads, so the reply read cannot start while the request is still going out.
      /// </summary>
      public GetCurrenciesResponse End_GetCurrencies(IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetCurrencies();
      }

      /// <summary>
      /// Writes the header, the args struct with the request as field 1, and the message end, all
      /// before BeginFlush. A null request produces an args struct with no fields.
      /// </summary>
      public IAsyncResult send_GetCurrencies(AsyncCallback callback, object state, GetCurrenciesRequest request) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCurrencies", Thrift.Protocol.TMessageType.Call, seqid_));
        GetCurrencies_args args = new GetCurrencies_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Checks run in order: an Exception-type message first, then Success, then Err. A reply with
      /// neither field raises a MissingResult TApplicationException.
      /// </summary>
      public GetCurrenciesResponse recv_GetCurrencies() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message end is read before throwing, so the input protocol is left at a message
          // boundary for the next call.
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetCurrencies_result result = new GetCurrencies_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is tested first. The Processor writes at most one of Success and Err, so
        // normally only one is set.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the result held no usable field. One case is both fields being skipped by
        // Read because they arrived with a non-struct type.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetCurrencies failed: unknown result");
      }

      /// <summary>
      /// Same blocking pattern as GetCurrencies. Failures surface as exceptions from
      /// End_SendCurrencyRewardMessage, since there is no value to return.
      /// </summary>
      public void SendCurrencyRewardMessage(SendCurrencyRewardMessageRequest request) {
        IAsyncResult asyncResult = Begin_SendCurrencyRewardMessage(null, null, request);
        End_SendCurrencyRewardMessage(asyncResult);
      }

      public IAsyncResult Begin_SendCurrencyRewardMessage(AsyncCallback callback, object state, SendCurrencyRewardMessageRequest request) {
        return send_SendCurrencyRewardMessage(callback, state, request);
      }

      /// <summary>
      /// Returns nothing; a successful recv is the only sign the call worked.
      /// </summary>
      public void End_SendCurrencyRewardMessage(IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SendCurrencyRewardMessage();
      }

      /// <summary>
      /// Uses the message name "SendCurrencyRewardMessage", which must equal the key the Processor
      /// registered for this handler.
      /// </summary>
      public IAsyncResult send_SendCurrencyRewardMessage(AsyncCallback callback, object state, SendCurrencyRewardMessageRequest request) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCurrencyRewardMessage", Thrift.Protocol.TMessageType.Call, seqid_));
        SendCurrencyRewardMessage_args args = new SendCurrencyRewardMessage_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// This call has no Success field, so an empty result means success. Only an Exception
      /// message or a present Err makes it throw.
      /// </summary>
      public void recv_SendCurrencyRewardMessage() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        SendCurrencyRewardMessage_result result = new SendCurrencyRewardMessage_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Blocking wrapper. Any error from the reply is thrown out of this call through
      /// End_SendInboxMessage.
      /// </summary>
      public void SendInboxMessage(SendInboxMessageRequest request) {
        IAsyncResult asyncResult = Begin_SendInboxMessage(null, null, request);
        End_SendInboxMessage(asyncResult);
      }

      /// <summary>
      /// The callback, if any, fires when the flush finishes, not when the reply arrives.
      /// </summary>
      public IAsyncResult Begin_SendInboxMessage(AsyncCallback callback, object state, SendInboxMessageRequest request) {
        return send_SendInboxMessage(callback, state, request);
      }

      /// <summary>
      /// Must be called even with a callback, since the reply is read here and would otherwise stay
      /// unread on iprot_.
      /// </summary>
      public void End_SendInboxMessage(IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SendInboxMessage();
      }

      /// <summary>
      /// Framing is the same as the other send_* methods; only the message name and the args type
      /// change.
      /// </summary>
      public IAsyncResult send_SendInboxMessage(AsyncCallback callback, object state, SendInboxMessageRequest request) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SendInboxMessage", Thrift.Protocol.TMessageType.Call, seqid_));
        SendInboxMessage_args args = new SendInboxMessage_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Void reply handling: returns normally when Err is absent, even if the result struct
      /// carried no fields at all.
      /// </summary>
      public void recv_SendInboxMessage() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        SendInboxMessage_result result = new SendInboxMessage_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Blocking wrapper around the Begin_/End_ pair for GetRewardableDefinitionIds.
      /// </summary>
      public GetRewardableDefinitionIdsResponse GetRewardableDefinitionIds(GetRewardableDefinitionIdsRequest request) {
        IAsyncResult asyncResult = Begin_GetRewardableDefinitionIds(null, null, request);
        return End_GetRewardableDefinitionIds(asyncResult);
      }

      public IAsyncResult Begin_GetRewardableDefinitionIds(AsyncCallback callback, object state, GetRewardableDefinitionIdsRequest request) {
        return send_GetRewardableDefinitionIds(callback, state, request);
      }

      /// <summary>
      /// EndFlush before recv keeps the send and the receive in strict sequence on this Client.
      /// </summary>
      public GetRewardableDefinitionIdsResponse End_GetRewardableDefinitionIds(IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetRewardableDefinitionIds();
      }

      /// <summary>
      /// The request becomes field 1 of GetRewardableDefinitionIds_args. If the request is null,
      /// the field is omitted and the server sees a null request.
      /// </summary>
      public IAsyncResult send_GetRewardableDefinitionIds(AsyncCallback callback, object state, GetRewardableDefinitionIdsRequest request) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetRewardableDefinitionIds", Thrift.Protocol.TMessageType.Call, seqid_));
        GetRewardableDefinitionIds_args args = new GetRewardableDefinitionIds_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decoding as recv_GetCurrencies, with GetRewardableDefinitionIdsResponse as the value
      /// type.
      /// </summary>
      public GetRewardableDefinitionIdsResponse recv_GetRewardableDefinitionIds() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetRewardableDefinitionIds_result result = new GetRewardableDefinitionIds_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Only a non-null response counts as success. A server implementation that returned null
        // leads to the MissingResult exception below.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetRewardableDefinitionIds failed: unknown result");
      }

      /// <summary>
      /// Blocking wrapper for GetCurrencyIds. The reply is read on the calling thread.
      /// </summary>
      public GetCurrencyIdsResponse GetCurrencyIds(GetCurrencyIdsRequest request) {
        IAsyncResult asyncResult = Begin_GetCurrencyIds(null, null, request);
        return End_GetCurrencyIds(asyncResult);
      }

      public IAsyncResult Begin_GetCurrencyIds(AsyncCallback callback, object state, GetCurrencyIdsRequest request) {
        return send_GetCurrencyIds(callback, state, request);
      }

      /// <summary>
      /// Pairs with Begin_GetCurrencyIds. Calling it twice for one Begin would try to read a second
      /// reply that was never requested.
      /// </summary>
      public GetCurrencyIdsResponse End_GetCurrencyIds(IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetCurrencyIds();
      }

      /// <summary>
      /// Writes the whole message into the output protocol before the asynchronous flush starts.
      /// </summary>
      public IAsyncResult send_GetCurrencyIds(AsyncCallback callback, object state, GetCurrencyIdsRequest request) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCurrencyIds", Thrift.Protocol.TMessageType.Call, seqid_));
        GetCurrencyIds_args args = new GetCurrencyIds_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// An Exception-type reply, such as UnknownMethod from the Processor, is rethrown here as
      /// TApplicationException.
      /// </summary>
      public GetCurrencyIdsResponse recv_GetCurrencyIds() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetCurrencyIds_result result = new GetCurrencyIds_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetCurrencyIds failed: unknown result");
      }

      /// <summary>
      /// Returns the decoded map directly rather than a response struct.
      /// </summary>
      public Dictionary<string, List<string>> GetDefinitionIds(GetDefinitionIdsRequest request) {
        IAsyncResult asyncResult = Begin_GetDefinitionIds(null, null, request);
        return End_GetDefinitionIds(asyncResult);
      }

      public IAsyncResult Begin_GetDefinitionIds(AsyncCallback callback, object state, GetDefinitionIdsRequest request) {
        return send_GetDefinitionIds(callback, state, request);
      }

      /// <summary>
      /// The map comes straight from GetDefinitionIds_result.Success.
      /// </summary>
      public Dictionary<string, List<string>> End_GetDefinitionIds(IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetDefinitionIds();
      }

      /// <summary>
      /// The request is written as field 1, in the same layout as every other *_args struct.
      /// </summary>
      public IAsyncResult send_GetDefinitionIds(AsyncCallback callback, object state, GetDefinitionIdsRequest request) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetDefinitionIds", Thrift.Protocol.TMessageType.Call, seqid_));
        GetDefinitionIds_args args = new GetDefinitionIds_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// An empty map on the wire still gives a non-null, empty Dictionary after Read. That empty
      /// map is returned rather than raising MissingResult.
      /// </summary>
      public Dictionary<string, List<string>> recv_GetDefinitionIds() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetDefinitionIds_result result = new GetDefinitionIds_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetDefinitionIds failed: unknown result");
      }

    }
    /// <summary>
    /// Server-side dispatcher. It holds one handler per service method, keyed by the exact message
    /// name that Client writes.
    /// </summary>
    public class Processor : Thrift.TProcessor {
      /// <summary>
      /// Registers the six handlers. Any name missing from processMap_ is answered with an
      /// UnknownMethod exception by Process.
      /// </summary>
      public Processor(Iface iface) {
        iface_ = iface;
        processMap_["GetCurrencies"] = GetCurrencies_Process;
        processMap_["SendCurrencyRewardMessage"] = SendCurrencyRewardMessage_Process;
        processMap_["SendInboxMessage"] = SendInboxMessage_Process;
        processMap_["GetRewardableDefinitionIds"] = GetRewardableDefinitionIds_Process;
        processMap_["GetCurrencyIds"] = GetCurrencyIds_Process;
        processMap_["GetDefinitionIds"] = GetDefinitionIds_Process;
      }

      /// <summary>
      /// The implementation every handler calls. It is not null-checked, so a null iface fails on
      /// the first dispatched call.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// Handler signature: gets the caller's sequence id to echo back, with the message header
      /// already consumed from iprot.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      /// <summary>
      /// Maps a method name to its handler. Because the field is protected, a subclass can add or
      /// replace entries.
      /// </summary>
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Handles exactly one incoming message. Returns false only when an IOException escapes.
      /// Unknown methods and ServiceError results still return true. Other exceptions propagate to
      /// the caller.
      /// </summary>
      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        try {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue sets fn to null on a miss, which the next check depends on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unknown call's arguments are skipped as one struct, and the message end is read.
            // This keeps the input aligned on message boundaries before the error reply is
            // written.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The reply keeps the incoming name and SeqID but has type Exception. A Client recv_*
            // method turns it into a thrown TApplicationException.
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            // Flushed here because no handler runs to flush for this message.
            oprot.Transport.Flush();
            return true;
          }
          // The handler reads the args and writes and flushes its own reply.
          fn(msg.SeqID, iprot, oprot);
        } catch (IOException) {
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the args and ends the input message before running the implementation, so a slow
      /// implementation does not hold a half-read message. A missing field 1 reaches the
      /// implementation as a null request.
      /// </summary>
      public void GetCurrencies_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        GetCurrencies_args args = new GetCurrencies_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetCurrencies_result result = new GetCurrencies_result();
        try {
          // If the implementation returns null without throwing, the result has neither field and
          // the client raises MissingResult.
          result.Success = iface_.GetCurrencies(args.Request);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        // The Reply is written after a ServiceError as well. Its seqid is the one read from the
        // Call.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCurrencies", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// There is no return value, so a normal return yields an empty result, which the client
      /// accepts as success.
      /// </summary>
      public void SendCurrencyRewardMessage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        SendCurrencyRewardMessage_args args = new SendCurrencyRewardMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SendCurrencyRewardMessage_result result = new SendCurrencyRewardMessage_result();
        try {
          // Only ServiceError is turned into a reply. Any other exception leaves this method
          // before a reply is written.
          iface_.SendCurrencyRewardMessage(args.Request);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendCurrencyRewardMessage", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same flow as SendCurrencyRewardMessage_Process, with SendInboxMessage args and result
      /// types.
      /// </summary>
      public void SendInboxMessage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        SendInboxMessage_args args = new SendInboxMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        SendInboxMessage_result result = new SendInboxMessage_result();
        try {
          iface_.SendInboxMessage(args.Request);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendInboxMessage", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // The flush sends the reply as soon as it is written rather than waiting for later output.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Dispatches GetRewardableDefinitionIds. The returned response object becomes field 0 of the
      /// reply.
      /// </summary>
      public void GetRewardableDefinitionIds_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        GetRewardableDefinitionIds_args args = new GetRewardableDefinitionIds_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetRewardableDefinitionIds_result result = new GetRewardableDefinitionIds_result();
        try {
          result.Success = iface_.GetRewardableDefinitionIds(args.Request);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetRewardableDefinitionIds", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Dispatches GetCurrencyIds. A ServiceError replaces the return value with field 1 of the
      /// reply.
      /// </summary>
      public void GetCurrencyIds_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        GetCurrencyIds_args args = new GetCurrencyIds_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetCurrencyIds_result result = new GetCurrencyIds_result();
        try {
          result.Success = iface_.GetCurrencyIds(args.Request);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCurrencyIds", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The return value here is a map. A null map from the implementation is written as an empty
      /// result, and the client then raises MissingResult.
      /// </summary>
      public void GetDefinitionIds_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot) {
        GetDefinitionIds_args args = new GetDefinitionIds_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetDefinitionIds_result result = new GetDefinitionIds_result();
        try {
          result.Success = iface_.GetDefinitionIds(args.Request);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetDefinitionIds", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    /// <summary>
    /// Wrapper struct for the single argument of GetCurrencies. Client writes it and the Processor
    /// reads it.
    /// </summary>
    public class GetCurrencies_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetCurrencies_args() {
      }

      public GetCurrenciesRequest Request { get; set; }

      /// <summary>
      /// Reads fields until a Stop marker. Field 1 with struct type becomes Request. Field 1 with
      /// any other type is skipped, and so is every other id. If field 1 never arrives, Request
      /// stays null.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A fresh object is built each time the field appears, so a repeated field 1
                // replaces the earlier value.
                Request = new GetCurrenciesRequest();
                Request.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              // Unknown ids are skipped by their declared type, so a peer that sends extra fields
              // does not break decoding.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // ReadFieldEnd is called for skipped fields too, keeping each ReadFieldBegin balanced.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Field 1 is written only when Request is non-null. The Stop marker is always written, which
      /// is what ends Read's loop on the other side.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrencies_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          // Read matches fields by ID and type, not by this name.
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Compares by value. Object.Equals handles either Request being null, and any object that is
      /// not a GetCurrencies_args compares false.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetCurrencies_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// With one field the multiplier has no effect: 0 * 397 ^ h gives h. The hash is therefore
      /// Request's hash, or 0 when Request is null.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Request == null ? 0 : Request.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Null fields are left out entirely. The output is either GetCurrencies_args() or
      /// GetCurrencies_args(Request: ...).
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetCurrencies_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply wrapper: field 0 holds the return value and field 1 the declared ServiceError. Write
    /// sends at most one of them.
    /// </summary>
    public class GetCurrencies_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetCurrencies_result() {
      }

      public GetCurrenciesResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Uses the same skip rules as the args reader. A field 0 arriving with a non-struct type is
      /// dropped, which leaves Success null.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            // Field id 0 is reserved for the return value, so it never clashes with the error's id
            // 1.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new GetCurrenciesResponse();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// When both are set, Success wins and Err is not sent, so the caller sees only the success
      /// value.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrencies_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        } else if (Err != null) {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // With both fields null, only the Stop marker is written, giving an empty struct that
        // recv_GetCurrencies reports as MissingResult.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Both fields must match, and null equals null under Object.Equals.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetCurrencies_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Success, other.Success) && object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Worked case: if Success hashes to 5 and Err is null, the first step gives 5 and the second
      /// gives 5 * 397 ^ 0 = 1985. Overflow wraps in C#'s default unchecked context.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Success == null ? 0 : Success.GetHashCode());
        hashcode = (hashcode * 397) ^ (Err == null ? 0 : Err.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// When both fields are set, __first is false at Err, which adds the ", " separator:
      /// GetCurrencies_result(Success: ..., Err: ...).
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetCurrencies_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Argument wrapper for SendCurrencyRewardMessage. It has the same layout as the other *_args
    /// classes, with the request as struct field 1.
    /// </summary>
    public class SendCurrencyRewardMessage_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendCurrencyRewardMessage_args() {
      }

      public SendCurrencyRewardMessageRequest Request { get; set; }

      /// <summary>
      /// A Request left null by a missing field 1 is handed to the implementation as null by
      /// SendCurrencyRewardMessage_Process.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // Nested fields are read by the request type's own Read, which consumes up to its
                // own struct end.
                Request = new SendCurrencyRewardMessageRequest();
                Request.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Client.send_SendCurrencyRewardMessage calls this between WriteMessageBegin and
      /// WriteMessageEnd.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCurrencyRewardMessage_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equal when both Requests are equal, or both are null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SendCurrencyRewardMessage_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Gives the Request's hash, or 0 when the request is absent.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Request == null ? 0 : Request.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Prints SendCurrencyRewardMessage_args() when there is no request.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendCurrencyRewardMessage_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply wrapper for a call with no return value. It has no field 0, only field 1 for
    /// ServiceError.
    /// </summary>
    public class SendCurrencyRewardMessage_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendCurrencyRewardMessage_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// A field 0 sent by a peer falls into the default branch and is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// An empty struct here is the success signal that recv_SendCurrencyRewardMessage accepts.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCurrencyRewardMessage_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        
        if (Err != null) {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Two results with no error compare equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SendCurrencyRewardMessage_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// An error-free result hashes to 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Err == null ? 0 : Err.GetHashCode());
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendCurrencyRewardMessage_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Argument wrapper for SendInboxMessage, with the same field 1 layout as the other *_args
    /// classes.
    /// </summary>
    public class SendInboxMessage_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendInboxMessage_args() {
      }

      public SendInboxMessageRequest Request { get; set; }

      /// <summary>
      /// Every loop pass pairs ReadFieldBegin with ReadFieldEnd, skipped fields included, so the
      /// protocol's field state stays balanced.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new SendInboxMessageRequest();
                Request.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// The struct name is written for the protocol's benefit. Read on the other side ignores it
      /// and relies on field ids.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendInboxMessage_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Two args objects holding equal requests are equal even if they are different instances.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SendInboxMessage_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Request == null ? 0 : Request.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// The Request text comes from its own ToString.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendInboxMessage_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply wrapper for SendInboxMessage. Field 1 carries the ServiceError, and its absence means
    /// success.
    /// </summary>
    public class SendInboxMessage_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendInboxMessage_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// A ServiceError struct is decoded by its own Read, then thrown by recv_SendInboxMessage.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Written by SendInboxMessage_Process after the implementation returns or throws
      /// ServiceError.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendInboxMessage_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        
        if (Err != null) {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as SendInboxMessage_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Err's hash, or 0 when there is no error.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Err == null ? 0 : Err.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Prints SendInboxMessage_result() for a successful reply.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendInboxMessage_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Argument wrapper for GetRewardableDefinitionIds. The request is struct field 1.
    /// </summary>
    public class GetRewardableDefinitionIds_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetRewardableDefinitionIds_args() {
      }

      public GetRewardableDefinitionIdsRequest Request { get; set; }

      /// <summary>
      /// Decodes field 1 only when its type is Struct. Anything else is skipped, so a type mismatch
      /// leaves Request null instead of failing.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new GetRewardableDefinitionIdsRequest();
                Request.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Omits the field when Request is null, so the Processor reads an args struct with a null
      /// request.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetRewardableDefinitionIds_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Null-safe value comparison of the wrapped request.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetRewardableDefinitionIds_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Equals Request's hash, since one field is mixed into a start value of 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Request == null ? 0 : Request.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Shows the request only when one is set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetRewardableDefinitionIds_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply wrapper for GetRewardableDefinitionIds: the response in field 0 or a ServiceError in
    /// field 1.
    /// </summary>
    public class GetRewardableDefinitionIds_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetRewardableDefinitionIds_result() {
      }

      public GetRewardableDefinitionIdsResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Both fields are decoded when both arrive. Which one the client uses is decided by the
      /// order of checks in recv_GetRewardableDefinitionIds.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new GetRewardableDefinitionIdsResponse();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes only one branch of Success or Err. This matches the way the client reads the reply.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetRewardableDefinitionIds_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        } else if (Err != null) {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Results match only when both the response and the error match.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetRewardableDefinitionIds_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Success, other.Success) && object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Worked case: Success null and Err hashing to 7 gives 0 after the first step, then 0 * 397
      /// ^ 7 = 7.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Success == null ? 0 : Success.GetHashCode());
        hashcode = (hashcode * 397) ^ (Err == null ? 0 : Err.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Lists only the non-null fields, in field order.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetRewardableDefinitionIds_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Argument wrapper for GetCurrencyIds, with the request as struct field 1.
    /// </summary>
    public class GetCurrencyIds_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetCurrencyIds_args() {
      }

      public GetCurrencyIdsRequest Request { get; set; }

      /// <summary>
      /// Reads until Stop. Field 1 becomes Request when it is a struct, and all else is skipped by
      /// type.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new GetCurrencyIdsRequest();
                Request.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// The Stop marker is written even when the struct has no fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrencyIds_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// A reference match returns true before the request comparison runs.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetCurrencyIds_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// One-field hash, equal to the request's own hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Request == null ? 0 : Request.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Empty parentheses mean no request was set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetCurrencyIds_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply wrapper for GetCurrencyIds: field 0 for the response, field 1 for ServiceError.
    /// </summary>
    public class GetCurrencyIds_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetCurrencyIds_result() {
      }

      public GetCurrencyIdsResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// A stream holding field 0 twice keeps the later value, since each occurrence creates a new
      /// response object.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new GetCurrencyIdsResponse();
                Success.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// With Success set, any Err on the same object is not written.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrencyIds_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        } else if (Err != null) {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Compares the response and the error by value.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetCurrencyIds_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Success, other.Success) && object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Mixes the Success hash and then the Err hash, so swapping their values would change the
      /// result.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Success == null ? 0 : Success.GetHashCode());
        hashcode = (hashcode * 397) ^ (Err == null ? 0 : Err.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Fields are joined with ", " only when both are present.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetCurrencyIds_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Argument wrapper for GetDefinitionIds, with the request as struct field 1.
    /// </summary>
    public class GetDefinitionIds_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetDefinitionIds_args() {
      }

      public GetDefinitionIdsRequest Request { get; set; }

      /// <summary>
      /// A missing or mistyped field 1 leaves Request null after the Stop marker.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new GetDefinitionIdsRequest();
                Request.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Field 1 is written with Struct type, which is the only type the matching Read accepts.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDefinitionIds_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Value comparison of the wrapped request, with null handled.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetDefinitionIds_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Equals the request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        hashcode = (hashcode * 397) ^ (Request == null ? 0 : Request.GetHashCode());
        return hashcode;
      }

      /// <summary>
      /// Shows the request, if any, by its ToString.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetDefinitionIds_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Unlike the other results, the return value is a map from string to a list of strings. It is
    /// encoded as a Thrift map whose values are lists.
    /// </summary>
    public class GetDefinitionIds_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetDefinitionIds_result() {
      }

      /// <summary>
      /// Keys are strings and each value is a list of strings.
      /// </summary>
      public Dictionary<string, List<string>> Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              // Only a Map-typed field 0 is decoded. The dictionary is created before the header
              // is read, so a zero-count map leaves Success non-null and empty.
              if (field.Type == Thrift.Protocol.TType.Map) {
                {
                  Success = new Dictionary<string, List<string>>();
                  Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
                  // The entry count comes from the map header. Each entry is a string key followed
                  // by a whole list.
                  for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                  {
                    string _key2;
                    List<string> _val3;
                    _key2 = iprot.ReadString();
                    {
                      _val3 = new List<string>();
                      // Each value list has its own header and count. For example, a count of 2
                      // reads two strings, in order.
                      Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                      for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                      {
                        string _elem6;
                        _elem6 = iprot.ReadString();
                        _val3.Add(_elem6);
                      }
                      iprot.ReadListEnd();
                    }
                    // Uses indexer assignment, so a key repeated on the wire keeps the last list
                    // read instead of throwing as Add would.
                    Success[_key2] = _val3;
                  }
                  // The map end is read after the last entry, before the field end in the loop
                  // below.
                  iprot.ReadMapEnd();
                }
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the map field when Success is non-null, and otherwise the error. With neither set,
      /// it writes an empty struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDefinitionIds_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Map;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            // The header states the String key type, the List value type and the entry count
            // before any entry. Changing Success during the write makes the foreach throw
            // InvalidOperationException.
            oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.List, Success.Count));
            foreach (string _iter7 in Success.Keys)
            {
              oprot.WriteString(_iter7);
              {
                // Each list header gives the String element type and that key's list count. A null
                // list for a key throws NullReferenceException here at Count.
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Success[_iter7].Count));
                foreach (string _iter8 in Success[_iter7])
                {
                  oprot.WriteString(_iter8);
                }
                oprot.WriteListEnd();
              }
            }
            // Closes the map after every key and its list have been written.
            oprot.WriteMapEnd();
          }
          oprot.WriteFieldEnd();
        } else if (Err != null) {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// The dictionary is compared through TCollections.Equals, and Err through Object.Equals.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetDefinitionIds_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return 
          TCollections.Equals(Success, other.Success) && object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        // The map's hash is taken from TCollections.GetHashCode instead of the dictionary's own
        // GetHashCode.
        hashcode = (hashcode * 397) ^ (Success == null ? 0 : TCollections.GetHashCode(Success));
        hashcode = (hashcode * 397) ^ (Err == null ? 0 : Err.GetHashCode());
        return hashcode;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetDefinitionIds_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          // The dictionary is appended as an object, so StringBuilder calls Dictionary's ToString.
          // That prints the type name rather than the entries.
          __sb.Append(Success);
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

  }
}
