/*
 * Provides the client side of a Thrift service with one call, DispatchToServices, which sends a
 * ServiceRequests struct and returns a ServiceResponses struct or throws a ServiceError.
 * DispatchToServices runs Begin_ and then End_. send_ writes a Call message wrapping the requests
 * in DispatchToServices_args and starts a flush. recv_ reads the reply into
 * DispatchToServices_result and picks the outcome. The client keeps one input and one output
 * protocol for all its calls, and reads each reply from whatever comes next on the input protocol.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class CoreServiceInternal {
    public interface Iface {
      Dalrovik.Beast.Core.ServiceResponses DispatchToServices(Dalrovik.Beast.Core.ServiceRequests requests);
      IAsyncResult Begin_DispatchToServices(AsyncCallback callback, object state, Dalrovik.Beast.Core.ServiceRequests requests);
      Dalrovik.Beast.Core.ServiceResponses End_DispatchToServices(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, CoreServiceInternal.Iface {
      /// <summary>
      /// Passing one protocol makes it serve as both iprot_ and oprot_.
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
      /// These protocols are shared across calls. A pending call must be ended before another
      /// begins, since replies are matched only by read order.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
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
      /// Disposes both protocols on the first call with disposing true. Later calls do nothing,
      /// because _IsDisposed is already set.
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
      /// Starts the call without waiting: the requests are written and a flush begun, and the reply
      /// is read only by End_DispatchToServices.
      /// </summary>
      public IAsyncResult Begin_DispatchToServices(AsyncCallback callback, object state, Dalrovik.Beast.Core.ServiceRequests requests)
      {
        return send_DispatchToServices(callback, state, requests);
      }

      /// <summary>
      /// EndFlush must complete before recv_ reads, so a failed send surfaces here before any
      /// attempt to read a reply.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceResponses End_DispatchToServices(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_DispatchToServices();
      }

      public Dalrovik.Beast.Core.ServiceResponses DispatchToServices(Dalrovik.Beast.Core.ServiceRequests requests)
      {
        var asyncResult = Begin_DispatchToServices(null, null, requests);
        return End_DispatchToServices(asyncResult);
      }

      public IAsyncResult send_DispatchToServices(AsyncCallback callback, object state, Dalrovik.Beast.Core.ServiceRequests requests)
      {
        // The header names the method for server dispatch and carries the current seqid_. The args
        // struct follows, and WriteMessageEnd closes the message.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("DispatchToServices", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new DispatchToServices_args();
        // DispatchToServices_args.Write omits a null requests value from the wire, so the server
        // sees the field unset.
        args.Requests = requests;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.Core.ServiceResponses recv_DispatchToServices()
      {
        // An Exception reply is read as a TApplicationException, and its message end is consumed
        // before it is thrown.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new DispatchToServices_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success wins over Err when both are set. With neither, for example an empty result
        // struct, a MissingResult TApplicationException is thrown.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "DispatchToServices failed: unknown result");
      }
    }

    /// <summary>
    /// Argument wrapper holding the requests as struct field 1. Read leaves Requests null if the
    /// field is missing or is not a struct.
    /// </summary>
    public class DispatchToServices_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public DispatchToServices_args() {
      }

      public Dalrovik.Beast.Core.ServiceRequests Requests { get; set; }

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
                // A fresh ServiceRequests is created and filled from the stream, and a repeated
                // field 1 replaces the earlier one.
                Requests = new Dalrovik.Beast.Core.ServiceRequests();
                Requests.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DispatchToServices_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Requests != null) {
          field.Name = "requests";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Requests.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as DispatchToServices_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Requests, other.Requests);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Requests != null ? Requests.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("DispatchToServices_args(");
        bool __first = true;
        if (Requests != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Requests: ");
          __sb.Append(Requests);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply wrapper: field 0 carries the ServiceResponses return value and field 1 the
    /// ServiceError. Each is read into a new instance when present with Struct type.
    /// </summary>
    public class DispatchToServices_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public DispatchToServices_result() {
      }

      public Dalrovik.Beast.Core.ServiceResponses Success { get; set; }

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
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Core.ServiceResponses();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DispatchToServices_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Only non-null fields are written. A reply with neither set is therefore just a Stop
        // marker, which recv_DispatchToServices turns into MissingResult.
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
        var other = that as DispatchToServices_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Delegates to the Equals of ServiceResponses and ServiceError, and two null fields count
        // as equal.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Mixes in Success and then Err, each as the running hash times 397 XOR the field's hash;
      /// with both null the result is 0.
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
      /// Prints "DispatchToServices_result(Success: ..., Err: ...)" using each value's ToString,
      /// and drops whichever value is null.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("DispatchToServices_result(");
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
