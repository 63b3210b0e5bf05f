/*
 * Defines the client side of a Thrift service with three calls, Ping, PingMessage and EchoError,
 * plus the argument and result structs each call is wrapped in on the wire. Every blocking client
 * method calls its Begin_ method, which writes a Call message holding the args struct and starts
 * an asynchronous flush. It then calls its End_ method, which completes that flush and reads the
 * reply from the input protocol. A reply is either an Exception message, rethrown as a
 * TApplicationException, or a result struct whose success value is returned or whose ServiceError
 * is thrown.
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
  public class CoreService {
    /// <summary>
    /// Each call has a blocking form and a Begin_/End_ pair. End_ must receive the IAsyncResult
    /// from the matching Begin_, because it completes that flush before reading a reply.
    /// </summary>
    public interface Iface {
      void Ping();
      IAsyncResult Begin_Ping(AsyncCallback callback, object state);
      void End_Ping(IAsyncResult asyncResult);
      string PingMessage(string message);
      IAsyncResult Begin_PingMessage(AsyncCallback callback, object state, string message);
      string End_PingMessage(IAsyncResult asyncResult);
      void EchoError(Dalrovik.Beast.Core.ServiceError err);
      IAsyncResult Begin_EchoError(AsyncCallback callback, object state, Dalrovik.Beast.Core.ServiceError err);
      void End_EchoError(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, CoreService.Iface {
      /// <summary>
      /// One protocol object serves both directions, so requests and replies travel over the same
      /// transport.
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
      /// iprot_ reads replies and oprot_ writes requests, and both are shared by every call on this
      /// client. Calls must not overlap: a reply is read from whatever comes next on iprot_,
      /// without checking its method name or sequence ID.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sent as the sequence ID in every message header.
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
      /// Disposes both protocols only when called with true, and only the first time. _IsDisposed
      /// is then set, so later calls do nothing further.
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
      /// Begin_Ping only sends. The reply is not read until End_Ping, so the callback relates to
      /// completion of the flush, not to arrival of the answer.
      /// </summary>
      public IAsyncResult Begin_Ping(AsyncCallback callback, object state)
      {
        return send_Ping(callback, state);
      }

      /// <summary>
      /// The order matters: EndFlush completes the pending send, surfacing any send failure, before
      /// recv_Ping blocks reading the reply.
      /// </summary>
      public void End_Ping(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_Ping();
      }

      /// <summary>
      /// Blocks the caller. It passes no callback or state, waits for the flush inside End_Ping,
      /// and End_Ping then reads the reply.
      /// </summary>
      public void Ping()
      {
        var asyncResult = Begin_Ping(null, null);
        End_Ping(asyncResult);
      }

      public IAsyncResult send_Ping(AsyncCallback callback, object state)
      {
        // The message name must match what the server dispatches on. The header is written before
        // the args struct and closed by WriteMessageEnd before the flush begins.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Ping", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Ping_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Nothing leaves until the transport flushes. The returned IAsyncResult is what End_Ping
        // hands to EndFlush.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_Ping()
      {
        // An Exception message carries a TApplicationException instead of a result struct.
        // ReadMessageEnd is still called before throwing, so the input stream ends up past this
        // message.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Ping_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Ping returns nothing, so an absent Err means success. A set Err is the server's declared
        // ServiceError and is thrown to the caller as is.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      public IAsyncResult Begin_PingMessage(AsyncCallback callback, object state, string message)
      {
        return send_PingMessage(callback, state, message);
      }

      /// <summary>
      /// Returns the string from recv_PingMessage. Any ServiceError or TApplicationException from
      /// the reply propagates from here.
      /// </summary>
      public string End_PingMessage(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_PingMessage();
      }

      /// <summary>
      /// Calls Begin then End on the same thread, so the call returns only after the reply has been
      /// read.
      /// </summary>
      public string PingMessage(string message)
      {
        var asyncResult = Begin_PingMessage(null, null, message);
        return End_PingMessage(asyncResult);
      }

      public IAsyncResult send_PingMessage(AsyncCallback callback, object state, string message)
      {
        // The message argument goes into field 1 of PingMessage_args. A null message leaves that
        // field out, so the server reads an args struct with Message unset.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PingMessage", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new PingMessage_args();
        args.Message = message;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public string recv_PingMessage()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new PingMessage_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked before Err, so a reply holding both returns the string. If neither is
        // set, for example a reply struct holding only a Stop marker, the call ends with a
        // MissingResult TApplicationException.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "PingMessage failed: unknown result");
      }

      public IAsyncResult Begin_EchoError(AsyncCallback callback, object state, Dalrovik.Beast.Core.ServiceError err)
      {
        return send_EchoError(callback, state, err);
      }

      public void End_EchoError(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_EchoError();
      }

      /// <summary>
      /// Sends err and waits. A reply with no error field counts as success; otherwise the returned
      /// ServiceError is thrown.
      /// </summary>
      public void EchoError(Dalrovik.Beast.Core.ServiceError err)
      {
        var asyncResult = Begin_EchoError(null, null, err);
        End_EchoError(asyncResult);
      }

      public IAsyncResult send_EchoError(AsyncCallback callback, object state, Dalrovik.Beast.Core.ServiceError err)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("EchoError", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new EchoError_args();
        // err travels as a struct argument, and its own Write is called from EchoError_args.Write.
        args.Err = err;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_EchoError()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new EchoError_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The declared error for EchoError arrives in field 1 under the name err2 and is read into
        // Err2. Without it, the call returns normally.
        if (result.Err2 != null) {
          throw result.Err2;
        }
        return;
      }
    }

    /// <summary>
    /// Empty argument struct for Ping. Write emits just the Stop marker, Read skips any fields it
    /// meets, and all instances are equal with hash 0.
    /// </summary>
    public class Ping_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Ping_args() {
      }

      /// <summary>
      /// Reading until Stop and skipping everything keeps the stream aligned even if the sender
      /// included arguments.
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
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Ping_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as Ping_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Ping_args(");
        bool __first = true;
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply struct for Ping. Its only field, ID 1, carries the ServiceError the server declared
    /// and is absent on success.
    /// </summary>
    public class Ping_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Ping_result() {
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
              // A field 1 of any type other than Struct is skipped, leaving Err null, which
              // recv_Ping treats as success.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Ping_result");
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
        var other = that as Ping_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals calls ServiceError's Equals when both values are non-null, and treats two
        // nulls as equal.
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Uses the same multiply-by-397-then-XOR scheme as the other structs; with Err null the hash
      /// is 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "Ping_result()" when Err is null; otherwise it prints "Ping_result(Err: ", then
      /// Err's ToString, then ")".
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Ping_result(");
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
    /// Argument struct for PingMessage, carrying the message string as field 1.
    /// </summary>
    public class PingMessage_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public PingMessage_args() {
      }

      public string Message { get; set; }

      /// <summary>
      /// A Message field of the wrong type is skipped and Message stays null. No field here is
      /// required, so Read never throws for a missing one.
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
              if (field.Type == Thrift.Protocol.TType.String) {
                Message = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PingMessage_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Message != null) {
          field.Name = "message";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Message);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as PingMessage_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Message, other.Message);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Message != null ? Message.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("PingMessage_args(");
        bool __first = true;
        if (Message != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Message: ");
          __sb.Append(Message);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply struct for PingMessage. Field 0 holds the returned string and field 1 the declared
    /// ServiceError, and recv_PingMessage expects one of them to be set.
    /// </summary>
    public class PingMessage_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public PingMessage_result() {
      }

      public string Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Unknown field IDs are skipped, and a repeated field ID overwrites the earlier value.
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
            // ID 0 is the Thrift slot for a call's return value; declared errors take IDs from 1
            // upward.
            case 0:
              if (field.Type == Thrift.Protocol.TType.String) {
                Success = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PingMessage_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Write puts success before err, but Read does not depend on that order since it
        // dispatches on field ID.
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Success);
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
      /// Both fields must match, so two results with the same Success string but different Err
      /// values are unequal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as PingMessage_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// With both fields null the two steps give 0 and 0. A non-null value is mixed in after the
      /// running hash is multiplied by 397.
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
      /// With both fields set the output is "PingMessage_result(Success: s, Err: e)". The separator
      /// comes from __first once the first part has been written.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("PingMessage_result(");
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
    /// Argument struct for EchoError, carrying the ServiceError to send as field 1.
    /// </summary>
    public class EchoError_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public EchoError_args() {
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
              // Each time field 1 appears, the error is read into a fresh ServiceError that
              // replaces any earlier one.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EchoError_args");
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
        var other = that as EchoError_args;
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
        var __sb = new System.Text.StringBuilder("EchoError_args(");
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
    /// Reply struct for EchoError. Its error field is named err2 on the wire and Err2 here, while
    /// its ID is 1 as in the other result structs.
    /// </summary>
    public class EchoError_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public EchoError_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err2 { get; set; }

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
                Err2 = new Dalrovik.Beast.Core.ServiceError();
                Err2.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EchoError_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err2 != null) {
          field.Name = "err2";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err2.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as EchoError_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err2, other.Err2);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err2 != null ? Err2.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("EchoError_result(");
        bool __first = true;
        if (Err2 != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err2: ");
          __sb.Append(Err2);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }
  }
}
