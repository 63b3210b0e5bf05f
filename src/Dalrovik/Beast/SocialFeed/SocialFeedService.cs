/*
 * Client side of a Thrift service with four calls: GetSocialFeedEvents, BroadcastEvent, Applaud
 * and Claim. Each blocking method runs its Begin then its End. Begin goes through send_, which
 * writes a Call message holding the wrapped request in an _args struct and starts flushing the
 * output transport. End waits for that flush, and recv_ then reads the reply into a _result
 * struct. A reply is turned into a thrown TApplicationException, a thrown ServiceError, a returned
 * response, or for the two value calls a MissingResult error. The client keeps separate input and
 * output protocols, which may be one object, and End reads the next reply without matching it to
 * its request, so End calls must follow the order of their Begin calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  public class SocialFeedService {
    /// <summary>
    /// Each operation has a blocking form and a Begin/End pair that takes an AsyncCallback and a
    /// state object; Applaud and Claim return nothing and report failure only by throwing.
    /// </summary>
    public interface Iface {
      Dalrovik.Beast.SocialFeed.SocialFeedResponse GetSocialFeedEvents(Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest request);
      IAsyncResult Begin_GetSocialFeedEvents(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest request);
      Dalrovik.Beast.SocialFeed.SocialFeedResponse End_GetSocialFeedEvents(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialFeed.BroadcastEventResponse BroadcastEvent(Dalrovik.Beast.SocialFeed.BroadcastEventRequest request);
      IAsyncResult Begin_BroadcastEvent(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.BroadcastEventRequest request);
      Dalrovik.Beast.SocialFeed.BroadcastEventResponse End_BroadcastEvent(IAsyncResult asyncResult);
      void Applaud(Dalrovik.Beast.SocialFeed.ApplaudRequest request);
      IAsyncResult Begin_Applaud(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.ApplaudRequest request);
      void End_Applaud(IAsyncResult asyncResult);
      void Claim(Dalrovik.Beast.SocialFeed.ClaimRequest request);
      IAsyncResult Begin_Claim(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.ClaimRequest request);
      void End_Claim(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, SocialFeedService.Iface {
      /// <summary>
      /// One protocol serves both directions, so requests and replies share its transport.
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
      /// Written as the sequence id of every outgoing call; Client only reads it, and the recv_
      /// methods do not compare it with the id in the reply.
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
      /// Marks the client as disposed so that later Dispose calls skip the protocol disposal.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// With disposing true, the input protocol is disposed and then the output protocol.
      /// _IsDisposed is set on every path, so a second call, or an earlier call with disposing
      /// false, disposes nothing.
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

      public IAsyncResult Begin_GetSocialFeedEvents(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest request)
      {
        // Begin only writes the request and starts the flush; nothing is read until End.
        return send_GetSocialFeedEvents(callback, state, request);
      }

      public Dalrovik.Beast.SocialFeed.SocialFeedResponse End_GetSocialFeedEvents(IAsyncResult asyncResult)
      {
        // Waiting for the flush first makes sure the request has been sent, and surfaces any flush
        // error, before the reply is read.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetSocialFeedEvents();
      }

      public Dalrovik.Beast.SocialFeed.SocialFeedResponse GetSocialFeedEvents(Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest request)
      {
        // Passing no callback and no state, then calling End at once, turns the pair into a
        // blocking call.
        var asyncResult = Begin_GetSocialFeedEvents(null, null, request);
        return End_GetSocialFeedEvents(asyncResult);
      }

      public IAsyncResult send_GetSocialFeedEvents(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest request)
      {
        // The header names the method and carries seqid_, and the args struct then holds the
        // request as field 1.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetSocialFeedEvents", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetSocialFeedEvents_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The returned IAsyncResult is the one End_GetSocialFeedEvents needs to finish the call.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.SocialFeed.SocialFeedResponse recv_GetSocialFeedEvents()
      {
        // Reads the next message on the input protocol, whatever its name or sequence id.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // A server-side failure arrives as an Exception message. Its TApplicationException is read
        // and the message is closed before the throw, which leaves the input at a message
        // boundary.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetSocialFeedEvents_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked first, so a result that carries both a response and an error returns
        // the response.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply has neither field, for example a result struct that holds only
        // Stop.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetSocialFeedEvents failed: unknown result");
      }

      public IAsyncResult Begin_BroadcastEvent(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.BroadcastEventRequest request)
      {
        // BroadcastEvent follows the same Begin/End sequence as GetSocialFeedEvents, and
        // send_BroadcastEvent does the writing.
        return send_BroadcastEvent(callback, state, request);
      }

      public Dalrovik.Beast.SocialFeed.BroadcastEventResponse End_BroadcastEvent(IAsyncResult asyncResult)
      {
        // Takes the IAsyncResult from Begin_BroadcastEvent; EndFlush blocks until the flush has
        // finished.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_BroadcastEvent();
      }

      public Dalrovik.Beast.SocialFeed.BroadcastEventResponse BroadcastEvent(Dalrovik.Beast.SocialFeed.BroadcastEventRequest request)
      {
        var asyncResult = Begin_BroadcastEvent(null, null, request);
        return End_BroadcastEvent(asyncResult);
      }

      public IAsyncResult send_BroadcastEvent(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.BroadcastEventRequest request)
      {
        // The method name in the header is the string the server dispatches on, so it has to match
        // the server's method name.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BroadcastEvent", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new BroadcastEvent_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.SocialFeed.BroadcastEventResponse recv_BroadcastEvent()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new BroadcastEvent_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A response wins over an error when both are present, and a reply with neither field ends
        // in MissingResult below.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "BroadcastEvent failed: unknown result");
      }

      public IAsyncResult Begin_Applaud(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.ApplaudRequest request)
      {
        return send_Applaud(callback, state, request);
      }

      public void End_Applaud(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        // Applaud has no return value, so End only waits for the flush and lets recv_Applaud throw
        // on failure.
        recv_Applaud();
      }

      public void Applaud(Dalrovik.Beast.SocialFeed.ApplaudRequest request)
      {
        var asyncResult = Begin_Applaud(null, null, request);
        End_Applaud(asyncResult);
      }

      public IAsyncResult send_Applaud(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.ApplaudRequest request)
      {
        // The call message carries the name Applaud and the same seqid_ as every other call.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Applaud", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Applaud_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_Applaud()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // Applaud_result has no success field, so a reply holding only a Stop marker counts as
        // success.
        var result = new Applaud_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      public IAsyncResult Begin_Claim(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.ClaimRequest request)
      {
        return send_Claim(callback, state, request);
      }

      public void End_Claim(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        // Same shape as End_Applaud: flush completion first, then a reply that either throws or
        // returns nothing.
        recv_Claim();
      }

      public void Claim(Dalrovik.Beast.SocialFeed.ClaimRequest request)
      {
        var asyncResult = Begin_Claim(null, null, request);
        End_Claim(asyncResult);
      }

      public IAsyncResult send_Claim(AsyncCallback callback, object state, Dalrovik.Beast.SocialFeed.ClaimRequest request)
      {
        // The Claim request goes out as field 1 of Claim_args inside a Call message.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Claim", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Claim_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_Claim()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Claim_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A ServiceError is the only failure a Claim reply can carry besides an Exception message.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }
    }

    /// <summary>
    /// Carries the GetSocialFeedEvents request as struct field 1 of the call body.
    /// </summary>
    public class GetSocialFeedEvents_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSocialFeedEvents_args() {
      }

      public Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest Request { get; set; }

      /// <summary>
      /// Request stays null when field 1 is missing or is not a struct, because this struct has no
      /// required-field checks.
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
                Request = new Dalrovik.Beast.SocialFeed.GetSocialFeedEventsRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSocialFeedEvents_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request produces an args struct that holds only the Stop marker.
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
        var other = that as GetSocialFeedEvents_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equality and hashing depend only on Request, through its own Equals and GetHashCode.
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
        var __sb = new System.Text.StringBuilder("GetSocialFeedEvents_args(");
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
    /// Reply body for GetSocialFeedEvents: field 0 holds the response and field 1 the ServiceError.
    /// </summary>
    public class GetSocialFeedEvents_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetSocialFeedEvents_result() {
      }

      public Dalrovik.Beast.SocialFeed.SocialFeedResponse Success { get; set; }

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
            // Field ID 0 carries the return value, which recv_GetSocialFeedEvents prefers over
            // Err.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialFeed.SocialFeedResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // Err is read in place as a struct, and recv_GetSocialFeedEvents throws this same
                // object.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSocialFeedEvents_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Each field is written only when it is set, so a result may hold either field, both, or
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
        var other = that as GetSocialFeedEvents_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals handles nulls, so two results with neither field set are equal.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The hash starts at 0: with only Success set it equals Success's hash times 397,
          // wrapping when it overflows.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetSocialFeedEvents_result(");
        bool __first = true;
        // With only Err set, the text is GetSocialFeedEvents_result(Err: then Err's own text and a
        // closing parenthesis.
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
    /// Call body for BroadcastEvent, with the request in struct field 1.
    /// </summary>
    public class BroadcastEvent_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public BroadcastEvent_args() {
      }

      public Dalrovik.Beast.SocialFeed.BroadcastEventRequest Request { get; set; }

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
            // A field 1 of any wire type other than struct is skipped, leaving Request null.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialFeed.BroadcastEventRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BroadcastEvent_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Omitted when null, so the server then reads an args struct with no request.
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
        var other = that as BroadcastEvent_args;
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
        var __sb = new System.Text.StringBuilder("BroadcastEvent_args(");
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
    /// Reply body for BroadcastEvent, with the same field layout as GetSocialFeedEvents_result.
    /// </summary>
    public class BroadcastEvent_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public BroadcastEvent_result() {
      }

      public Dalrovik.Beast.SocialFeed.BroadcastEventResponse Success { get; set; }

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
            // Field 0 is the BroadcastEventResponse that recv_BroadcastEvent returns.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialFeed.BroadcastEventResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 1 is the ServiceError that recv_BroadcastEvent throws when no response is
            // present.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BroadcastEvent_result");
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
        var other = that as BroadcastEvent_result;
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

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("BroadcastEvent_result(");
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
    /// Call body for Applaud, with the request in struct field 1.
    /// </summary>
    public class Applaud_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Applaud_args() {
      }

      public Dalrovik.Beast.SocialFeed.ApplaudRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.SocialFeed.ApplaudRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Applaud_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Writing skips the request field entirely when Request is null.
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
        var other = that as Applaud_args;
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
        var __sb = new System.Text.StringBuilder("Applaud_args(");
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
    /// Carries only an optional error in field 1, and a reply without it means Applaud succeeded.
    /// </summary>
    public class Applaud_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Applaud_result() {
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
            // Only ID 1 is read; any other field, including a field 0, is skipped.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Applaud_result");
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
        var other = that as Applaud_result;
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
        var __sb = new System.Text.StringBuilder("Applaud_result(");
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
    /// Call body for Claim, with the request in struct field 1.
    /// </summary>
    public class Claim_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Claim_args() {
      }

      public Dalrovik.Beast.SocialFeed.ClaimRequest Request { get; set; }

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
              // Reading allocates a fresh ClaimRequest, so any Request assigned earlier is
              // replaced.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialFeed.ClaimRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Claim_args");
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
        var other = that as Claim_args;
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
        var __sb = new System.Text.StringBuilder("Claim_args(");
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
    /// Reply body for Claim, holding at most one ServiceError in field 1.
    /// </summary>
    public class Claim_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Claim_result() {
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Claim_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // With Err null the written struct holds only Stop, which recv_Claim treats as success.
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
        var other = that as Claim_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // One step from 0 gives 0*397 XOR h, so the hash equals Err's own hash, or 0 when Err is
          // null.
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Claim_result(");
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
