/*
 * Carries three remote calls (Login, Authenticate and GetAccounts) over Thrift protocols. For each
 * call, Client writes a message header carrying the call's name, wraps the request in the matching
 * _args struct as field 1, and flushes the output transport. It then reads one reply from the
 * input protocol into the matching _result struct, which holds a reply in field 0 or a
 * ServiceError in field 1. The blocking form of each call is its Begin_ method followed at once by
 * its End_ method. Each End_ reads whatever message comes next on the input protocol, so End_
 * calls have to follow the order of their Begin_ calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Accounts
{
  public class AccountService {
    /// <summary>
    /// The contract Client fulfils: each call has a blocking method and a Begin_/End_ pair that
    /// splits sending from receiving.
    /// </summary>
    public interface Iface {
      Dalrovik.Beast.Accounts.LoginResponse Login(Dalrovik.Beast.Accounts.LoginRequest request);
      IAsyncResult Begin_Login(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.LoginRequest request);
      Dalrovik.Beast.Accounts.LoginResponse End_Login(IAsyncResult asyncResult);
      Dalrovik.Beast.Accounts.AuthResponse Authenticate(Dalrovik.Beast.Accounts.AuthenticateRequest request);
      IAsyncResult Begin_Authenticate(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.AuthenticateRequest request);
      Dalrovik.Beast.Accounts.AuthResponse End_Authenticate(IAsyncResult asyncResult);
      Dalrovik.Beast.Accounts.GetAccountsResponse GetAccounts(Dalrovik.Beast.Accounts.GetAccountsRequest request);
      IAsyncResult Begin_GetAccounts(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.GetAccountsRequest request);
      Dalrovik.Beast.Accounts.GetAccountsResponse End_GetAccounts(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Holds one input and one output protocol for its whole life; every call goes through these
    /// two objects, so calls made on one client share their streams.
    /// </summary>
    public class Client : IDisposable, AccountService.Iface {
      /// <summary>
      /// Uses the same protocol object for both directions, so requests and replies travel over one
      /// transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Replies are read from iprot and calls are written to oprot; the two may be the same
      /// object.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Written into the header of every call; nothing in this class changes it, so it stays 0
      /// unless a subclass sets it.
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
      /// Once true, later Dispose calls do nothing, so each protocol is released at most once per
      /// client.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// With disposing true, both protocols are disposed; with false, the client is only marked
      /// disposed. After the single-protocol constructor, iprot_ and oprot_ are one object, and
      /// that object receives two Dispose calls.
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
        // Set outside the disposing check, so a Dispose(false) call also marks the client disposed
        // and a later Dispose() releases nothing.
        _IsDisposed = true;
      }
      #endregion

      /// <summary>
      /// The whole request is serialized before this returns; only the flush of the output
      /// transport is asynchronous.
      /// </summary>
      public IAsyncResult Begin_Login(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.LoginRequest request)
      {
        return send_Login(callback, state, request);
      }

      /// <summary>
      /// Waits for the flush started by Begin_Login, then blocks until the reply has been read; any
      /// failure from recv_Login is thrown from here.
      /// </summary>
      public Dalrovik.Beast.Accounts.LoginResponse End_Login(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_Login();
      }

      /// <summary>
      /// Passes no callback or state, then ends the call at once, so this thread blocks through
      /// both the send and the receive.
      /// </summary>
      public Dalrovik.Beast.Accounts.LoginResponse Login(Dalrovik.Beast.Accounts.LoginRequest request)
      {
        var asyncResult = Begin_Login(null, null, request);
        return End_Login(asyncResult);
      }

      /// <summary>
      /// Writes the header (name "Login", type Call, seqid_), then the args struct, then the
      /// message end. The IAsyncResult from BeginFlush is what End_Login must hand back to
      /// EndFlush.
      /// </summary>
      public IAsyncResult send_Login(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.LoginRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Login", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Login_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads one whole reply message and turns it into a LoginResponse or an exception; the
      /// message is always read to its end before anything is thrown.
      /// </summary>
      public Dalrovik.Beast.Accounts.LoginResponse recv_Login()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-typed message carries a TApplicationException instead of a result struct.
        // Its end is read before the throw, so the stream is left at the next message.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Login_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked first, so if a reply held both fields, the Err would be ignored.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply struct carried neither field, for example when it held only a
        // stop field or only fields with ids it does not know.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "Login failed: unknown result");
      }

      /// <summary>
      /// Follows the same send, flush and receive path as Login; only the name "Authenticate" in
      /// the header and the struct types differ.
      /// </summary>
      public IAsyncResult Begin_Authenticate(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.AuthenticateRequest request)
      {
        return send_Authenticate(callback, state, request);
      }

      /// <summary>
      /// EndFlush has to come before the read: the request must be fully sent before the reply is
      /// awaited.
      /// </summary>
      public Dalrovik.Beast.Accounts.AuthResponse End_Authenticate(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_Authenticate();
      }

      public Dalrovik.Beast.Accounts.AuthResponse Authenticate(Dalrovik.Beast.Accounts.AuthenticateRequest request)
      {
        var asyncResult = Begin_Authenticate(null, null, request);
        return End_Authenticate(asyncResult);
      }

      /// <summary>
      /// An AuthenticateRequest left null is still sent: Authenticate_args then writes a struct
      /// holding only its stop field.
      /// </summary>
      public IAsyncResult send_Authenticate(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.AuthenticateRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Authenticate", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Authenticate_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Has the same three outcomes as recv_Login: a TApplicationException from an Exception-typed
      /// message, the AuthResponse, or the ServiceError in Err.
      /// </summary>
      public Dalrovik.Beast.Accounts.AuthResponse recv_Authenticate()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Authenticate_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "Authenticate failed: unknown result");
      }

      /// <summary>
      /// Same path as Login and Authenticate, with "GetAccounts" as the message name.
      /// </summary>
      public IAsyncResult Begin_GetAccounts(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.GetAccountsRequest request)
      {
        return send_GetAccounts(callback, state, request);
      }

      public Dalrovik.Beast.Accounts.GetAccountsResponse End_GetAccounts(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetAccounts();
      }

      /// <summary>
      /// Blocks the calling thread until the GetAccounts reply has been read.
      /// </summary>
      public Dalrovik.Beast.Accounts.GetAccountsResponse GetAccounts(Dalrovik.Beast.Accounts.GetAccountsRequest request)
      {
        var asyncResult = Begin_GetAccounts(null, null, request);
        return End_GetAccounts(asyncResult);
      }

      public IAsyncResult send_GetAccounts(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.GetAccountsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetAccounts", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetAccounts_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads into GetAccounts_result; if neither field arrives, it throws MissingResult with the
      /// text "GetAccounts failed: unknown result".
      /// </summary>
      public Dalrovik.Beast.Accounts.GetAccountsResponse recv_GetAccounts()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetAccounts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetAccounts failed: unknown result");
      }
    }

    /// <summary>
    /// Holds the single argument of Login on the wire: the request goes in field id 1 as a struct.
    /// </summary>
    public class Login_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Login_args() {
      }

      public Dalrovik.Beast.Accounts.LoginRequest Request { get; set; }

      /// <summary>
      /// Reads fields until the stop marker. Only id 1 with struct type fills Request, and every
      /// other field is skipped, so extra fields do not stop the read. If field 1 is absent,
      /// Request stays null.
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
              // If id 1 arrives with a type other than struct, it is skipped rather than read, and
              // Request keeps its earlier value.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Accounts.LoginRequest();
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
      /// A null Request is left out entirely, so the struct can be just a stop field; every struct
      /// ends with WriteFieldStop.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Login_args");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field written; each field sets name, type and id before
        // WriteFieldBegin.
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
      /// Object.Equals handles two null Requests (equal) and one null one (not equal) before
      /// calling Request's own Equals.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as Login_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// With one field the multiplier has no effect: 0*397 ^ h gives h, so the hash is the Request
      /// hash, or 0 for null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// __first inserts a comma only between fields; with a single field, this gives
      /// "Login_args(Request: …)", or "Login_args()" when Request is null.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Login_args(");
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
    /// The reply struct that recv_Login reads: field id 0 holds the LoginResponse and id 1 holds
    /// the ServiceError.
    /// </summary>
    public class Login_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Login_result() {
      }

      public Dalrovik.Beast.Accounts.LoginResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Fields are taken as they come, so both Success and Err can end up set; a repeated id
      /// replaces the value read earlier.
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
                Success = new Dalrovik.Beast.Accounts.LoginResponse();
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
      /// Writes Success (id 0) before Err (id 1) and writes each one that is non-null, so a struct
      /// with both set carries both fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Login_result");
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

      public override bool Equals(object that) {
        var other = that as Login_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Worked example: Success hashes to 5 and Err is null; the first step gives 0*397 ^ 5 = 5
      /// and the second gives 5*397 ^ 0 = 1985.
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
      /// With both set, this yields "Login_result(Success: …, Err: …)"; the comma comes from
      /// __first having been cleared by Success.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Login_result(");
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
    /// Same layout as Login_args, with an AuthenticateRequest in field 1.
    /// </summary>
    public class Authenticate_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Authenticate_args() {
      }

      public Dalrovik.Beast.Accounts.AuthenticateRequest Request { get; set; }

      /// <summary>
      /// An AuthenticateRequest is built only when field 1 arrives with struct type; otherwise
      /// Request stays null.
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
                Request = new Dalrovik.Beast.Accounts.AuthenticateRequest();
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
      /// The struct name written here is "Authenticate_args"; field ids, not names, are what Read
      /// matches on.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Authenticate_args");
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
        var other = that as Authenticate_args;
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
        var __sb = new System.Text.StringBuilder("Authenticate_args(");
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
    /// Read by recv_Authenticate: the AuthResponse goes in id 0 and the ServiceError in id 1.
    /// </summary>
    public class Authenticate_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Authenticate_result() {
      }

      public Dalrovik.Beast.Accounts.AuthResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Ids other than 0 and 1, and either id with a non-struct type, are skipped, leaving the
      /// matching property null.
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
                Success = new Dalrovik.Beast.Accounts.AuthResponse();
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
      /// Null fields are omitted, so a struct with neither field set writes only the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Authenticate_result");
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

      public override bool Equals(object that) {
        var other = that as Authenticate_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Order matters: swapping the two steps changes the result. For example, Success hashing to
      /// 5 gives 1985, but Err hashing to 5 (with Success null) gives 5.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Authenticate_result(");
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
    /// Same layout as the other _args types, with a GetAccountsRequest in field 1.
    /// </summary>
    public class GetAccounts_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetAccounts_args() {
      }

      public Dalrovik.Beast.Accounts.GetAccountsRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Accounts.GetAccountsRequest();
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
      /// Field id 1 and struct type must match what GetAccounts_args.Read expects, or the receiving
      /// side skips the request.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAccounts_args");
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
        var other = that as GetAccounts_args;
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
        var __sb = new System.Text.StringBuilder("GetAccounts_args(");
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
    /// Read by recv_GetAccounts: the GetAccountsResponse goes in id 0 and the ServiceError in id 1.
    /// </summary>
    public class GetAccounts_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetAccounts_result() {
      }

      public Dalrovik.Beast.Accounts.GetAccountsResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Read loops until the stop marker; ReadFieldEnd follows every field, including skipped
      /// ones, so the protocol stays in step.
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
                Success = new Dalrovik.Beast.Accounts.GetAccountsResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAccounts_result");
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
      /// Two results are equal only when both Success and both Err are equal; two null values count
      /// as equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetAccounts_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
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

      /// <summary>
      /// Only non-null fields are printed; with neither set, this gives "GetAccounts_result()".
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetAccounts_result(");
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
