/*
 * Carries four rule-layer calls between a caller and a service over Thrift protocols. On the
 * calling side, Client turns each call into a Call message. Its send_ method writes the method
 * name, the sequence number and an _args struct holding the request, then starts a flush. Its End_
 * method waits for that flush, and recv_ reads the reply, returning Success or throwing the Err or
 * an application exception. On the serving side, Processor reads the message name and picks a
 * handler from a name-keyed map; the handler decodes the _args, calls the Iface implementation and
 * writes a Reply holding a _result struct. The _args and _result classes are the wire structs both
 * sides share, each encoding its members as numbered fields closed by a stop marker.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Dalrovik.Beast.GameRules
{
  public class GameRulesService {
    /// <summary>
    /// Contract shared by Client and by the server-side implementation given to Processor. Each
    /// call has a blocking form plus a Begin_/End_ pair; in Client the blocking form is Begin_
    /// followed at once by End_. A ServiceError thrown by an implementation travels back to the
    /// caller as the Err of the matching _result.
    /// </summary>
    public interface Iface {
      Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse GetSubscribedRuleLayersForGame(Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest request);
      IAsyncResult Begin_GetSubscribedRuleLayersForGame(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest request);
      Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse End_GetSubscribedRuleLayersForGame(IAsyncResult asyncResult);
      Dalrovik.Beast.GameRules.RuleLayersResponse SubscribeToRuleLayers(Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest request);
      IAsyncResult Begin_SubscribeToRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest request);
      Dalrovik.Beast.GameRules.RuleLayersResponse End_SubscribeToRuleLayers(IAsyncResult asyncResult);
      /// <summary>
      /// Returns nothing: success is signalled only by the absence of an error in the reply.
      /// </summary>
      void UnsubscribeFromRuleLayers(Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest request);
      IAsyncResult Begin_UnsubscribeFromRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest request);
      void End_UnsubscribeFromRuleLayers(IAsyncResult asyncResult);
      Dalrovik.Beast.GameRules.RuleLayersResponse GetAvailableRuleLayers(Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest request);
      IAsyncResult Begin_GetAvailableRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest request);
      Dalrovik.Beast.GameRules.RuleLayersResponse End_GetAvailableRuleLayers(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Caller-side stub bound to one input and one output protocol. A reply is read straight from
    /// iprot_, with no lookup by sequence number. So each Begin_ must be finished by its End_
    /// before the next call starts on the same instance; otherwise a reply would be decoded as the
    /// answer to the wrong call.
    /// </summary>
    public class Client : IDisposable, GameRulesService.Iface {
      /// <summary>
      /// Uses one protocol for both directions, for example over a duplex transport; both fields
      /// then hold the same object.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Replies are read from iprot_ and requests are written to oprot_; Dispose releases both.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence number stamped on each outgoing Call message. It is protected and no code in
      /// Client assigns it, so it holds whatever a subclass sets (zero by default).
      /// </summary>
      protected int seqid_;

      public Thrift.Protocol.TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      public Thrift.Protocol.TProtocol OutputProtocol
      {
        get { return oprot_; }
      }


      #region " IDisposable Support "
      /// <summary>
      /// Set by the first Dispose(bool) call so that later calls skip releasing the protocols.
      /// </summary>
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        Dispose(true);
      }
      

      /// <summary>
      /// Protocols are released only when disposing is true and only on the first call. The flag is
      /// set in every case, so a later call does nothing even if the first had disposing false.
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
        _IsDisposed = true;
      }
      #endregion


      
      /// <summary>
      /// Starts the call without waiting: the request is serialized in full before this returns,
      /// and only the transport flush runs asynchronously, completing through callback with state.
      /// </summary>
      public IAsyncResult Begin_GetSubscribedRuleLayersForGame(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest request)
      {
        return send_GetSubscribedRuleLayersForGame(callback, state, request);
      }

      public Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse End_GetSubscribedRuleLayersForGame(IAsyncResult asyncResult)
      {
        // Waits for the flush started by Begin_ to finish, so any transport error from sending
        // surfaces here, before the reply is read from the input protocol.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetSubscribedRuleLayersForGame();
      }

      /// <summary>
      /// Blocking form: Begin_ runs with no callback or state and End_ follows at once, so the
      /// calling thread waits first for the flush and then for the reply.
      /// </summary>
      public Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse GetSubscribedRuleLayersForGame(Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest request)
      {
        var asyncResult = Begin_GetSubscribedRuleLayersForGame(null, null, request);
        return End_GetSubscribedRuleLayersForGame(asyncResult);
      }

      /// <summary>
      /// Writes a complete Call envelope: a header with the method name the Processor dispatches
      /// on, the _args struct with the request as field 1, and the message end. A null request goes
      /// out as an empty struct, because _args.Write leaves out a null Request.
      /// </summary>
      public IAsyncResult send_GetSubscribedRuleLayersForGame(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetSubscribedRuleLayersForGame", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetSubscribedRuleLayersForGame_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The returned IAsyncResult is the handle End_ must pass to EndFlush to finish the send.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse recv_GetSubscribedRuleLayersForGame()
      {
        // An Exception-type message carries a TApplicationException instead of a _result. It is
        // read and the message is closed before throwing, which leaves the input positioned after
        // this message.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetSubscribedRuleLayersForGame_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked before Err; the server writes only one of them. Example: a reply with
        // field 0 returns it, a reply with only field 1 throws that ServiceError, and a reply with
        // neither falls through to MissingResult.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply struct held neither field, for example when the peer sent only
        // the stop marker.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetSubscribedRuleLayersForGame failed: unknown result");
      }

      /// <summary>
      /// Same split as the other Begin_ methods; End_SubscribeToRuleLayers must receive the handle
      /// returned here.
      /// </summary>
      public IAsyncResult Begin_SubscribeToRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest request)
      {
        return send_SubscribeToRuleLayers(callback, state, request);
      }

      public Dalrovik.Beast.GameRules.RuleLayersResponse End_SubscribeToRuleLayers(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_SubscribeToRuleLayers();
      }

      /// <summary>
      /// Returns the RuleLayersResponse sent as Success; a ServiceError raised by the service is
      /// rethrown here from Err.
      /// </summary>
      public Dalrovik.Beast.GameRules.RuleLayersResponse SubscribeToRuleLayers(Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest request)
      {
        var asyncResult = Begin_SubscribeToRuleLayers(null, null, request);
        return End_SubscribeToRuleLayers(asyncResult);
      }

      public IAsyncResult send_SubscribeToRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest request)
      {
        // The method name must match the key registered in Processor's map, or the server answers
        // with UnknownMethod.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SubscribeToRuleLayers", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new SubscribeToRuleLayers_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.GameRules.RuleLayersResponse recv_SubscribeToRuleLayers()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new SubscribeToRuleLayers_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "SubscribeToRuleLayers failed: unknown result");
      }

      public IAsyncResult Begin_UnsubscribeFromRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest request)
      {
        return send_UnsubscribeFromRuleLayers(callback, state, request);
      }

      /// <summary>
      /// There is no value to return, but recv_ must still run so the reply is consumed from the
      /// input and any error is raised.
      /// </summary>
      public void End_UnsubscribeFromRuleLayers(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_UnsubscribeFromRuleLayers();
      }

      public void UnsubscribeFromRuleLayers(Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest request)
      {
        var asyncResult = Begin_UnsubscribeFromRuleLayers(null, null, request);
        End_UnsubscribeFromRuleLayers(asyncResult);

      }

      public IAsyncResult send_UnsubscribeFromRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("UnsubscribeFromRuleLayers", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new UnsubscribeFromRuleLayers_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Unlike the other recv_ methods there is no Success field. After the exception-message
      /// check, a reply whose Err is null means the unsubscribe completed, so an empty result
      /// struct is a normal outcome here, not a MissingResult.
      /// </summary>
      public void recv_UnsubscribeFromRuleLayers()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new UnsubscribeFromRuleLayers_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      public IAsyncResult Begin_GetAvailableRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest request)
      {
        return send_GetAvailableRuleLayers(callback, state, request);
      }

      public Dalrovik.Beast.GameRules.RuleLayersResponse End_GetAvailableRuleLayers(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetAvailableRuleLayers();
      }

      /// <summary>
      /// Same flow as the other blocking calls. RuleLayersResponse is also the reply type of
      /// SubscribeToRuleLayers, so both calls decode Success with the same struct.
      /// </summary>
      public Dalrovik.Beast.GameRules.RuleLayersResponse GetAvailableRuleLayers(Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest request)
      {
        var asyncResult = Begin_GetAvailableRuleLayers(null, null, request);
        return End_GetAvailableRuleLayers(asyncResult);
      }

      public IAsyncResult send_GetAvailableRuleLayers(AsyncCallback callback, object state, Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest request)
      {
        // Header, args and end are written into the output protocol right away; the bytes are sent
        // by BeginFlush.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetAvailableRuleLayers", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetAvailableRuleLayers_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.GameRules.RuleLayersResponse recv_GetAvailableRuleLayers()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetAvailableRuleLayers_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetAvailableRuleLayers failed: unknown result");
      }

    }
    /// <summary>
    /// Server-side dispatcher that wraps an Iface implementation. Each Process call reads one
    /// incoming message and, unless an exception escapes, writes one reply message for it.
    /// </summary>
    public class Processor : Thrift.TProcessor {
      /// <summary>
      /// Registers one handler per method name; Process answers any name not in this map with
      /// UnknownMethod. A subclass can add entries through the protected processMap_.
      /// </summary>
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["GetSubscribedRuleLayersForGame"] = GetSubscribedRuleLayersForGame_Process;
        processMap_["SubscribeToRuleLayers"] = SubscribeToRuleLayers_Process;
        processMap_["UnsubscribeFromRuleLayers"] = UnsubscribeFromRuleLayers_Process;
        processMap_["GetAvailableRuleLayers"] = GetAvailableRuleLayers_Process;
      }

      /// <summary>
      /// Signature shared by every handler: the sequence number from the incoming header is echoed
      /// in the reply header.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      private Iface iface_;
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Returns true when a message was handled, including one with an unknown name. It returns
      /// false only when an IOException is thrown, so a serving loop can stop on a broken
      /// connection. Any other exception, such as a handler failure that is not a ServiceError,
      /// propagates to the caller of Process.
      /// </summary>
      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try
        {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null when the name is absent, which the check below relies on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The arguments of the unknown call are skipped as one struct, so the input reaches
            // this message's end and the next message can be read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '"+msg.Name+"'");
            // The exception reply reuses the incoming name and sequence number, and it is flushed
            // here because no handler will run for this message.
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          // The handler reads the rest of the message and writes and flushes its own reply, so
          // Process has nothing left to do after it returns.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          return false;
        }
        return true;
      }

      /// <summary>
      /// Decodes the request and ends the incoming message before calling the implementation. A
      /// ServiceError is caught and stored as Err; Success then stays null, so the reply carries
      /// only field 1 and the client rethrows it. Any other exception leaves this method before a
      /// reply is written.
      /// </summary>
      public void GetSubscribedRuleLayersForGame_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new GetSubscribedRuleLayersForGame_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetSubscribedRuleLayersForGame_result();
        try
        {
          // If the implementation returns null without throwing, neither field is written and the
          // client raises MissingResult.
          result.Success = iface_.GetSubscribedRuleLayersForGame(args.Request);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        // The reply header repeats the method name and the caller's seqid with type Reply; Flush
        // sends it synchronously.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetSubscribedRuleLayersForGame", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void SubscribeToRuleLayers_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new SubscribeToRuleLayers_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new SubscribeToRuleLayers_result();
        try
        {
          // The returned RuleLayersResponse becomes field 0 of the reply unless the call throws.
          result.Success = iface_.SubscribeToRuleLayers(args.Request);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SubscribeToRuleLayers", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void UnsubscribeFromRuleLayers_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new UnsubscribeFromRuleLayers_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new UnsubscribeFromRuleLayers_result();
        try
        {
          // There is no return value to store: on success an empty result with no Err is written,
          // and the client reads that as a completed call.
          iface_.UnsubscribeFromRuleLayers(args.Request);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("UnsubscribeFromRuleLayers", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void GetAvailableRuleLayers_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new GetAvailableRuleLayers_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetAvailableRuleLayers_result();
        try
        {
          result.Success = iface_.GetAvailableRuleLayers(args.Request);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetAvailableRuleLayers", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    #region Arguments

    /// <summary>
    /// Wire struct for the call's arguments, with one optional struct field, ID 1. All four _args
    /// classes share this shape and differ only in the request type.
    /// </summary>
    public class GetSubscribedRuleLayersForGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSubscribedRuleLayersForGame_args() {
      }

      /// <summary>
      /// Stays null until Read sees a struct-typed field 1 or a caller assigns it; Write leaves a
      /// null value out.
      /// </summary>
      public Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest Request { get; set; }

      /// <summary>
      /// Reads fields until the stop marker. Field 1 is accepted only with struct type. Any field
      /// with another ID, or field 1 with a different type, is skipped whole, so extra fields from
      /// the peer do not break decoding. If field 1 appears twice, the later one replaces the
      /// earlier.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
          // A stop marker has no body, so the loop leaves here, and ReadFieldEnd runs only after a
          // real field.
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameRequest();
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
      /// Writes the struct header, then field 1 only when Request is set, then the stop marker that
      /// Read uses to end its loop.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSubscribedRuleLayersForGame_args");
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
      /// Compares Request with Object.Equals, which treats two null Requests as equal and otherwise
      /// defers to the request type's Equals.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetSubscribedRuleLayersForGame_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Folds each member's hash as hash * 397 XOR memberHash, starting from 0. With one member
      /// the result is that member's hash, or 0 when Request is null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Request != null ?  Request.GetHashCode() : 0);
        return hash;
      }

      /// <summary>
      /// Lists only non-null members, so an empty args prints as
      /// GetSubscribedRuleLayersForGame_args().
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetSubscribedRuleLayersForGame_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request!= null ? Request.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Same layout and rules as GetSubscribedRuleLayersForGame_args, carrying a
    /// SubscribeToRuleLayersRequest as field 1.
    /// </summary>
    public class SubscribeToRuleLayers_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SubscribeToRuleLayers_args() {
      }

      public Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest Request { get; set; }

      /// <summary>
      /// Only a struct-typed field 1 sets Request; unknown or mistyped fields are skipped without
      /// error.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.GameRules.SubscribeToRuleLayersRequest();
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
      /// The ID written here is what the peer's Read switches on to pick the member.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SubscribeToRuleLayers_args");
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

      public override bool Equals(object that) {
        var other = that as SubscribeToRuleLayers_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Request != null ?  Request.GetHashCode() : 0);
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SubscribeToRuleLayers_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request!= null ? Request.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Args struct for UnsubscribeFromRuleLayers, with the same one-field layout under ID 1.
    /// </summary>
    public class UnsubscribeFromRuleLayers_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public UnsubscribeFromRuleLayers_args() {
      }

      public Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest Request { get; set; }

      /// <summary>
      /// If the stream holds only the stop marker, Request stays null, and the Processor passes
      /// that null on to the implementation.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.GameRules.UnsubscribeFromRuleLayersRequest();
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UnsubscribeFromRuleLayers_args");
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

      public override bool Equals(object that) {
        var other = that as UnsubscribeFromRuleLayers_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Request != null ?  Request.GetHashCode() : 0);
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("UnsubscribeFromRuleLayers_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request!= null ? Request.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Args struct for GetAvailableRuleLayers, with the one-field layout of the other _args
    /// classes.
    /// </summary>
    public class GetAvailableRuleLayers_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetAvailableRuleLayers_args() {
      }

      public Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.GameRules.GetAvailableRuleLayersRequest();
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAvailableRuleLayers_args");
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

      public override bool Equals(object that) {
        var other = that as GetAvailableRuleLayers_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Request != null ?  Request.GetHashCode() : 0);
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetAvailableRuleLayers_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request!= null ? Request.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    #endregion


    #region Results

    /// <summary>
    /// Wire struct for a reply: Success as field 0 and Err as field 1, both optional structs. The
    /// recv_ methods and the handlers agree on this meaning: field 0 holds the return value and
    /// field 1 holds the ServiceError.
    /// </summary>
    public class GetSubscribedRuleLayersForGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSubscribedRuleLayersForGame_result() {
      }

      /// <summary>
      /// Set by the handler from the implementation's return value, or by Read from field 0.
      /// </summary>
      public Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse Success { get; set; }
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Decodes fields 0 and 1 when they have struct type and skips anything else. Both members
      /// can end up set if the peer sent both, and the client's recv_ then prefers Success.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.GameRules.GetSubscribedRuleLayersForGameResponse();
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
      /// Writes at most one field: Success when it is non-null, otherwise Err when it is non-null,
      /// otherwise only the stop marker. Example: with both set, only Success goes out and the
      /// caller never sees the Err.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSubscribedRuleLayersForGame_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        } else if (this.Err != null) {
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
        var other = that as GetSubscribedRuleLayersForGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both members must match under Object.Equals, so a result holding only Success never
        // equals one holding only Err.
        return System.Object.Equals(Success, other.Success) && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Worked example: with Success hashing to 5 and Err null, the steps give 0*397^5 = 5, then
      /// 5*397^0 = 1985. With Err hashing to 5 and Success null, they give 0, then 0*397^5 = 5, so
      /// the result depends on which member holds the value. Multiplication wraps on overflow in
      /// C#'s default unchecked context.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Success != null ?  Success.GetHashCode() : 0);
        hash = (hash * 397) ^ (Err != null ?  Err.GetHashCode() : 0);
        return hash;
      }

      /// <summary>
      /// Prints the members that are set, with a comma between them when both are, for example
      /// GetSubscribedRuleLayersForGame_result(Success: ..., Err: ...).
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetSubscribedRuleLayersForGame_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success!= null ? Success.ToString() : "<null>");
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err!= null ? Err.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply struct for SubscribeToRuleLayers, with the same Success-0 and Err-1 layout; Success is
    /// a RuleLayersResponse.
    /// </summary>
    public class SubscribeToRuleLayers_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SubscribeToRuleLayers_result() {
      }

      public Dalrovik.Beast.GameRules.RuleLayersResponse Success { get; set; }
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.GameRules.RuleLayersResponse();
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
      /// Because of the else-if, a result with both members set would send only Success. The
      /// handlers here set Err only when the call threw, and Success is then still null.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SubscribeToRuleLayers_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        } else if (this.Err != null) {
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
        var other = that as SubscribeToRuleLayers_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success) && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Success != null ?  Success.GetHashCode() : 0);
        hash = (hash * 397) ^ (Err != null ?  Err.GetHashCode() : 0);
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SubscribeToRuleLayers_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success!= null ? Success.ToString() : "<null>");
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err!= null ? Err.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply struct for the call that returns nothing: it has only Err, as field 1. With no error,
    /// it is written as the stop marker alone.
    /// </summary>
    public class UnsubscribeFromRuleLayers_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public UnsubscribeFromRuleLayers_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// A field 0 sent by a peer falls into the default branch and is skipped, since this call has
      /// no return value.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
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
      /// Writes Err when it is set and always writes the stop marker; the client reads the
      /// stop-only form as success.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UnsubscribeFromRuleLayers_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (this.Err != null) {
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
        var other = that as UnsubscribeFromRuleLayers_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Err != null ?  Err.GetHashCode() : 0);
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("UnsubscribeFromRuleLayers_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err!= null ? Err.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply struct for GetAvailableRuleLayers, laid out like SubscribeToRuleLayers_result, with
    /// RuleLayersResponse as Success.
    /// </summary>
    public class GetAvailableRuleLayers_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetAvailableRuleLayers_result() {
      }

      public Dalrovik.Beast.GameRules.RuleLayersResponse Success { get; set; }
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Same decoding as the other result structs: struct-typed fields 0 and 1 fill Success and
      /// Err, and anything else is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field;
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.GameRules.RuleLayersResponse();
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
      /// Same precedence as the other result writers: Success first, and Err only when Success is
      /// null.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAvailableRuleLayers_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        } else if (this.Err != null) {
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
        var other = that as GetAvailableRuleLayers_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success) && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        hash = (hash * 397) ^ (Success != null ?  Success.GetHashCode() : 0);
        hash = (hash * 397) ^ (Err != null ?  Err.GetHashCode() : 0);
        return hash;
      }

      /// <summary>
      /// An empty reply prints as GetAvailableRuleLayers_result().
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetAvailableRuleLayers_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success!= null ? Success.ToString() : "<null>");
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err!= null ? Err.ToString() : "<null>");
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    #endregion
  }
}
