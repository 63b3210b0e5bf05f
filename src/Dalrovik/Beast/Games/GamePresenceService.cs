/*
 * Defines four remote game-presence operations and a client that invokes them over Thrift
 * protocols, plus the argument and result structs each call travels in. Every call follows one
 * path. Begin_X calls send_X, which wraps the request as field 1 of an X_args struct, writes a
 * Call message and starts an asynchronous flush. End_X completes the flush and calls recv_X, which
 * reads the reply into an X_result. It then returns Success, throws Err, or throws a
 * missing-result error. The blocking X just pairs Begin_X with End_X. All calls on one client
 * share the same input and output protocols.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GamePresenceService {
    /// <summary>
    /// Each operation has three forms: a blocking one, a Begin that takes a callback and state, and
    /// an End that takes the IAsyncResult from Begin and yields what the blocking form returns.
    /// </summary>
    public interface Iface {
      void UpdateGamePresence(Dalrovik.Beast.Games.UpdateGamePresenceRequest request);
      IAsyncResult Begin_UpdateGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.UpdateGamePresenceRequest request);
      void End_UpdateGamePresence(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.GetGamePresenceResponse GetGamePresence(Dalrovik.Beast.Games.GetGamePresenceRequest request);
      IAsyncResult Begin_GetGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamePresenceRequest request);
      Dalrovik.Beast.Games.GetGamePresenceResponse End_GetGamePresence(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.GetGamePresenceResponse GetGamePresenceByLinks(Dalrovik.Beast.Games.GetGamePresenceByLinksRequest request);
      IAsyncResult Begin_GetGamePresenceByLinks(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamePresenceByLinksRequest request);
      Dalrovik.Beast.Games.GetGamePresenceResponse End_GetGamePresenceByLinks(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.GetLastModifiedForLinksResponse GetLastModifiedForLinks(Dalrovik.Beast.Games.GetLastModifiedForLinksRequest request);
      IAsyncResult Begin_GetLastModifiedForLinks(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLastModifiedForLinksRequest request);
      Dalrovik.Beast.Games.GetLastModifiedForLinksResponse End_GetLastModifiedForLinks(IAsyncResult asyncResult);
    }

    /// <summary>
    /// The client keeps no per-call state of its own. The IAsyncResult handed out by each Begin
    /// comes from the output transport's BeginFlush, and the matching End must receive that same
    /// object.
    /// </summary>
    public class Client : IDisposable, GamePresenceService.Iface {
      /// <summary>
      /// Uses one protocol for both directions, so requests and replies go through the same object.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Stores the reading and writing protocols as given, without checks. Dispose skips either
      /// one if it is null.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sent as the sequence id of every call message; this class reads it but never assigns it.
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
      /// Set by the first Dispose(bool) call of any kind; once true, later calls release nothing.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// The protocols are disposed only when disposing is true on the first call. A first call
      /// with disposing false still sets the flag, so a later Dispose() leaves the protocols
      /// undisposed.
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
      /// Only writes the request and starts the flush; callback and state pass straight to the
      /// transport, and no reply is read until End.
      /// </summary>
      public IAsyncResult Begin_UpdateGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.UpdateGamePresenceRequest request)
      {
        return send_UpdateGamePresence(callback, state, request);
      }

      /// <summary>
      /// EndFlush finishes the write started in Begin. The reply is then read synchronously from
      /// the input protocol, so this blocks until the server answers.
      /// </summary>
      public void End_UpdateGamePresence(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_UpdateGamePresence();
      }

      /// <summary>
      /// Null callback and state start the flush without notification; End then waits on it
      /// immediately.
      /// </summary>
      public void UpdateGamePresence(Dalrovik.Beast.Games.UpdateGamePresenceRequest request)
      {
        var asyncResult = Begin_UpdateGamePresence(null, null, request);
        End_UpdateGamePresence(asyncResult);
      }

      /// <summary>
      /// The message carries the name UpdateGamePresence, type Call and seqid_. A null request
      /// produces an args struct with no fields, since Write leaves out a null Request.
      /// </summary>
      public IAsyncResult send_UpdateGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.UpdateGamePresenceRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("UpdateGamePresence", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new UpdateGamePresence_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads whatever message comes next without comparing its name or sequence id to this call.
      /// Each End must therefore run in the order the calls were sent for replies to reach the
      /// right caller.
      /// </summary>
      public void recv_UpdateGamePresence()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          // ReadMessageEnd runs before the throw so the protocol moves past this message and the
          // next call starts at a clean boundary.
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new UpdateGamePresence_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // With no return value there is no success field, so a reply without Err counts as
        // success. A ServiceError from the server is rethrown as it was read.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Same send path as the other Begins; the returned IAsyncResult must be passed to
      /// End_GetGamePresence.
      /// </summary>
      public IAsyncResult Begin_GetGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamePresenceRequest request)
      {
        return send_GetGamePresence(callback, state, request);
      }

      /// <summary>
      /// The returned response comes from recv_GetGamePresence after the flush completes; any error
      /// in the reply surfaces here as an exception.
      /// </summary>
      public Dalrovik.Beast.Games.GetGamePresenceResponse End_GetGamePresence(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGamePresence();
      }

      /// <summary>
      /// Blocking form: sends and then waits for and reads the reply on the calling thread.
      /// </summary>
      public Dalrovik.Beast.Games.GetGamePresenceResponse GetGamePresence(Dalrovik.Beast.Games.GetGamePresenceRequest request)
      {
        var asyncResult = Begin_GetGamePresence(null, null, request);
        return End_GetGamePresence(asyncResult);
      }

      /// <summary>
      /// The request is written as field 1 of GetGamePresence_args inside a Call message named
      /// GetGamePresence.
      /// </summary>
      public IAsyncResult send_GetGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamePresenceRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGamePresence", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGamePresence_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// An Exception-type message means the server sent a TApplicationException instead of a
      /// result; it is read, the message is closed, and it is thrown.
      /// </summary>
      public Dalrovik.Beast.Games.GetGamePresenceResponse recv_GetGamePresence()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGamePresence_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked before Err, so a reply carrying both returns the response and ignores
        // the error.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply has neither a success nor an error field, for example an empty
        // result struct; this reports it as a MissingResult application error.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGamePresence failed: unknown result");
      }

      /// <summary>
      /// Starts a GetGamePresenceByLinks call; the request object is wrapped, not copied field by
      /// field, so it is serialized at this point.
      /// </summary>
      public IAsyncResult Begin_GetGamePresenceByLinks(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamePresenceByLinksRequest request)
      {
        return send_GetGamePresenceByLinks(callback, state, request);
      }

      /// <summary>
      /// Completes the flush and reads the reply. The result type is GetGamePresenceResponse, the
      /// same one GetGamePresence returns.
      /// </summary>
      public Dalrovik.Beast.Games.GetGamePresenceResponse End_GetGamePresenceByLinks(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGamePresenceByLinks();
      }

      /// <summary>
      /// Blocking form of the by-links lookup; only the request type and message name differ from
      /// GetGamePresence.
      /// </summary>
      public Dalrovik.Beast.Games.GetGamePresenceResponse GetGamePresenceByLinks(Dalrovik.Beast.Games.GetGamePresenceByLinksRequest request)
      {
        var asyncResult = Begin_GetGamePresenceByLinks(null, null, request);
        return End_GetGamePresenceByLinks(asyncResult);
      }

      /// <summary>
      /// Writes a Call message named GetGamePresenceByLinks with the request in field 1 of its args
      /// struct.
      /// </summary>
      public IAsyncResult send_GetGamePresenceByLinks(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamePresenceByLinksRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGamePresenceByLinks", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGamePresenceByLinks_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Handles the reply in the same order as the other receivers: application exception first,
      /// then Success, then Err, then missing result.
      /// </summary>
      public Dalrovik.Beast.Games.GetGamePresenceResponse recv_GetGamePresenceByLinks()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGamePresenceByLinks_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A non-null Success is returned even if Err was also present in the reply.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Thrown when both fields are absent; the message names the operation so the failing call
        // can be identified.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGamePresenceByLinks failed: unknown result");
      }

      /// <summary>
      /// Starts a GetLastModifiedForLinks call by writing and flushing the request; the reply stays
      /// unread until End.
      /// </summary>
      public IAsyncResult Begin_GetLastModifiedForLinks(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLastModifiedForLinksRequest request)
      {
        return send_GetLastModifiedForLinks(callback, state, request);
      }

      /// <summary>
      /// Finishes the flush and then reads this call's reply, returning a
      /// GetLastModifiedForLinksResponse or throwing.
      /// </summary>
      public Dalrovik.Beast.Games.GetLastModifiedForLinksResponse End_GetLastModifiedForLinks(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetLastModifiedForLinks();
      }

      /// <summary>
      /// Blocking form: Begin with no callback, then End at once on the same IAsyncResult.
      /// </summary>
      public Dalrovik.Beast.Games.GetLastModifiedForLinksResponse GetLastModifiedForLinks(Dalrovik.Beast.Games.GetLastModifiedForLinksRequest request)
      {
        var asyncResult = Begin_GetLastModifiedForLinks(null, null, request);
        return End_GetLastModifiedForLinks(asyncResult);
      }

      /// <summary>
      /// Writes a Call message named GetLastModifiedForLinks carrying the request as field 1 of
      /// GetLastModifiedForLinks_args.
      /// </summary>
      public IAsyncResult send_GetLastModifiedForLinks(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLastModifiedForLinksRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetLastModifiedForLinks", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetLastModifiedForLinks_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads the next message from the input protocol; an Exception-type message becomes a thrown
      /// TApplicationException.
      /// </summary>
      public Dalrovik.Beast.Games.GetLastModifiedForLinksResponse recv_GetLastModifiedForLinks()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetLastModifiedForLinks_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The response is returned when present, with priority over any Err in the same reply.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Thrown only when the reply held neither a response nor an error.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetLastModifiedForLinks failed: unknown result");
      }
    }

    /// <summary>
    /// Holds the UpdateGamePresence request as field 1. Nothing in it is required: Read leaves
    /// Request null when the field is missing or has the wrong type.
    /// </summary>
    public class UpdateGamePresence_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public UpdateGamePresence_args() {
      }

      public Dalrovik.Beast.Games.UpdateGamePresenceRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              // The request is accepted only as a struct; any other wire type is skipped and
              // Request keeps its earlier value.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Games.UpdateGamePresenceRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateGamePresence_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request is left out, so the struct holds only the Stop marker.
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
        var other = that as UpdateGamePresence_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equality depends entirely on the request type's own Equals; two args with null requests
        // are equal.
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // With a single field the hash is just the request's hash, because (0*397)^h = h; it is
          // 0 when Request is null.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("UpdateGamePresence_args(");
        bool __first = true;
        // The separator check never fires here because at most one field exists; with a null
        // request the text is "UpdateGamePresence_args()".
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Result struct for the call with no return value: it has only field 1, the ServiceError, and
    /// an empty struct means success.
    /// </summary>
    public class UpdateGamePresence_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public UpdateGamePresence_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              // The error is read as a nested ServiceError struct; a field 1 of any other type is
              // skipped, leaving Err null and the call treated as successful.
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateGamePresence_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Err is written only when set, so a successful reply consists of just the Stop marker.
        if (Err != null) {
          field.Name = "err";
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
        var other = that as UpdateGamePresence_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Two results are equal when both have no error or when their errors are equal by
        // ServiceError's Equals.
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("UpdateGamePresence_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Wraps a GetGamePresenceRequest as field 1 for the GetGamePresence call; Read imposes no
    /// required fields.
    /// </summary>
    public class GetGamePresence_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGamePresence_args() {
      }

      public Dalrovik.Beast.Games.GetGamePresenceRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A new request object is created for each field 1 seen, so a repeated field
                // replaces the earlier one.
                Request = new Dalrovik.Beast.Games.GetGamePresenceRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGamePresence_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Leaves out field 1 when Request is null, so the server receives an args struct with no
        // fields.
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
        var other = that as GetGamePresence_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Compares only the wrapped request, through its own Equals.
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGamePresence_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply container: Success uses field id 0 and Err field id 1, and recv_GetGamePresence checks
    /// them in that order.
    /// </summary>
    public class GetGamePresence_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGamePresence_result() {
      }

      public Dalrovik.Beast.Games.GetGamePresenceResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              // Field 0 must arrive as a struct to be read as the response; any other type is
              // skipped and Success stays null.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GetGamePresenceResponse();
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGamePresence_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Either field may be written, both, or neither; the reader above accepts any combination.
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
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
        var other = that as GetGamePresence_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both fields must match for equality; null counts as equal to null through object.Equals.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Worked example: if Success hashes to 5 and Err is null, hash goes (0*397)^5 = 5, then
          // (5*397)^0 = 1985.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGamePresence_result(");
        bool __first = true;
        // Prints only the fields that are set, comma-separated; with both null the output is
        // "GetGamePresence_result()".
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Wraps a GetGamePresenceByLinksRequest as field 1; a missing or wrongly typed field leaves
    /// Request null without error.
    /// </summary>
    public class GetGamePresenceByLinks_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGamePresenceByLinks_args() {
      }

      public Dalrovik.Beast.Games.GetGamePresenceByLinksRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              // Only a struct-typed field 1 is read; other ids and types are skipped so the read
              // continues to the Stop marker.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Games.GetGamePresenceByLinksRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGamePresenceByLinks_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The request is written only when set; a null request sends an empty args struct.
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
        var other = that as GetGamePresenceByLinks_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Single-field hash: equals the request's hash, or 0 if there is none.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGamePresenceByLinks_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply container for the by-links call. It reuses GetGamePresenceResponse for field 0 and
    /// carries a ServiceError in field 1.
    /// </summary>
    public class GetGamePresenceByLinks_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGamePresenceByLinks_result() {
      }

      public Dalrovik.Beast.Games.GetGamePresenceResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              // A fresh response object is created and read in place, so any earlier Success on
              // this instance is replaced.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GetGamePresenceResponse();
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGamePresenceByLinks_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Success is written first with id 0, then Err with id 1. The reader relies on ids, not
        // order.
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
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
        var other = that as GetGamePresenceByLinks_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equal only when both the response and the error compare equal, each by its own type's
        // Equals.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGamePresenceByLinks_result(");
        bool __first = true;
        // A field appears in the text only when non-null, and a comma goes only between two
        // present fields.
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Wraps a GetLastModifiedForLinksRequest as field 1 for the last-modified call; every field is
    /// optional on read.
    /// </summary>
    public class GetLastModifiedForLinks_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetLastModifiedForLinks_args() {
      }

      public Dalrovik.Beast.Games.GetLastModifiedForLinksRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              // Reads the request as a nested struct; a mismatched wire type is skipped rather
              // than causing an error.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Games.GetLastModifiedForLinksRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLastModifiedForLinks_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request is omitted from the output, leaving just the Stop marker inside the
        // struct.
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
        var other = that as GetLastModifiedForLinks_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Delegates equality to the wrapped request; null on both sides is equal.
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetLastModifiedForLinks_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply container for the last-modified call: field 0 holds the response and field 1 the
    /// ServiceError, either of which may be absent.
    /// </summary>
    public class GetLastModifiedForLinks_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetLastModifiedForLinks_result() {
      }

      public Dalrovik.Beast.Games.GetLastModifiedForLinksResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              // The response is accepted only as a struct; otherwise it is skipped and Success
              // stays null, which the client treats as no result.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GetLastModifiedForLinksResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              // Err is read independently of Success, so a reply can fill both and the client
              // returns Success.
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLastModifiedForLinks_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Fields with null values are not written; a result with neither set produces the empty
        // struct that the client reports as a missing result.
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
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
        var other = that as GetLastModifiedForLinks_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Combines the two field hashes in order, as in the other result types; 0 stands in for
          // each null field.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetLastModifiedForLinks_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        // Err is printed after Success, preceded by a comma only when Success was printed first.
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }
  }
}
