/*
 * Provides a client for a remote gifting service with five calls, plus the structs that carry each
 * call's argument and reply over Thrift protocols. Every call takes the same path: the blocking
 * method calls Begin_, which calls send_ to write a Call message holding an _args struct and start
 * an asynchronous flush; End_ waits for that flush and calls recv_, which reads the reply into a
 * _result struct and then returns its Success value, throws its Err value, or throws an
 * application exception. The client keeps both protocols and one sequence id for all calls. Each
 * recv_ reads whatever message comes next and checks only its type, so Begin_/End_ pairs on one
 * client have to be completed in the order they were started. The _args and _result structs read
 * fields by numeric id, skip unknown or mistyped fields, and write only the fields that are not
 * null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Gifting
{
  public class GiftingService {
    /// <summary>
    /// Each of the five calls has a blocking form and a Begin_/End_ pair; End_ must receive the
    /// IAsyncResult that the matching Begin_ returned.
    /// </summary>
    public interface Iface {
      Dalrovik.Beast.Gifting.GetGiftCenterResponse GetGiftCenter(Dalrovik.Beast.Gifting.GetGiftCenterRequest request);
      IAsyncResult Begin_GetGiftCenter(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetGiftCenterRequest request);
      Dalrovik.Beast.Gifting.GetGiftCenterResponse End_GetGiftCenter(IAsyncResult asyncResult);
      /// <summary>
      /// SendGift yields no value, so success is shown only by returning without an exception.
      /// </summary>
      void SendGift(Dalrovik.Beast.Gifting.SendGiftRequest request);
      IAsyncResult Begin_SendGift(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.SendGiftRequest request);
      void End_SendGift(IAsyncResult asyncResult);
      Dalrovik.Beast.Gifting.GetSentGiftsResponse GetSentGifts(Dalrovik.Beast.Gifting.GetSentGiftsRequest request);
      IAsyncResult Begin_GetSentGifts(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetSentGiftsRequest request);
      Dalrovik.Beast.Gifting.GetSentGiftsResponse End_GetSentGifts(IAsyncResult asyncResult);
      Dalrovik.Beast.Gifting.GetPendingGiftsResponse GetPendingGifts(Dalrovik.Beast.Gifting.GetPendingGiftsRequest request);
      IAsyncResult Begin_GetPendingGifts(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetPendingGiftsRequest request);
      Dalrovik.Beast.Gifting.GetPendingGiftsResponse End_GetPendingGifts(IAsyncResult asyncResult);
      Dalrovik.Beast.Gifting.GetGiftHistoryResponse GetGiftHistory(Dalrovik.Beast.Gifting.GetGiftHistoryRequest request);
      IAsyncResult Begin_GetGiftHistory(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetGiftHistoryRequest request);
      Dalrovik.Beast.Gifting.GetGiftHistoryResponse End_GetGiftHistory(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Holds no per-call state besides the protocols and seqid_, so one instance can carry only one
    /// request/reply exchange at a time.
    /// </summary>
    public class Client : IDisposable, GiftingService.Iface {
      /// <summary>
      /// Uses one protocol for both reading and writing; both fields then refer to the same object.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Nothing is checked here; a null protocol is accepted and fails only when a call first uses
      /// it.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// iprot_ reads every reply and oprot_ writes every request; End_ methods also reach through
      /// oprot_.Transport to finish the flush.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Placed in each outgoing message header. No method in this class assigns it, so it keeps
      /// its default of zero unless a derived class sets it, and no recv_ method compares it with
      /// the reply.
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
      /// Once set, later Dispose calls skip releasing the protocols again.
      /// </summary>
      private bool _IsDisposed;

      /// <summary>
      /// Always passes true; this class has no finalizer that would pass false.
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// The protocols are released only when disposing is true, but _IsDisposed is set in either
      /// case, so a call with false marks the client disposed without releasing them. With the
      /// one-argument constructor both fields hold the same protocol, which then receives two
      /// Dispose calls.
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
      /// The whole request is serialized synchronously before this returns; only the flush runs
      /// asynchronously, and callback and state go straight to the transport's BeginFlush.
      /// </summary>
      public IAsyncResult Begin_GetGiftCenter(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetGiftCenterRequest request)
      {
        return send_GetGiftCenter(callback, state, request);
      }

      /// <summary>
      /// EndFlush comes first so the request has fully left the transport before the reply is read.
      /// recv_ then blocks on iprot_ until a message arrives.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetGiftCenterResponse End_GetGiftCenter(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGiftCenter();
      }

      /// <summary>
      /// Passes null for callback and state and ends the call at once. Exceptions from the flush or
      /// from recv_ reach the caller unchanged.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetGiftCenterResponse GetGiftCenter(Dalrovik.Beast.Gifting.GetGiftCenterRequest request)
      {
        var asyncResult = Begin_GetGiftCenter(null, null, request);
        return End_GetGiftCenter(asyncResult);
      }

      /// <summary>
      /// Writes a Call header named after the operation, wraps the request as field 1 of an _args
      /// struct, and closes the message. A null request still sends a message whose struct holds
      /// only the stop marker.
      /// </summary>
      public IAsyncResult send_GetGiftCenter(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetGiftCenterRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGiftCenter", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGiftCenter_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The returned IAsyncResult belongs to the transport and must be handed back to
        // End_GetGiftCenter, which passes it to EndFlush.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Only the message type is inspected; the reply's name and sequence id are read but not
      /// compared with the request.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetGiftCenterResponse recv_GetGiftCenter()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception message carries a TApplicationException instead of a result struct. The
        // exception is read and the message closed before throwing, so the input stream is left at
        // the start of the next message.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGiftCenter_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked before Err, so a reply that carries both returns the response and
        // drops the error.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when neither field was set, for example when the reply struct held only its stop
        // marker or when both fields arrived with the wrong type and were skipped.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGiftCenter failed: unknown result");
      }

      /// <summary>
      /// Same flow as Begin_GetGiftCenter, with a SendGift_args struct.
      /// </summary>
      public IAsyncResult Begin_SendGift(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.SendGiftRequest request)
      {
        return send_SendGift(callback, state, request);
      }

      /// <summary>
      /// EndFlush must finish before recv_SendGift reads the reply; the reply carries no value to
      /// return.
      /// </summary>
      public void End_SendGift(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SendGift();
      }

      /// <summary>
      /// Blocking form; returns only after the reply has been read and checked for an error.
      /// </summary>
      public void SendGift(Dalrovik.Beast.Gifting.SendGiftRequest request)
      {
        var asyncResult = Begin_SendGift(null, null, request);
        End_SendGift(asyncResult);
      }

      /// <summary>
      /// Header name "SendGift" and a Call type; the request becomes field 1 of SendGift_args.
      /// </summary>
      public IAsyncResult send_SendGift(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.SendGiftRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SendGift", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new SendGift_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// The result has no Success field, so a reply without Err counts as success instead of
      /// raising MissingResult.
      /// </summary>
      public void recv_SendGift()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // A protocol-level exception is read, the message is closed, and then it is thrown.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new SendGift_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A ServiceError sent by the peer is thrown as is.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Writes the request and starts the flush; the returned handle must go to End_GetSentGifts.
      /// </summary>
      public IAsyncResult Begin_GetSentGifts(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetSentGiftsRequest request)
      {
        return send_GetSentGifts(callback, state, request);
      }

      /// <summary>
      /// Finishes the flush first and then blocks reading the reply.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetSentGiftsResponse End_GetSentGifts(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetSentGifts();
      }

      /// <summary>
      /// Blocking form built on the Begin_/End_ pair with no callback.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetSentGiftsResponse GetSentGifts(Dalrovik.Beast.Gifting.GetSentGiftsRequest request)
      {
        var asyncResult = Begin_GetSentGifts(null, null, request);
        return End_GetSentGifts(asyncResult);
      }

      /// <summary>
      /// Header name "GetSentGifts"; the request is field 1 of GetSentGifts_args.
      /// </summary>
      public IAsyncResult send_GetSentGifts(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetSentGiftsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetSentGifts", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetSentGifts_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Follows the same order as the other value-returning recv_ methods: exception message, then
      /// Success, then Err, then MissingResult.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetSentGiftsResponse recv_GetSentGifts()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetSentGifts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // If the reply contains both fields, Success wins.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Neither field present in the reply.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetSentGifts failed: unknown result");
      }

      /// <summary>
      /// Writes the request and starts the flush; the returned handle must go to
      /// End_GetPendingGifts.
      /// </summary>
      public IAsyncResult Begin_GetPendingGifts(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetPendingGiftsRequest request)
      {
        return send_GetPendingGifts(callback, state, request);
      }

      /// <summary>
      /// EndFlush must come before reading the reply.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetPendingGiftsResponse End_GetPendingGifts(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetPendingGifts();
      }

      /// <summary>
      /// Blocking form; any exception thrown by recv_GetPendingGifts reaches the caller.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetPendingGiftsResponse GetPendingGifts(Dalrovik.Beast.Gifting.GetPendingGiftsRequest request)
      {
        var asyncResult = Begin_GetPendingGifts(null, null, request);
        return End_GetPendingGifts(asyncResult);
      }

      /// <summary>
      /// Header name "GetPendingGifts"; the request is field 1 of GetPendingGifts_args.
      /// </summary>
      public IAsyncResult send_GetPendingGifts(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetPendingGiftsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetPendingGifts", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetPendingGifts_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads one reply message and turns it into a return value or an exception.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetPendingGiftsResponse recv_GetPendingGifts()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // The exception is read and the message is closed before it is thrown.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetPendingGifts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is preferred over Err when both are set.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Neither field was present.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetPendingGifts failed: unknown result");
      }

      /// <summary>
      /// Writes the request and starts the flush; the returned handle must go to
      /// End_GetGiftHistory.
      /// </summary>
      public IAsyncResult Begin_GetGiftHistory(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetGiftHistoryRequest request)
      {
        return send_GetGiftHistory(callback, state, request);
      }

      /// <summary>
      /// Completes the flush before blocking on the reply.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetGiftHistoryResponse End_GetGiftHistory(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGiftHistory();
      }

      /// <summary>
      /// Blocking form using the Begin_/End_ pair.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetGiftHistoryResponse GetGiftHistory(Dalrovik.Beast.Gifting.GetGiftHistoryRequest request)
      {
        var asyncResult = Begin_GetGiftHistory(null, null, request);
        return End_GetGiftHistory(asyncResult);
      }

      /// <summary>
      /// Header name "GetGiftHistory"; the request is field 1 of GetGiftHistory_args.
      /// </summary>
      public IAsyncResult send_GetGiftHistory(AsyncCallback callback, object state, Dalrovik.Beast.Gifting.GetGiftHistoryRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGiftHistory", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGiftHistory_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decision order as recv_GetGiftCenter.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetGiftHistoryResponse recv_GetGiftHistory()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // The message is closed before throwing so the input stays aligned.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGiftHistory_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A response is returned before Err is examined.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Raised when the reply carried neither field.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGiftHistory failed: unknown result");
      }
    }

    /// <summary>
    /// Carries the single argument of GetGiftCenter as field 1. The client writes it, and Read lets
    /// the receiving side rebuild it.
    /// </summary>
    public class GetGiftCenter_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGiftCenter_args() {
      }

      /// <summary>
      /// Null means the field is left out on write; on read it stays as it was if field 1 is
      /// absent.
      /// </summary>
      public Dalrovik.Beast.Gifting.GetGiftCenterRequest Request { get; set; }

      /// <summary>
      /// Reads field headers until the Stop marker. A field 1 of struct type builds a fresh request
      /// and reads into it; a field 1 of another type, or any other id, is skipped with
      /// TProtocolUtil.Skip, so extra fields from a peer cause no failure. A repeated field 1
      /// replaces the earlier value. Request is not cleared first, so a value set before Read
      /// survives when the field is missing.
      /// </summary>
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
              // Both the id and the wire type have to match; an id-1 field with a different type
              // is skipped instead of being misread.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Gifting.GetGiftCenterRequest();
                Request.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Called for every field, including skipped ones, so the protocol's field bookkeeping
          // stays in step.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the struct header, field 1 only when Request is not null, then the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGiftCenter_args");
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
        // The stop marker is always written because readers loop until they see it.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// The as-cast makes null and any object that is not a GetGiftCenter_args compare unequal.
      /// Object.Equals treats two null Requests as equal and otherwise defers to Request.Equals.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGiftCenter_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// With one field the result is 0 * 397 ^ h, so the hash equals Request's hash, or 0 when
      /// Request is null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// __first decides whether a ", " separator is needed; with Request null the output is just
      /// "GetGiftCenter_args()".
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGiftCenter_args(");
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
    /// Holds the reply to GetGiftCenter: field 0 is the response and field 1 the service error.
    /// Nothing here stops both from being set; the client's recv_ then prefers Success.
    /// </summary>
    public class GetGiftCenter_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGiftCenter_result() {
      }

      public Dalrovik.Beast.Gifting.GetGiftCenterResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Accepts ids 0 and 1 only with struct type; anything else is skipped. A field seen twice
      /// replaces the earlier object.
      /// </summary>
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Gifting.GetGiftCenterResponse();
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
      /// Writes Success and then Err, each only when not null. One TField object is reused, and its
      /// name, type and id are overwritten before each WriteFieldBegin. With both fields null only
      /// the stop marker is written, which the client turns into MissingResult.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGiftCenter_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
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

      /// <summary>
      /// Equal only when Success and Err are both equal, with null matching null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGiftCenter_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Example: Success hash 2 and Err hash 5 give 0 * 397 ^ 2 = 2, then 2 * 397 = 794 and 794 ^
      /// 5 = 799. The unchecked block lets the multiplication wrap instead of throwing when built
      /// with overflow checking.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Lists only non-null fields, with a comma before the second one; for example, Success set
      /// and Err null prints only the Success part.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGiftCenter_result(");
        bool __first = true;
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
    /// Same single-field layout as GetGiftCenter_args, carrying a SendGiftRequest as field 1.
    /// </summary>
    public class SendGift_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendGift_args() {
      }

      public Dalrovik.Beast.Gifting.SendGiftRequest Request { get; set; }

      /// <summary>
      /// Only a struct-typed field 1 is taken; every other field is skipped up to the Stop marker.
      /// </summary>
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
                Request = new Dalrovik.Beast.Gifting.SendGiftRequest();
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
      /// A null Request produces a struct holding only the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendGift_args");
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
      /// A null argument or another type gives false; otherwise the Requests are compared with null
      /// matching null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SendGift_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Equals the Request's hash, or 0 when it is null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "SendGift_args()" when Request is null.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendGift_args(");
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
    /// The SendGift reply has only the error field. A field 0 sent by a peer falls to the default
    /// branch and is skipped.
    /// </summary>
    public class SendGift_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendGift_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads field 1 as a ServiceError when it has struct type; other fields are skipped until
      /// Stop.
      /// </summary>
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
      /// With Err null only the stop marker is written, which recv_SendGift treats as success.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendGift_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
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

      /// <summary>
      /// Compares only Err, with null matching null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SendGift_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Equals Err's hash, or 0 when Err is null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "SendGift_result()" when there is no error.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendGift_result(");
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
    /// Carries a GetSentGiftsRequest as field 1, in the same layout as the other _args structs.
    /// </summary>
    public class GetSentGifts_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSentGifts_args() {
      }

      public Dalrovik.Beast.Gifting.GetSentGiftsRequest Request { get; set; }

      /// <summary>
      /// A mistyped or unknown field is skipped; a repeated field 1 replaces the earlier request.
      /// </summary>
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
                Request = new Dalrovik.Beast.Gifting.GetSentGiftsRequest();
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
      /// The field is written only when Request is set, and the stop marker always follows.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSentGifts_args");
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
      /// Same equality rule as the other _args structs: same type and equal Requests, with null
      /// matching null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetSentGifts_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// One field, so the hash is just Request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// With Request set the text has the form "GetSentGifts_args(Request: ...)".
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetSentGifts_args(");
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
    /// Reply for GetSentGifts, with the response as field 0 and the error as field 1; either may be
    /// absent.
    /// </summary>
    public class GetSentGifts_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSentGifts_result() {
      }

      public Dalrovik.Beast.Gifting.GetSentGiftsResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Field 0 fills Success and field 1 fills Err when their types are struct; the loop ends at
      /// Stop.
      /// </summary>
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Gifting.GetSentGiftsResponse();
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
      /// Success is written before Err; both are left out when null.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSentGifts_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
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

      /// <summary>
      /// Both fields must match for equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetSentGifts_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Two rounds of multiply-and-xor; for example, Success hash 0 (null) and Err hash 3 give 0
      /// and then 0 * 397 ^ 3 = 3.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// The separator appears only when both fields are printed.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetSentGifts_result(");
        bool __first = true;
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
    /// Carries a GetPendingGiftsRequest as field 1.
    /// </summary>
    public class GetPendingGifts_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetPendingGifts_args() {
      }

      public Dalrovik.Beast.Gifting.GetPendingGiftsRequest Request { get; set; }

      /// <summary>
      /// Reads until Stop; only a struct-typed field 1 is kept.
      /// </summary>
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
                Request = new Dalrovik.Beast.Gifting.GetPendingGiftsRequest();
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
      /// The request is written only when it is not null; the stop marker always ends the struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetPendingGifts_args");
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
      /// Equal when the other object is the same type and the Requests match.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetPendingGifts_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Request's hash, or 0 when Request is null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Builds "GetPendingGifts_args(" plus the request if present, then ")".
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetPendingGifts_args(");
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
    /// Reply for GetPendingGifts: field 0 is the response and field 1 the service error.
    /// </summary>
    public class GetPendingGifts_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetPendingGifts_result() {
      }

      public Dalrovik.Beast.Gifting.GetPendingGiftsResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Ids 0 and 1 are read when they have struct type; anything else is skipped.
      /// </summary>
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Gifting.GetPendingGiftsResponse();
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
      /// Writes only the fields that are set; an all-null result becomes an empty struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetPendingGifts_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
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

      /// <summary>
      /// Equality requires both Success and Err to match.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetPendingGifts_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Combines the two field hashes; 0 stands in for a null field.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Null fields are left out of the text entirely.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetPendingGifts_result(");
        bool __first = true;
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
    /// Carries a GetGiftHistoryRequest as field 1.
    /// </summary>
    public class GetGiftHistory_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGiftHistory_args() {
      }

      public Dalrovik.Beast.Gifting.GetGiftHistoryRequest Request { get; set; }

      /// <summary>
      /// Same read loop as the other _args structs: Stop ends it, and mismatches are skipped.
      /// </summary>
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
                Request = new Dalrovik.Beast.Gifting.GetGiftHistoryRequest();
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
      /// Field 1 is written only for a non-null Request, followed by the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGiftHistory_args");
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
      /// Equal only to another GetGiftHistory_args whose Request matches.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGiftHistory_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Equals the Request's hash, or 0 when Request is null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "GetGiftHistory_args()" when Request is null.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGiftHistory_args(");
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
    /// Reply for GetGiftHistory, with the response as field 0 and the error as field 1.
    /// </summary>
    public class GetGiftHistory_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGiftHistory_result() {
      }

      public Dalrovik.Beast.Gifting.GetGiftHistoryResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Each accepted field replaces any earlier value; fields of the wrong type and unknown ids
      /// are skipped.
      /// </summary>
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Gifting.GetGiftHistoryResponse();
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
      /// Success is written first and Err second; with neither set, only the stop marker is
      /// written.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGiftHistory_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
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

      /// <summary>
      /// Both fields must be equal, with null matching null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGiftHistory_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Same two-step mixing as the other _result structs; both fields null gives 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Comma-separated list of the non-null fields inside "GetGiftHistory_result(...)".
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGiftHistory_result(");
        bool __first = true;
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
  }
}
