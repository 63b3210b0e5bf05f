/*
 * Implements the calling side of a two-call Thrift service for fetching configuration. Iface lists
 * each call in blocking and Begin/End form, Client implements it over an input and an output
 * protocol, and four wrapper structs carry each call's argument and reply. A call runs send_X,
 * which writes the args struct to oprot_ and starts a transport flush, then End_X, which waits for
 * the flush and runs recv_X to read the reply from iprot_ and turn it into a return value or an
 * exception. The blocking methods are Begin followed at once by End. Replies are read in order
 * from one shared input protocol, so each call must finish before the next one starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Config
{
  public class ConfigService {
    /// <summary>
    /// Each call exists as a blocking method and as a Begin/End pair; an End_ method takes the
    /// IAsyncResult that its matching Begin_ returned.
    /// </summary>
    public interface Iface {
      Dalrovik.Beast.Config.GetConfigResponse GetConfig(Dalrovik.Beast.Config.GetConfigRequest request);
      IAsyncResult Begin_GetConfig(AsyncCallback callback, object state, Dalrovik.Beast.Config.GetConfigRequest request);
      Dalrovik.Beast.Config.GetConfigResponse End_GetConfig(IAsyncResult asyncResult);
      Dalrovik.Beast.Config.GetAppConfigForDeviceResponse GetAppConfigForDevice(Dalrovik.Beast.Config.GetAppConfigForDeviceRequest request);
      IAsyncResult Begin_GetAppConfigForDevice(AsyncCallback callback, object state, Dalrovik.Beast.Config.GetAppConfigForDeviceRequest request);
      Dalrovik.Beast.Config.GetAppConfigForDeviceResponse End_GetAppConfigForDevice(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, ConfigService.Iface {
      /// <summary>
      /// Uses one protocol for both directions, as over a single duplex transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        // The client does not create these protocols, but it does dispose them in Dispose.
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// This class only reads it: every call message carries its current value, which is 0 unless
      /// a subclass assigns it.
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
      /// Set by the first Dispose call, so any later call releases nothing again.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          // The protocols are released only on Dispose(true); each is cast to IDisposable, which
          // throws InvalidCastException if a protocol object does not implement it.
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
        // Set even when disposing is false, so a later Dispose(true) will not release the
        // protocols.
        _IsDisposed = true;
      }
      #endregion

      public IAsyncResult Begin_GetConfig(AsyncCallback callback, object state, Dalrovik.Beast.Config.GetConfigRequest request)
      {
        // Only writes the request and starts the flush; the reply is read later, by End_GetConfig.
        return send_GetConfig(callback, state, request);
      }

      public Dalrovik.Beast.Config.GetConfigResponse End_GetConfig(IAsyncResult asyncResult)
      {
        // Waits for the request bytes to finish flushing before reading the reply. asyncResult
        // must be the handle that Begin_GetConfig returned.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetConfig();
      }

      public Dalrovik.Beast.Config.GetConfigResponse GetConfig(Dalrovik.Beast.Config.GetConfigRequest request)
      {
        // With no callback or state, the flush is started and then waited on at once, so this is a
        // plain blocking round trip.
        var asyncResult = Begin_GetConfig(null, null, request);
        return End_GetConfig(asyncResult);
      }

      public IAsyncResult send_GetConfig(AsyncCallback callback, object state, Dalrovik.Beast.Config.GetConfigRequest request)
      {
        // The message name is what the Thrift server dispatches on, so it has to match the
        // server-side method name exactly.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetConfig", Thrift.Protocol.TMessageType.Call, seqid_));
        // The request travels as field 1 of an args struct; a null request is written as an empty
        // struct.
        var args = new GetConfig_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Returns the transport's async handle; callback and state are passed straight through to
        // it.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.Config.GetConfigResponse recv_GetConfig()
      {
        // Reads whatever message comes next on iprot_, on the premise that the next reply belongs
        // to this call.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message holds a TApplicationException instead of a result struct. The
        // message end is consumed before throwing so the stream stays aligned for the next call.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetConfig_result();
        // Fills Success from field 0 or Err from field 1, whichever the reply contains.
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked first, so a reply holding both fields returns the value and ignores
        // Err.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          // A ServiceError sent by the service reaches the caller as a thrown exception,
          // unchanged.
          throw result.Err;
        }
        // Reached when the reply struct holds neither field, for example an empty result struct.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetConfig failed: unknown result");
      }

      /// <summary>
      /// Follows the same send, flush and receive sequence as GetConfig, with its own message name
      /// and wrapper types.
      /// </summary>
      public IAsyncResult Begin_GetAppConfigForDevice(AsyncCallback callback, object state, Dalrovik.Beast.Config.GetAppConfigForDeviceRequest request)
      {
        return send_GetAppConfigForDevice(callback, state, request);
      }

      public Dalrovik.Beast.Config.GetAppConfigForDeviceResponse End_GetAppConfigForDevice(IAsyncResult asyncResult)
      {
        // As in End_GetConfig, the flush must complete before the reply is read from iprot_.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetAppConfigForDevice();
      }

      public Dalrovik.Beast.Config.GetAppConfigForDeviceResponse GetAppConfigForDevice(Dalrovik.Beast.Config.GetAppConfigForDeviceRequest request)
      {
        var asyncResult = Begin_GetAppConfigForDevice(null, null, request);
        return End_GetAppConfigForDevice(asyncResult);
      }

      public IAsyncResult send_GetAppConfigForDevice(AsyncCallback callback, object state, Dalrovik.Beast.Config.GetAppConfigForDeviceRequest request)
      {
        // The name GetAppConfigForDevice is what the server uses to route this call.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetAppConfigForDevice", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetAppConfigForDevice_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.Config.GetAppConfigForDeviceResponse recv_GetAppConfigForDevice()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // The exception path consumes the message end before throwing, keeping the input stream
        // aligned for later calls.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetAppConfigForDevice_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success wins over Err when both are present, then Err is thrown, and an empty result
        // ends in MissingResult.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetAppConfigForDevice failed: unknown result");
      }
    }

    /// <summary>
    /// Wraps the single GetConfig argument as field 1, so it can be sent as one struct inside the
    /// call message.
    /// </summary>
    public class GetConfig_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetConfig_args() {
      }

      public Dalrovik.Beast.Config.GetConfigRequest Request { get; set; }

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
              // The nested request reads itself from the same stream; a field 1 of any other type
              // is skipped, which leaves Request as it was.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Config.GetConfigRequest();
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
        // No field is required here, so a missing request leaves Request null instead of raising
        // an error.
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetConfig_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request writes no fields at all, only the stop marker.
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
        var other = that as GetConfig_args;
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
        var __sb = new System.Text.StringBuilder("GetConfig_args(");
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
    /// Reply wrapper: field 0 holds the successful response and field 1 the ServiceError.
    /// recv_GetConfig decides between them.
    /// </summary>
    public class GetConfig_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetConfig_result() {
      }

      public Dalrovik.Beast.Config.GetConfigResponse Success { get; set; }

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
            // ID 0 is the success slot; the error takes ID 1.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Config.GetConfigResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              // The error struct is read with its own Read, just like the success value.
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
        // Neither field is required, so a reply with no fields reads without error here;
        // recv_GetConfig turns that case into MissingResult.
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetConfig_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Both fields are written when both are set, and a reader such as recv_GetConfig then
        // prefers Success.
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
        var other = that as GetConfig_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals treats two nulls as equal, so two empty results compare equal.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The first step yields Success's hash itself; each later field is mixed in by
          // multiplying the running hash by 397 and XOR-ing.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetConfig_result(");
        bool __first = true;
        // __first keeps the separator off the front, so a result with only Err set prints
        // GetConfig_result(Err: ...).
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
    /// Carries the GetAppConfigForDevice request as field 1, laid out in the same way as
    /// GetConfig_args.
    /// </summary>
    public class GetAppConfigForDevice_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetAppConfigForDevice_args() {
      }

      public Dalrovik.Beast.Config.GetAppConfigForDeviceRequest Request { get; set; }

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
              // A wrong wire type for field 1 is skipped, leaving Request null for a new instance.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Config.GetAppConfigForDeviceRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAppConfigForDevice_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Omitting a null Request writes an empty args struct that still reads back without error.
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
        var other = that as GetAppConfigForDevice_args;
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
        var __sb = new System.Text.StringBuilder("GetAppConfigForDevice_args(");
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
    /// Reply wrapper for GetAppConfigForDevice, with success at field 0 and ServiceError at field
    /// 1; recv_GetAppConfigForDevice chooses between them.
    /// </summary>
    public class GetAppConfigForDevice_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetAppConfigForDevice_result() {
      }

      public Dalrovik.Beast.Config.GetAppConfigForDeviceResponse Success { get; set; }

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
            // Field 0 holds the success value and is read as a nested struct.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Config.GetAppConfigForDeviceResponse();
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
        // Both fields are optional here; an empty reply surfaces as MissingResult only in
        // recv_GetAppConfigForDevice.
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAppConfigForDevice_result");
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
        // Err is written even when Success is also present; readers then return Success and ignore
        // Err.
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
        var other = that as GetAppConfigForDevice_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Same 397-multiply and XOR mix as the other wrappers, with a missing field contributing
          // 0.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetAppConfigForDevice_result(");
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
