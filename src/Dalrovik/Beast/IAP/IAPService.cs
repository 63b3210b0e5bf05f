/*
 * Sends a Purchase call to a remote service over Thrift protocols and reads back its reply. Iface
 * offers a blocking call and a Begin/End pair. Client implements both by writing a Purchase_args
 * message to the output protocol, flushing it, then reading a Purchase_result from the input
 * protocol. Purchase_args carries the request as field 1, and Purchase_result carries an optional
 * error as field 1. Each call must go send, flush, then receive on one client, because the reply
 * is simply the next message read from the input protocol.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.IAP
{
  public class IAPService {
    /// <summary>
    /// Purchase blocks until the reply is read. Begin_Purchase returns once the flush has started,
    /// and End_Purchase must later be given that result to finish the call.
    /// </summary>
    public interface Iface {
      void Purchase(Dalrovik.Beast.IAP.PurchaseRequest request);
      IAsyncResult Begin_Purchase(AsyncCallback callback, object state, Dalrovik.Beast.IAP.PurchaseRequest request);
      void End_Purchase(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Keeps no record of pending calls, so each End_Purchase reads whatever message comes next on
    /// the input protocol.
    /// </summary>
    public class Client : IDisposable, IAPService.Iface {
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
      /// Sequence id written into each outgoing message header; nothing in this class changes it
      /// from 0.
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

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Protocols are disposed only when the first call passes disposing true. The flag is set on
      /// every call, so any later call does nothing.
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

      public IAsyncResult Begin_Purchase(AsyncCallback callback, object state, Dalrovik.Beast.IAP.PurchaseRequest request)
      {
        return send_Purchase(callback, state, request);
      }

      /// <summary>
      /// Finishes the flush before reading the reply. It returns normally on success and otherwise
      /// lets recv_Purchase throw.
      /// </summary>
      public void End_Purchase(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_Purchase();
      }

      /// <summary>
      /// Runs the async pair back to back with no callback or state, so it blocks first on EndFlush
      /// and then on reading the reply.
      /// </summary>
      public void Purchase(Dalrovik.Beast.IAP.PurchaseRequest request)
      {
        var asyncResult = Begin_Purchase(null, null, request);
        End_Purchase(asyncResult);
      }

      /// <summary>
      /// Writes the message header, the argument struct and the message end, then starts flushing.
      /// End_Purchase waits on the returned result. A null request goes out as an empty argument
      /// struct.
      /// </summary>
      public IAsyncResult send_Purchase(AsyncCallback callback, object state, Dalrovik.Beast.IAP.PurchaseRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Purchase", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Purchase_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// A message of type Exception holds a TApplicationException, which is read and thrown. Any
      /// other message is read as a Purchase_result, and a set Err is thrown as the service's
      /// error. An empty result means success.
      /// </summary>
      public void recv_Purchase()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          // The message end is consumed before throwing, so the input is left at the start of the
          // next message.
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Purchase_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }
    }

    public class Purchase_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Purchase_args() {
      }

      public Dalrovik.Beast.IAP.PurchaseRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        // Reads fields until the stop marker. An unknown id or a wrong type is skipped, so Request
        // stays null when field 1 is missing or mistyped.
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
                Request = new Dalrovik.Beast.IAP.PurchaseRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Purchase_args");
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
        var other = that as Purchase_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// With one field this reduces to that field's hash, because 0 * 397 is 0. A null Request
      /// hashes to 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Purchase_args(");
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
    /// Reply struct for Purchase: empty on success, or the service error as field 1.
    /// </summary>
    public class Purchase_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Purchase_result() {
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
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Purchase_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Success is written as a struct holding only the stop marker.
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
        var other = that as Purchase_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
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
        var __sb = new System.Text.StringBuilder("Purchase_result(");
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
  }
}
