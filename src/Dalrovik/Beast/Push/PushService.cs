/*
 * Client for a push subscription RPC service over Thrift, plus the argument and result structs
 * that wrap each call. Each operation is split into a send half and a receive half. send_X writes
 * a Call message holding an X_args struct and starts an asynchronous flush of the output
 * transport. End_X finishes that flush, and then recv_X decodes the next message on the input
 * protocol into an X_result. A result's Err field is thrown as an exception. GetSubscriptions also
 * returns a Success field. The recv methods take whatever message comes next, so requests on one
 * Client are matched to replies only by their order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Push
{
  public class PushService {
    /// <summary>
    /// Every operation comes in a blocking form and a Begin/End pair. Each End method blocks until
    /// the reply has been read.
    /// </summary>
    public interface Iface {
      void Subscribe(Dalrovik.Beast.Push.SubscribeRequest request);
      IAsyncResult Begin_Subscribe(AsyncCallback callback, object state, Dalrovik.Beast.Push.SubscribeRequest request);
      void End_Subscribe(IAsyncResult asyncResult);
      void Unsubscribe(Dalrovik.Beast.Push.UnsubscribeRequest request);
      IAsyncResult Begin_Unsubscribe(AsyncCallback callback, object state, Dalrovik.Beast.Push.UnsubscribeRequest request);
      void End_Unsubscribe(IAsyncResult asyncResult);
      Dalrovik.Beast.Push.GetSubscriptionsResponse GetSubscriptions(Dalrovik.Beast.Push.GetSubscriptionsRequest request);
      IAsyncResult Begin_GetSubscriptions(AsyncCallback callback, object state, Dalrovik.Beast.Push.GetSubscriptionsRequest request);
      Dalrovik.Beast.Push.GetSubscriptionsResponse End_GetSubscriptions(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, PushService.Iface {
      /// <summary>
      /// Uses one protocol object for both directions, for a transport that reads and writes on the
      /// same stream.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence id placed in each outgoing Call header by the send methods.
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
      private bool _IsDisposed;

      /// <summary>
      /// Public entry point. It always asks for managed disposal of both protocols.
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Disposes the protocols only on a first call made with disposing true. The flag is set
      /// afterwards either way, so any later call does nothing, even one with disposing true.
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
      /// Starts the call and returns the flush's IAsyncResult. The caller must pass that object to
      /// End_Subscribe to complete the flush and read the reply.
      /// </summary>
      public IAsyncResult Begin_Subscribe(AsyncCallback callback, object state, Dalrovik.Beast.Push.SubscribeRequest request)
      {
        return send_Subscribe(callback, state, request);
      }

      public void End_Subscribe(IAsyncResult asyncResult)
      {
        // The flush must be finished before the reply is read. Reading first would wait for a
        // response to a request that may not have left the transport.
        oprot_.Transport.EndFlush(asyncResult);
        recv_Subscribe();
      }

      public void Subscribe(Dalrovik.Beast.Push.SubscribeRequest request)
      {
        // Blocking form: no callback or state, and End is called at once, so the flush and the
        // reply are both handled on the calling thread.
        var asyncResult = Begin_Subscribe(null, null, request);
        End_Subscribe(asyncResult);
      }

      /// <summary>
      /// Writes the header, the args struct and the message end into the output protocol before any
      /// flushing. The whole request is therefore buffered when BeginFlush starts.
      /// </summary>
      public IAsyncResult send_Subscribe(AsyncCallback callback, object state, Dalrovik.Beast.Push.SubscribeRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Subscribe", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Subscribe_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_Subscribe()
      {
        // The header's type decides how the rest of the message is decoded.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-typed reply carries a TApplicationException instead of a result struct. The
        // message end is still read before throwing, so the input stream is positioned at the next
        // message.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Subscribe_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Subscribe returns no value, so a result with no Err is treated as success.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Same send and receive split as Subscribe, carrying an Unsubscribe_args body.
      /// </summary>
      public IAsyncResult Begin_Unsubscribe(AsyncCallback callback, object state, Dalrovik.Beast.Push.UnsubscribeRequest request)
      {
        return send_Unsubscribe(callback, state, request);
      }

      public void End_Unsubscribe(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        // Only runs after EndFlush returns. A flush failure surfaces from EndFlush, and no reply
        // is read.
        recv_Unsubscribe();
      }

      public void Unsubscribe(Dalrovik.Beast.Push.UnsubscribeRequest request)
      {
        var asyncResult = Begin_Unsubscribe(null, null, request);
        End_Unsubscribe(asyncResult);
      }

      public IAsyncResult send_Unsubscribe(AsyncCallback callback, object state, Dalrovik.Beast.Push.UnsubscribeRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Unsubscribe", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Unsubscribe_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Mirrors recv_Subscribe. An application exception is thrown after the message end is read,
      /// and a non-null Err is thrown after the result struct is fully decoded.
      /// </summary>
      public void recv_Unsubscribe()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Unsubscribe_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Begins a GetSubscriptions call. The response object is obtained only from
      /// End_GetSubscriptions.
      /// </summary>
      public IAsyncResult Begin_GetSubscriptions(AsyncCallback callback, object state, Dalrovik.Beast.Push.GetSubscriptionsRequest request)
      {
        return send_GetSubscriptions(callback, state, request);
      }

      public Dalrovik.Beast.Push.GetSubscriptionsResponse End_GetSubscriptions(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        // Returns the decoded response, or throws as recv_GetSubscriptions decides.
        return recv_GetSubscriptions();
      }

      public Dalrovik.Beast.Push.GetSubscriptionsResponse GetSubscriptions(Dalrovik.Beast.Push.GetSubscriptionsRequest request)
      {
        var asyncResult = Begin_GetSubscriptions(null, null, request);
        return End_GetSubscriptions(asyncResult);
      }

      /// <summary>
      /// The request is wrapped as field 1 of GetSubscriptions_args. A null request writes an args
      /// struct holding only the Stop marker.
      /// </summary>
      public IAsyncResult send_GetSubscriptions(AsyncCallback callback, object state, Dalrovik.Beast.Push.GetSubscriptionsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetSubscriptions", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetSubscriptions_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.Push.GetSubscriptionsResponse recv_GetSubscriptions()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetSubscriptions_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked first. A reply holding both fields returns Success, and its Err is
        // ignored.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when neither field was present. One example is a result struct that held only
        // the Stop marker, or only fields with unexpected types that Read skipped.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetSubscriptions failed: unknown result");
      }
    }

    /// <summary>
    /// Call body for Subscribe, with the request as field 1 of struct type. No field is required,
    /// so a body without a request reads without error and leaves Request null.
    /// </summary>
    public class Subscribe_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Subscribe_args() {
      }

      public Dalrovik.Beast.Push.SubscribeRequest Request { get; set; }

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
              // A field 1 of any other wire type is skipped, and Request keeps its previous value.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Push.SubscribeRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Subscribe_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // With a null Request, Write emits an empty struct: just the begin marker, the Stop marker
        // and the end.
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
        var other = that as Subscribe_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals treats two null requests as equal. Otherwise it defers to
        // SubscribeRequest's own Equals.
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // For a single field this is (0*397) XOR the request's hash. That equals
          // Request.GetHashCode(), or 0 when Request is null.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Subscribe_args(");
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
    /// Reply body of Subscribe. Field 1 carries the service error when the call failed, and a body
    /// with no fields means success.
    /// </summary>
    public class Subscribe_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Subscribe_result() {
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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A fresh ServiceError is filled from the stream. The client later throws it as
                // is, so it must be an exception type.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Subscribe_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // An Err of null writes no field. That is exactly the shape the client reads as a
        // successful Subscribe.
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
        var other = that as Subscribe_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equality depends on Err alone. Two empty results are equal, as are two results whose
        // errors compare equal.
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
        var __sb = new System.Text.StringBuilder("Subscribe_result(");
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
    /// Call body for Unsubscribe, laid out like Subscribe_args: the request as field 1, and nothing
    /// required.
    /// </summary>
    public class Unsubscribe_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Unsubscribe_args() {
      }

      public Dalrovik.Beast.Push.UnsubscribeRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Push.UnsubscribeRequest();
                // The nested request reads its own fields up to its own Stop marker. The outer
                // loop then resumes at the next field of this struct.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Unsubscribe_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // The nested request writes its own struct framing inside this field's begin and end
          // markers.
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as Unsubscribe_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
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
        var __sb = new System.Text.StringBuilder("Unsubscribe_args(");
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
    /// Reply body of Unsubscribe. Only field 1 (the error) is defined, and an empty body means the
    /// call succeeded.
    /// </summary>
    public class Unsubscribe_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Unsubscribe_result() {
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
          // Called after every handled or skipped field, so the protocol's field bookkeeping stays
          // in step with the loop.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Unsubscribe_result");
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

      public override bool Equals(object that) {
        var other = that as Unsubscribe_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Same single-field hash as the other structs: Err's hash, or 0 when Err is null.
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Unsubscribe_result(");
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
    /// Call body for GetSubscriptions, with the request as field 1. A missing request is tolerated
    /// on read.
    /// </summary>
    public class GetSubscriptions_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSubscriptions_args() {
      }

      public Dalrovik.Beast.Push.GetSubscriptionsRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Push.GetSubscriptionsRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSubscriptions_args");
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
        var other = that as GetSubscriptions_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equal when both requests are null, or when GetSubscriptionsRequest's Equals reports a
        // match.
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
        var __sb = new System.Text.StringBuilder("GetSubscriptions_args(");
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
    /// Reply body of GetSubscriptions. Field 0 holds the response on success and field 1 holds the
    /// service error. recv_GetSubscriptions checks them in that order.
    /// </summary>
    public class GetSubscriptions_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSubscriptions_result() {
      }

      public Dalrovik.Beast.Push.GetSubscriptionsResponse Success { get; set; }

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
            // Field ID 0 is the return value slot, kept apart from the error field at ID 1.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Push.GetSubscriptionsResponse();
                // Reading the response enforces its own required list. A success struct without
                // that list throws INVALID_DATA here, before recv_GetSubscriptions sees any
                // result.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSubscriptions_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Each non-null field is written on its own, so the output may hold both fields, one, or
        // neither.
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
        var other = that as GetSubscriptions_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both fields must match. Null equals only null, through Object.Equals.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          // Worked example: if Success hashes to 1 and Err to 2, the result is (1*397) XOR 2, that
          // is 397 XOR 2 = 399. unchecked lets the multiply wrap for large hashes instead of
          // throwing.
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetSubscriptions_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        if (Err != null) {
          // The __first flag adds a separator only when an earlier field was printed, giving for
          // example "GetSubscriptions_result(Success: ..., Err: ...)", or
          // "GetSubscriptions_result()" when both fields are null.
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
