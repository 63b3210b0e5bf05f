/*
 * Groups a Thrift service with one call, GetDalrovikFriends: an interface with synchronous and
 * Begin/End forms, a Client that implements it over a pair of protocols, and the argument and
 * result structs that travel on the wire. A call writes a Call message holding
 * GetDalrovikFriends_args to the output protocol and flushes its transport. It then reads the
 * reply from the input protocol into GetDalrovikFriends_result. That reply either yields Success,
 * rethrows Err, or surfaces a server-side TApplicationException. The synchronous method is just
 * Begin followed immediately by End on the same thread.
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
  public class DalrovikSocialService {
    public interface Iface {
      Dalrovik.Beast.Accounts.GetDalrovikFriendsResponse GetDalrovikFriends(Dalrovik.Beast.Accounts.GetDalrovikFriendsRequest request);
      IAsyncResult Begin_GetDalrovikFriends(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.GetDalrovikFriendsRequest request);
      Dalrovik.Beast.Accounts.GetDalrovikFriendsResponse End_GetDalrovikFriends(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, DalrovikSocialService.Iface {
      /// <summary>
      /// With one protocol, input and output are the same object, so requests and replies share it.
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
      /// Placed into each outgoing message header. Nothing in this class changes it from its
      /// default of 0.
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
      /// Guards Dispose so repeated calls do nothing after the first.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Only the disposing path releases the protocols. When built from a single protocol, that
      /// one object receives Dispose twice.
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
        // Set on both paths, so a Dispose(false) call also blocks later release of the protocols.
        _IsDisposed = true;
      }
      #endregion

      /// <summary>
      /// Only sends the request. The reply is not read until End_GetDalrovikFriends is called with
      /// the returned IAsyncResult.
      /// </summary>
      public IAsyncResult Begin_GetDalrovikFriends(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.GetDalrovikFriendsRequest request)
      {
        return send_GetDalrovikFriends(callback, state, request);
      }

      public Dalrovik.Beast.Accounts.GetDalrovikFriendsResponse End_GetDalrovikFriends(IAsyncResult asyncResult)
      {
        // The flush must finish before the reply is read, otherwise recv would block on a request
        // that has not fully left.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetDalrovikFriends();
      }

      public Dalrovik.Beast.Accounts.GetDalrovikFriendsResponse GetDalrovikFriends(Dalrovik.Beast.Accounts.GetDalrovikFriendsRequest request)
      {
        // Passing no callback or state and calling End at once turns the async pair into a
        // blocking round trip.
        var asyncResult = Begin_GetDalrovikFriends(null, null, request);
        return End_GetDalrovikFriends(asyncResult);
      }

      public IAsyncResult send_GetDalrovikFriends(AsyncCallback callback, object state, Dalrovik.Beast.Accounts.GetDalrovikFriendsRequest request)
      {
        // The header names the method and marks the message as a Call tagged with the current
        // seqid_. The args struct must follow before WriteMessageEnd.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetDalrovikFriends", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetDalrovikFriends_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Returns the transport's pending flush; bytes may still be buffered until EndFlush
        // completes it.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.Accounts.GetDalrovikFriendsResponse recv_GetDalrovikFriends()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message holds a TApplicationException instead of a result struct. It
        // is read, the message is closed, and then it is thrown.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetDalrovikFriends_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked first, so if a reply carried both fields the Err would be ignored.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply has neither field set, for example a result struct containing
        // only the stop marker.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetDalrovikFriends failed: unknown result");
      }
    }

    /// <summary>
    /// Wraps the single request parameter as field ID 1. Read treats it as optional, so Request
    /// stays null if absent.
    /// </summary>
    public class GetDalrovikFriends_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetDalrovikFriends_args() {
      }

      public Dalrovik.Beast.Accounts.GetDalrovikFriendsRequest Request { get; set; }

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
              // A field 1 of a non-struct type is skipped rather than rejected, leaving Request
              // unchanged.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Accounts.GetDalrovikFriendsRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDalrovikFriends_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request writes an empty struct, which Read accepts and turns back into a null
        // Request.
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
        var other = that as GetDalrovikFriends_args;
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
        var __sb = new System.Text.StringBuilder("GetDalrovikFriends_args(");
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
    /// Reply wrapper. Field 0 holds the normal response and field 1 the ServiceError, and
    /// recv_GetDalrovikFriends decides between them.
    /// </summary>
    public class GetDalrovikFriends_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetDalrovikFriends_result() {
      }

      public Dalrovik.Beast.Accounts.GetDalrovikFriendsResponse Success { get; set; }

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
            // ID 0 is the success slot; declared errors use the IDs from 1 up.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Accounts.GetDalrovikFriendsResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDalrovikFriends_result");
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
        var other = that as GetDalrovikFriends_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals handles nulls, so two results with both fields null are equal.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Each step multiplies by 397 before XOR. With Success hash 1 and Err hash 2 the result
          // is (1 * 397) ^ 2 = 399, while swapping the hashes gives (2 * 397) ^ 1 = 795, so the
          // fields' order matters.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetDalrovikFriends_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        if (Err != null) {
          // The separator is written only before a second present field, giving "Success: …, Err:
          // …" when both are set.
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
