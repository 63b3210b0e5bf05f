/*
 * Client side of a Thrift remote call service with sixteen operations, plus the envelope structs
 * that carry each call's request and reply on the wire. A blocking call on Client runs through
 * Begin_X, which has send_X write a Call message wrapping the request in an X_args struct to the
 * output protocol and start an asynchronous flush. It then runs End_X, which completes that flush
 * and has recv_X decode the next reply from the input protocol into a return value or an
 * exception. Every _args and _result class reads and writes its fields by numeric ID, skips
 * unknown or mistyped fields, and compares, hashes and prints itself by field value. One client
 * holds a single pair of protocol objects with no locking, and replies are read in arrival order,
 * so calls must run one at a time, each Begin matched by its End before the next Begin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class SocialGroupsService {
    /// <summary>
    /// Contract for the sixteen operations, each offered three ways: a blocking call, and a
    /// Begin/End pair in the IAsyncResult pattern. Client below is the implementation shown. For
    /// the eleven operations declared first, the blocking call and End both return a response
    /// struct; the five at the end return nothing and report failure only by throwing.
    /// </summary>
    public interface Iface {
      /// <summary>
      /// Blocking form. In Client it is literally Begin followed at once by End, so it behaves
      /// exactly like the pair.
      /// </summary>
      Dalrovik.Beast.SocialGroups.GetMembershipResponse GetMembership(Dalrovik.Beast.SocialGroups.GetMembershipRequest request);
      /// <summary>
      /// Begin hands back a handle that must be passed to the matching End exactly once; End is
      /// where the result, or the failure, is delivered.
      /// </summary>
      IAsyncResult Begin_GetMembership(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetMembershipRequest request);
      Dalrovik.Beast.SocialGroups.GetMembershipResponse End_GetMembership(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.GetGroupResponse GetGroup(Dalrovik.Beast.SocialGroups.GetGroupRequest request);
      IAsyncResult Begin_GetGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetGroupRequest request);
      Dalrovik.Beast.SocialGroups.GetGroupResponse End_GetGroup(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.GetGroupsForRefsResponse GetGroupsForRefs(Dalrovik.Beast.SocialGroups.GetGroupsForRefsRequest request);
      IAsyncResult Begin_GetGroupsForRefs(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetGroupsForRefsRequest request);
      Dalrovik.Beast.SocialGroups.GetGroupsForRefsResponse End_GetGroupsForRefs(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.CreateGroupResponse CreateGroup(Dalrovik.Beast.SocialGroups.CreateGroupRequest request);
      IAsyncResult Begin_CreateGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.CreateGroupRequest request);
      Dalrovik.Beast.SocialGroups.CreateGroupResponse End_CreateGroup(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.FindGroupResponse FindGroup(Dalrovik.Beast.SocialGroups.FindGroupRequest request);
      IAsyncResult Begin_FindGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.FindGroupRequest request);
      Dalrovik.Beast.SocialGroups.FindGroupResponse End_FindGroup(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.MembershipRequestActionResponse MembershipRequestAction(Dalrovik.Beast.SocialGroups.MembershipRequestActionRequest request);
      IAsyncResult Begin_MembershipRequestAction(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.MembershipRequestActionRequest request);
      Dalrovik.Beast.SocialGroups.MembershipRequestActionResponse End_MembershipRequestAction(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.MembershipInviteActionResponse MembershipInviteAction(Dalrovik.Beast.SocialGroups.MembershipInviteActionRequest request);
      IAsyncResult Begin_MembershipInviteAction(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.MembershipInviteActionRequest request);
      Dalrovik.Beast.SocialGroups.MembershipInviteActionResponse End_MembershipInviteAction(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.ModifyMembershipResponse ModifyMembership(Dalrovik.Beast.SocialGroups.ModifyMembershipRequest request);
      IAsyncResult Begin_ModifyMembership(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModifyMembershipRequest request);
      Dalrovik.Beast.SocialGroups.ModifyMembershipResponse End_ModifyMembership(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.ModifyGroupResponse ModifyGroup(Dalrovik.Beast.SocialGroups.ModifyGroupRequest request);
      IAsyncResult Begin_ModifyGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModifyGroupRequest request);
      Dalrovik.Beast.SocialGroups.ModifyGroupResponse End_ModifyGroup(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.EventStreamResponse GetEventStream(Dalrovik.Beast.SocialGroups.EventStreamRequest request);
      IAsyncResult Begin_GetEventStream(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EventStreamRequest request);
      Dalrovik.Beast.SocialGroups.EventStreamResponse End_GetEventStream(IAsyncResult asyncResult);
      Dalrovik.Beast.SocialGroups.EventStreamDetailsResponse GetEventStreamDetails(Dalrovik.Beast.SocialGroups.EventStreamDetailsRequest request);
      IAsyncResult Begin_GetEventStreamDetails(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EventStreamDetailsRequest request);
      Dalrovik.Beast.SocialGroups.EventStreamDetailsResponse End_GetEventStreamDetails(IAsyncResult asyncResult);
      /// <summary>
      /// From here on the operations are void: a normal return means the reply carried no error
      /// field, and every failure arrives as an exception.
      /// </summary>
      void SendChat(Dalrovik.Beast.SocialGroups.SendChatRequest request);
      IAsyncResult Begin_SendChat(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.SendChatRequest request);
      void End_SendChat(IAsyncResult asyncResult);
      void ModerateChat(Dalrovik.Beast.SocialGroups.ModerateChatRequest request);
      IAsyncResult Begin_ModerateChat(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModerateChatRequest request);
      void End_ModerateChat(IAsyncResult asyncResult);
      void RequestHelp(Dalrovik.Beast.SocialGroups.HelpRequest request);
      IAsyncResult Begin_RequestHelp(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.HelpRequest request);
      void End_RequestHelp(IAsyncResult asyncResult);
      void Acknowledge(Dalrovik.Beast.SocialGroups.AcknowledgeRequest request);
      IAsyncResult Begin_Acknowledge(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.AcknowledgeRequest request);
      void End_Acknowledge(IAsyncResult asyncResult);
      void EndHelp(Dalrovik.Beast.SocialGroups.EndHelpRequest request);
      IAsyncResult Begin_EndHelp(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EndHelpRequest request);
      void End_EndHelp(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Implements Iface over two Thrift protocols that it owns for disposal. Apart from the
    /// protocols and a sequence id it keeps no per-call state, so the protocols' own position in
    /// the message stream is the only thing tying a reply to its call.
    /// </summary>
    public class Client : IDisposable, SocialGroupsService.Iface {
      /// <summary>
      /// Uses the same protocol object for reading and writing, so requests and replies share one
      /// transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Stores the protocols as given without checking them; a null protocol fails at the first
      /// call that touches it, while Dispose skips nulls.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Protocol every recv_ method reads replies from; a reply is consumed by reading it, so each
      /// one can be decoded only once.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// Protocol every send_ method writes to; its Transport also runs the flush that Begin starts
      /// and End completes.
      /// </summary>
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence id stamped into every call header by the send_ methods. Nothing in this class
      /// assigns it, so it keeps the int default of 0 unless a subclass sets it.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Read-only view of the protocols passed to the constructor; outside a subclass, which can
      /// reach the protected fields, they can't be replaced.
      /// </summary>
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
      /// Set by the first Dispose(bool) call of either kind, after which the protocols are never
      /// touched again by disposal.
      /// </summary>
      private bool _IsDisposed;

      /// <summary>
      /// Public entry point; always takes the path that releases the protocols, provided no earlier
      /// call has already set the flag.
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// Releases both protocols on the first call made with disposing true, skipping whichever is
      /// null. Subclasses can override it to release more, and should call this version to keep the
      /// protocols released.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          // With disposing false nothing is released, but the flag below is still set, so a later
          // Dispose(true) will not release the protocols either.
          if (disposing)
          {
            // Each protocol is checked separately, so a client built with one null protocol can
            // still release the other.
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
        // Set unconditionally after the checks, making every later call a no-op whatever its
        // argument.
        _IsDisposed = true;
      }
      #endregion

      /// <summary>
      /// Starts a GetMembership call. The whole request is serialised synchronously on the caller's
      /// thread; only the flush is asynchronous, so the callback, if any, fires when the bytes are
      /// flushed, not when the reply arrives.
      /// </summary>
      public IAsyncResult Begin_GetMembership(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetMembershipRequest request)
      {
        return send_GetMembership(callback, state, request);
      }

      /// <summary>
      /// Completes a call begun by Begin_GetMembership: finishes the flush, then blocks while the
      /// reply is read and decoded. Returns the response or throws, as recv_GetMembership decides.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetMembershipResponse End_GetMembership(IAsyncResult asyncResult)
      {
        // Must run before the read: the server can't answer a request still sitting in the output
        // buffer, and a flush failure is raised here before any reply is read.
        oprot_.Transport.EndFlush(asyncResult);
        // Reads whatever message is next on the input protocol, so with overlapping calls this
        // could pick up another call's reply.
        return recv_GetMembership();
      }

      /// <summary>
      /// Blocking form: no callback and no state, then End straight away. It returns and throws
      /// exactly as End_GetMembership does.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetMembershipResponse GetMembership(Dalrovik.Beast.SocialGroups.GetMembershipRequest request)
      {
        var asyncResult = Begin_GetMembership(null, null, request);
        return End_GetMembership(asyncResult);
      }

      /// <summary>
      /// Writes one complete Call message, header, argument struct and end marker, and starts
      /// flushing it. Public, so it can also be paired by hand with recv_GetMembership without the
      /// Begin/End wrappers.
      /// </summary>
      public IAsyncResult send_GetMembership(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetMembershipRequest request)
      {
        // The header carries the method name the server dispatches on, the Call message type and
        // the sequence id; the name must match the server's method name exactly.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetMembership", Thrift.Protocol.TMessageType.Call, seqid_));
        // A fresh envelope per call; the request is stored by reference and written straight away.
        var args = new GetMembership_args();
        args.Request = request;
        // Puts the request in field 1; a null request is left out, and the message still goes out
        // with an empty argument struct.
        args.Write(oprot_);
        // Closes the message. The flush returned next is what sends the buffered bytes.
        oprot_.WriteMessageEnd();
        // The IAsyncResult returned here is what End_GetMembership must later pass to EndFlush.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Turns the next reply into a value or an exception, checked in this order: a protocol
      /// exception message, the Success field, the Err field, and finally a missing-result error
      /// when neither field is present.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetMembershipResponse recv_GetMembership()
      {
        // The header's message type decides how the body is decoded; its name and sequence id are
        // not used below.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-typed message holds a TApplicationException instead of a result struct, as
        // servers send for problems such as an unknown method name.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          // Decodes the exception body from the input protocol; it is thrown, not returned, a few
          // lines below.
          var x = Thrift.TApplicationException.Read(iprot_);
          // Finishes the message before throwing, so the input protocol is left at the start of
          // whatever message comes next.
          iprot_.ReadMessageEnd();
          throw x;
        }
        // Result envelope with Success at field 0 and Err at field 1; both stay null if the reply
        // holds neither.
        var result = new GetMembership_result();
        result.Read(iprot_);
        // Closes the reply message on the normal path too, keeping reads aligned for the next
        // call.
        iprot_.ReadMessageEnd();
        // Success is checked first, so if a reply carried both fields the error would go
        // unreported.
        if (result.Success != null) {
          return result.Success;
        }
        // The ServiceError is thrown as it was decoded, so callers can catch it by its own type,
        // apart from protocol and transport exceptions.
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the result struct holds neither field, for example a body that is only a
        // stop marker; the MissingResult code and the operation name identify the case.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetMembership failed: unknown result");
      }

      /// <summary>
      /// Starts a GetGroup call the same way as Begin_GetMembership: request written now, flush
      /// pending, handle returned for End_GetGroup.
      /// </summary>
      public IAsyncResult Begin_GetGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetGroupRequest request)
      {
        return send_GetGroup(callback, state, request);
      }

      /// <summary>
      /// Finishes the flush, then reads the GetGroup reply; calling it without a prior
      /// Begin_GetGroup would block reading whatever the input protocol holds.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupResponse End_GetGroup(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGroup();
      }

      /// <summary>
      /// Synchronous GetGroup: Begin with no callback and no state, then End immediately.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupResponse GetGroup(Dalrovik.Beast.SocialGroups.GetGroupRequest request)
      {
        var asyncResult = Begin_GetGroup(null, null, request);
        return End_GetGroup(asyncResult);
      }

      /// <summary>
      /// Writes the GetGroup call: header naming "GetGroup", the GetGroup_args envelope with the
      /// request in field 1, then the message end, and starts the flush.
      /// </summary>
      public IAsyncResult send_GetGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetGroupRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGroup", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGroup_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes a GetGroup reply: an exception message is thrown as TApplicationException, a
      /// Success field is returned, an Err field is thrown, and an empty result becomes
      /// MissingResult.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupResponse recv_GetGroup()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGroup_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success takes priority over Err, matching every other value-returning operation here.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Only possible if the result struct arrived without either field set.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGroup failed: unknown result");
      }

      /// <summary>
      /// Starts GetGroupsForRefs; like every Begin here, the serialisation work happens on the
      /// calling thread before the handle is returned.
      /// </summary>
      public IAsyncResult Begin_GetGroupsForRefs(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetGroupsForRefsRequest request)
      {
        return send_GetGroupsForRefs(callback, state, request);
      }

      /// <summary>
      /// Completes GetGroupsForRefs in two steps whose order matters: finish sending, then read the
      /// reply.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupsForRefsResponse End_GetGroupsForRefs(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGroupsForRefs();
      }

      /// <summary>
      /// Synchronous GetGroupsForRefs, built from the Begin/End pair.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupsForRefsResponse GetGroupsForRefs(Dalrovik.Beast.SocialGroups.GetGroupsForRefsRequest request)
      {
        var asyncResult = Begin_GetGroupsForRefs(null, null, request);
        return End_GetGroupsForRefs(asyncResult);
      }

      /// <summary>
      /// Serialises a GetGroupsForRefs call; the header name "GetGroupsForRefs" is what routes the
      /// message on the server.
      /// </summary>
      public IAsyncResult send_GetGroupsForRefs(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.GetGroupsForRefsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGroupsForRefs", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGroupsForRefs_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reply decoder for GetGroupsForRefs; returns the response only when field 0 was present and
      /// of struct type, since Read skips a field 0 of any other type.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupsForRefsResponse recv_GetGroupsForRefs()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGroupsForRefs_result();
        result.Read(iprot_);
        // Ends the message before the result fields are inspected, so the stream is positioned
        // correctly whether the method returns or throws.
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGroupsForRefs failed: unknown result");
      }

      /// <summary>
      /// Starts CreateGroup. As with the other Begin methods, a second Begin before this call's End
      /// would put two requests on the wire whose replies share one reader.
      /// </summary>
      public IAsyncResult Begin_CreateGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.CreateGroupRequest request)
      {
        return send_CreateGroup(callback, state, request);
      }

      /// <summary>
      /// Completes CreateGroup: EndFlush on the output transport, then recv_CreateGroup on the
      /// input protocol.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.CreateGroupResponse End_CreateGroup(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_CreateGroup();
      }

      /// <summary>
      /// Synchronous CreateGroup; any exception from the flush or from decoding the reply
      /// propagates unchanged.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.CreateGroupResponse CreateGroup(Dalrovik.Beast.SocialGroups.CreateGroupRequest request)
      {
        var asyncResult = Begin_CreateGroup(null, null, request);
        return End_CreateGroup(asyncResult);
      }

      /// <summary>
      /// Writes the CreateGroup call; the request goes out whatever its contents, since only null
      /// is checked, inside CreateGroup_args.Write.
      /// </summary>
      public IAsyncResult send_CreateGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.CreateGroupRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("CreateGroup", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new CreateGroup_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the CreateGroup reply with the same four outcomes as the other value-returning
      /// operations.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.CreateGroupResponse recv_CreateGroup()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // A new CreateGroup_result per reply, so nothing from an earlier call can leak into this
        // outcome.
        var result = new CreateGroup_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "CreateGroup failed: unknown result");
      }

      /// <summary>
      /// Starts FindGroup and returns the pending flush's handle.
      /// </summary>
      public IAsyncResult Begin_FindGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.FindGroupRequest request)
      {
        return send_FindGroup(callback, state, request);
      }

      /// <summary>
      /// Completes FindGroup; it blocks until a full reply message has been read.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.FindGroupResponse End_FindGroup(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_FindGroup();
      }

      /// <summary>
      /// Synchronous FindGroup: Begin_FindGroup(null, null, request) followed by End_FindGroup.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.FindGroupResponse FindGroup(Dalrovik.Beast.SocialGroups.FindGroupRequest request)
      {
        var asyncResult = Begin_FindGroup(null, null, request);
        return End_FindGroup(asyncResult);
      }

      /// <summary>
      /// Writes the FindGroup call message and starts its flush.
      /// </summary>
      public IAsyncResult send_FindGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.FindGroupRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("FindGroup", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new FindGroup_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the FindGroup reply into the response, the thrown ServiceError, or a thrown
      /// TApplicationException.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.FindGroupResponse recv_FindGroup()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new FindGroup_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // The message names FindGroup, so the error shows which call got an empty result.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "FindGroup failed: unknown result");
      }

      /// <summary>
      /// Starts MembershipRequestAction with the request serialised immediately.
      /// </summary>
      public IAsyncResult Begin_MembershipRequestAction(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.MembershipRequestActionRequest request)
      {
        return send_MembershipRequestAction(callback, state, request);
      }

      /// <summary>
      /// Completes MembershipRequestAction: flush first, then the reply read.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipRequestActionResponse End_MembershipRequestAction(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_MembershipRequestAction();
      }

      /// <summary>
      /// Synchronous MembershipRequestAction over the Begin/End pair.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipRequestActionResponse MembershipRequestAction(Dalrovik.Beast.SocialGroups.MembershipRequestActionRequest request)
      {
        var asyncResult = Begin_MembershipRequestAction(null, null, request);
        return End_MembershipRequestAction(asyncResult);
      }

      /// <summary>
      /// Writes a MembershipRequestAction call; the request lands in field 1 of
      /// MembershipRequestAction_args.
      /// </summary>
      public IAsyncResult send_MembershipRequestAction(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.MembershipRequestActionRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("MembershipRequestAction", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new MembershipRequestAction_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the MembershipRequestAction reply; its field 0 holds a
      /// MembershipRequestActionResponse and field 1 a ServiceError.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipRequestActionResponse recv_MembershipRequestAction()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new MembershipRequestAction_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "MembershipRequestAction failed: unknown result");
      }

      /// <summary>
      /// Starts MembershipInviteAction.
      /// </summary>
      public IAsyncResult Begin_MembershipInviteAction(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.MembershipInviteActionRequest request)
      {
        return send_MembershipInviteAction(callback, state, request);
      }

      /// <summary>
      /// Completes MembershipInviteAction; the reply read blocks on the input protocol until the
      /// message arrives.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipInviteActionResponse End_MembershipInviteAction(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_MembershipInviteAction();
      }

      /// <summary>
      /// Synchronous MembershipInviteAction.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipInviteActionResponse MembershipInviteAction(Dalrovik.Beast.SocialGroups.MembershipInviteActionRequest request)
      {
        var asyncResult = Begin_MembershipInviteAction(null, null, request);
        return End_MembershipInviteAction(asyncResult);
      }

      /// <summary>
      /// Writes the MembershipInviteAction call with the current sequence id and starts the flush.
      /// </summary>
      public IAsyncResult send_MembershipInviteAction(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.MembershipInviteActionRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("MembershipInviteAction", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new MembershipInviteAction_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the MembershipInviteAction reply in the same order as the others: exception
      /// message, Success, Err, then MissingResult.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipInviteActionResponse recv_MembershipInviteAction()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new MembershipInviteAction_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "MembershipInviteAction failed: unknown result");
      }

      /// <summary>
      /// Starts ModifyMembership.
      /// </summary>
      public IAsyncResult Begin_ModifyMembership(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModifyMembershipRequest request)
      {
        return send_ModifyMembership(callback, state, request);
      }

      /// <summary>
      /// Completes ModifyMembership by finishing the send and reading the reply.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyMembershipResponse End_ModifyMembership(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_ModifyMembership();
      }

      /// <summary>
      /// Synchronous ModifyMembership.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyMembershipResponse ModifyMembership(Dalrovik.Beast.SocialGroups.ModifyMembershipRequest request)
      {
        var asyncResult = Begin_ModifyMembership(null, null, request);
        return End_ModifyMembership(asyncResult);
      }

      /// <summary>
      /// Writes the ModifyMembership call wrapped in ModifyMembership_args.
      /// </summary>
      public IAsyncResult send_ModifyMembership(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModifyMembershipRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ModifyMembership", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ModifyMembership_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the ModifyMembership reply; ServiceError from field 1 is thrown only when field 0
      /// is absent.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyMembershipResponse recv_ModifyMembership()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ModifyMembership_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "ModifyMembership failed: unknown result");
      }

      /// <summary>
      /// Starts ModifyGroup.
      /// </summary>
      public IAsyncResult Begin_ModifyGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModifyGroupRequest request)
      {
        return send_ModifyGroup(callback, state, request);
      }

      /// <summary>
      /// Completes ModifyGroup: EndFlush, then recv_ModifyGroup.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyGroupResponse End_ModifyGroup(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_ModifyGroup();
      }

      /// <summary>
      /// Synchronous ModifyGroup.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyGroupResponse ModifyGroup(Dalrovik.Beast.SocialGroups.ModifyGroupRequest request)
      {
        var asyncResult = Begin_ModifyGroup(null, null, request);
        return End_ModifyGroup(asyncResult);
      }

      /// <summary>
      /// Writes the ModifyGroup call; the header name "ModifyGroup" must match the server's method.
      /// </summary>
      public IAsyncResult send_ModifyGroup(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModifyGroupRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ModifyGroup", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ModifyGroup_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the ModifyGroup reply into a ModifyGroupResponse or an exception.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyGroupResponse recv_ModifyGroup()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ModifyGroup_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "ModifyGroup failed: unknown result");
      }

      /// <summary>
      /// Starts GetEventStream; the request type is EventStreamRequest, with no Get prefix in its
      /// name, unlike the method.
      /// </summary>
      public IAsyncResult Begin_GetEventStream(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EventStreamRequest request)
      {
        return send_GetEventStream(callback, state, request);
      }

      /// <summary>
      /// Completes GetEventStream and returns its EventStreamResponse.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamResponse End_GetEventStream(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetEventStream();
      }

      /// <summary>
      /// Synchronous GetEventStream.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamResponse GetEventStream(Dalrovik.Beast.SocialGroups.EventStreamRequest request)
      {
        var asyncResult = Begin_GetEventStream(null, null, request);
        return End_GetEventStream(asyncResult);
      }

      /// <summary>
      /// Writes the GetEventStream call; the wire name is the method name "GetEventStream", not the
      /// request type's name.
      /// </summary>
      public IAsyncResult send_GetEventStream(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EventStreamRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEventStream", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetEventStream_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the GetEventStream reply with the shared four-way outcome.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamResponse recv_GetEventStream()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetEventStream_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetEventStream failed: unknown result");
      }

      /// <summary>
      /// Starts GetEventStreamDetails.
      /// </summary>
      public IAsyncResult Begin_GetEventStreamDetails(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EventStreamDetailsRequest request)
      {
        return send_GetEventStreamDetails(callback, state, request);
      }

      /// <summary>
      /// Completes GetEventStreamDetails, returning an EventStreamDetailsResponse.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamDetailsResponse End_GetEventStreamDetails(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetEventStreamDetails();
      }

      /// <summary>
      /// Synchronous GetEventStreamDetails.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamDetailsResponse GetEventStreamDetails(Dalrovik.Beast.SocialGroups.EventStreamDetailsRequest request)
      {
        var asyncResult = Begin_GetEventStreamDetails(null, null, request);
        return End_GetEventStreamDetails(asyncResult);
      }

      /// <summary>
      /// Writes the GetEventStreamDetails call and starts the flush.
      /// </summary>
      public IAsyncResult send_GetEventStreamDetails(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EventStreamDetailsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetEventStreamDetails", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetEventStreamDetails_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the GetEventStreamDetails reply; the last of the operations that return a value.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamDetailsResponse recv_GetEventStreamDetails()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetEventStreamDetails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetEventStreamDetails failed: unknown result");
      }

      /// <summary>
      /// Starts SendChat. Although the operation returns nothing, it is still a full Call that
      /// waits for a reply, so End_SendChat must be called to consume it.
      /// </summary>
      public IAsyncResult Begin_SendChat(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.SendChatRequest request)
      {
        return send_SendChat(callback, state, request);
      }

      /// <summary>
      /// Finishes the flush and reads the SendChat reply; returns nothing, and any failure surfaces
      /// as an exception.
      /// </summary>
      public void End_SendChat(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        // The reply must be read even though no value comes back, or it would stay on the input
        // protocol and be taken as the next call's reply.
        recv_SendChat();
      }

      /// <summary>
      /// Synchronous SendChat; it returns only after the server's reply has been read.
      /// </summary>
      public void SendChat(Dalrovik.Beast.SocialGroups.SendChatRequest request)
      {
        var asyncResult = Begin_SendChat(null, null, request);
        End_SendChat(asyncResult);
      }

      /// <summary>
      /// Writes the SendChat call; it uses message type Call rather than Oneway, which is why a
      /// reply is expected.
      /// </summary>
      public IAsyncResult send_SendChat(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.SendChatRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SendChat", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new SendChat_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes a void reply. Unlike the value-returning decoders, a result with no fields is the
      /// success case here; only an exception message or an Err field leads to a throw.
      /// </summary>
      public void recv_SendChat()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // SendChat_result has only the Err field at ID 1; there is no field 0 for a void result.
        var result = new SendChat_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The one failure carried inside the result struct; when it is absent the call succeeded.
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached with an empty result, meaning success; MissingResult is never raised for void
        // operations.
        return;
      }

      /// <summary>
      /// Starts ModerateChat, another void call that still expects a reply.
      /// </summary>
      public IAsyncResult Begin_ModerateChat(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModerateChatRequest request)
      {
        return send_ModerateChat(callback, state, request);
      }

      /// <summary>
      /// Completes ModerateChat: flush, then consume the reply so the stream stays aligned.
      /// </summary>
      public void End_ModerateChat(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ModerateChat();
      }

      /// <summary>
      /// Synchronous ModerateChat; it returns normally only if the reply held no Err.
      /// </summary>
      public void ModerateChat(Dalrovik.Beast.SocialGroups.ModerateChatRequest request)
      {
        var asyncResult = Begin_ModerateChat(null, null, request);
        End_ModerateChat(asyncResult);
      }

      /// <summary>
      /// Writes the ModerateChat call wrapped in ModerateChat_args.
      /// </summary>
      public IAsyncResult send_ModerateChat(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.ModerateChatRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ModerateChat", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ModerateChat_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the ModerateChat reply: throws TApplicationException or ServiceError, otherwise
      /// returns.
      /// </summary>
      public void recv_ModerateChat()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ModerateChat_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts RequestHelp; its request type is HelpRequest, not RequestHelpRequest.
      /// </summary>
      public IAsyncResult Begin_RequestHelp(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.HelpRequest request)
      {
        return send_RequestHelp(callback, state, request);
      }

      /// <summary>
      /// Completes RequestHelp by finishing the flush and consuming the reply.
      /// </summary>
      public void End_RequestHelp(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_RequestHelp();
      }

      /// <summary>
      /// Synchronous RequestHelp.
      /// </summary>
      public void RequestHelp(Dalrovik.Beast.SocialGroups.HelpRequest request)
      {
        var asyncResult = Begin_RequestHelp(null, null, request);
        End_RequestHelp(asyncResult);
      }

      /// <summary>
      /// Writes the RequestHelp call; the header name "RequestHelp" follows the method, while the
      /// args hold a HelpRequest.
      /// </summary>
      public IAsyncResult send_RequestHelp(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.HelpRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("RequestHelp", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new RequestHelp_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the RequestHelp reply; an empty result struct means success.
      /// </summary>
      public void recv_RequestHelp()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new RequestHelp_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts Acknowledge.
      /// </summary>
      public IAsyncResult Begin_Acknowledge(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.AcknowledgeRequest request)
      {
        return send_Acknowledge(callback, state, request);
      }

      /// <summary>
      /// Completes Acknowledge; the reply is read even though nothing is returned.
      /// </summary>
      public void End_Acknowledge(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_Acknowledge();
      }

      /// <summary>
      /// Synchronous Acknowledge.
      /// </summary>
      public void Acknowledge(Dalrovik.Beast.SocialGroups.AcknowledgeRequest request)
      {
        var asyncResult = Begin_Acknowledge(null, null, request);
        End_Acknowledge(asyncResult);
      }

      /// <summary>
      /// Writes the Acknowledge call and starts its flush.
      /// </summary>
      public IAsyncResult send_Acknowledge(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.AcknowledgeRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Acknowledge", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Acknowledge_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the Acknowledge reply, throwing only for an exception message or a present Err.
      /// </summary>
      public void recv_Acknowledge()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new Acknowledge_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts EndHelp. The End_ prefix of End_EndHelp below marks the completion half of the
      /// pair; EndHelp itself is the operation name.
      /// </summary>
      public IAsyncResult Begin_EndHelp(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EndHelpRequest request)
      {
        return send_EndHelp(callback, state, request);
      }

      /// <summary>
      /// Completes EndHelp: EndFlush, then recv_EndHelp.
      /// </summary>
      public void End_EndHelp(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_EndHelp();
      }

      /// <summary>
      /// Synchronous EndHelp, the last of the sixteen operations.
      /// </summary>
      public void EndHelp(Dalrovik.Beast.SocialGroups.EndHelpRequest request)
      {
        var asyncResult = Begin_EndHelp(null, null, request);
        End_EndHelp(asyncResult);
      }

      /// <summary>
      /// Writes the EndHelp call wrapped in EndHelp_args.
      /// </summary>
      public IAsyncResult send_EndHelp(AsyncCallback callback, object state, Dalrovik.Beast.SocialGroups.EndHelpRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("EndHelp", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new EndHelp_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes the EndHelp reply in the same way as the other void operations.
      /// </summary>
      public void recv_EndHelp()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new EndHelp_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }
    }

    /// <summary>
    /// Argument envelope for GetMembership: a struct with one optional field, the request, at ID 1.
    /// Client writes it inside the call message; Read decodes the same layout from a stream.
    /// </summary>
    public class GetMembership_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetMembership_args() {
      }

      /// <summary>
      /// Null means the field is absent: Write leaves it out, and Read leaves it null when the
      /// stream has no usable field 1.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetMembershipRequest Request { get; set; }

      /// <summary>
      /// Decodes fields until the stop marker, matching each by ID and wire type. Fields with
      /// unknown IDs or unexpected types are skipped, so a peer that adds fields or changes a type
      /// doesn't break decoding; such fields are just lost.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        // Begin and end calls are kept balanced so protocols that track nested structs keep their
        // bookkeeping right.
        iprot.ReadStructBegin();
        // Only the stop marker ends the loop; a stream cut short ends it through an exception from
        // the protocol instead.
        while (true)
        {
          field = iprot.ReadFieldBegin();
          // The stop marker has no ID or value of its own, so the loop leaves before the switch
          // and before ReadFieldEnd.
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            // Field 1 is the request. If it appears more than once, each occurrence replaces the
            // previous object, so the last one wins.
            case 1:
              // The type check guards against a peer sending field 1 as something other than a
              // struct; such a value is skipped, not misread.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A new request object per occurrence; its own Read consumes the nested struct up
                // to its stop marker.
                Request = new Dalrovik.Beast.SocialGroups.GetMembershipRequest();
                Request.Read(iprot);
              } else {
                // Skipping consumes the whole value whatever its type, including nested
                // containers, so the next ReadFieldBegin starts on a field header.
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Any ID other than 1 is unknown here and skipped the same way.
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Called for every field header read, whether it was decoded or skipped.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the struct: begin, optional field 1, stop marker, end. Read accepts exactly what
      /// this produces.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        // The struct name is passed to the protocol; decoding matches fields by ID, not by this
        // name.
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetMembership_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null request produces a struct with only a stop marker, which Read turns back into an
        // object whose Request is null.
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // The stop marker is always written, even for an empty struct, since Read relies on it to
        // end its loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Value equality: two envelopes are equal when their requests are, and two null requests
      /// count as equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetMembership_args;
        if (other == null) return false;
        // A shortcut for the same instance; the field comparison below would give the same answer.
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals returns true for two nulls and false for one null before it calls the
        // request's own Equals.
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Hash over the single field, consistent with Equals as long as the request type's hash is
      /// consistent with its own Equals.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // With one field the formula reduces to the request's hash: (0 * 397) ^ h gives h, and a
          // null request gives 0. unchecked makes the multiplication wrap, not throw, in checked
          // builds.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the struct name and the fields that are set: "GetMembership_args()" when Request is
      /// null, otherwise "GetMembership_args(Request: …)" with the request's own ToString.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetMembership_args(");
        // Tracks whether a separator is needed; with one field it is always true at the check, so
        // no comma is ever written.
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          // Append(object) uses the request's ToString.
          __sb.Append(Request);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply envelope for GetMembership: the response at field 0 on success, a ServiceError at
    /// field 1 on failure. recv_GetMembership decides the outcome from which of them is set.
    /// </summary>
    public class GetMembership_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetMembership_result() {
      }

      /// <summary>
      /// Set when the reply carried field 0 as a struct; returned to the caller by
      /// recv_GetMembership.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetMembershipResponse Success { get; set; }

      /// <summary>
      /// Set when the reply carried field 1 as a struct; thrown by recv_GetMembership when Success
      /// is null.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Same field loop as the argument envelopes, with two known IDs. A field of the wrong type
      /// is skipped, so the property stays null and recv_GetMembership sees the field as absent.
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
            // Field 0 is the conventional slot for a return value, distinct from the IDs of
            // declared errors starting at 1.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.GetMembershipResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 1 carries the error. Both fields can be decoded from one stream; deciding
            // between them is left to the caller.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // ServiceError is used as an exception by recv_GetMembership, so it derives from
                // Exception as well as being readable from the protocol.
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs, such as error slots a newer peer might add, are skipped and never reach
            // the caller.
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes whichever fields are set, Success first; if both are null only the stop marker is
      /// written, and a client reading that would raise MissingResult.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetMembership_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Field 0 is written only when a response exists.
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // Checked independently of Success, so both fields can be written if both are set.
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // The stop marker ends the struct for the reader's loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equal when both Success and Err are equal field by field, with null matching null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetMembership_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Evaluation stops at the first mismatch, so Err is only compared when Success matches.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Combines both field hashes in order, so swapping the values changes the hash.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // First step: 0 * 397 ^ s gives s, the Success hash, or 0 when Success is null.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          // Second step: for Success hash 1 and Err hash 2, 1 * 397 = 397 and 397 ^ 2 = 399;
          // swapped, 2 * 397 = 794 and 794 ^ 1 = 795.
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Lists the set fields in order, for example "GetMembership_result(Success: …, Err: …)" with
      /// both, or "GetMembership_result()" with neither.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetMembership_result(");
        bool __first = true;
        if (Success != null) {
          // No comma before the first printed field.
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        // With Success also present, __first is already false here, so ", " is placed between the
        // two fields.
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
    /// Argument envelope for GetGroup: the GetGroupRequest in field 1, written by send_GetGroup.
    /// </summary>
    public class GetGroup_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGroup_args() {
      }

      /// <summary>
      /// Null leaves field 1 out of the written struct.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupRequest Request { get; set; }

      /// <summary>
      /// Decodes field 1 as a GetGroupRequest when it is a struct; anything else, and any other ID,
      /// is skipped until the stop marker.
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
            // The only known ID; a repeated field 1 replaces the earlier request.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.GetGroupRequest();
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
      /// Writes the GetGroup argument struct; a missing request gives a struct holding only the
      /// stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroup_args");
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
      /// Equal when the requests are equal or both are null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGroup_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Equals the request's hash, or 0 when it is null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "GetGroup_args(Request: …)", or "GetGroup_args()" with no request.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGroup_args(");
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
    /// Reply envelope for GetGroup: GetGroupResponse at field 0, ServiceError at field 1.
    /// </summary>
    public class GetGroup_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGroup_result() {
      }

      /// <summary>
      /// Returned by recv_GetGroup when present.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupResponse Success { get; set; }

      /// <summary>
      /// Thrown by recv_GetGroup when Success is absent.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Decodes fields 0 and 1 by ID and type, skipping all others, and leaves absent fields null.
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
            // Field 0 is decoded only when sent as a struct.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.GetGroupResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 1 is decoded only when sent as a struct.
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
      /// Writes Success then Err, each only when set.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroup_result");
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
      /// Field-by-field equality over Success and then Err.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGroup_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Order-sensitive hash of Success and Err, with 0 standing for each null.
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
      /// Prints the set fields with ", " between them.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGroup_result(");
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
    /// Argument envelope for GetGroupsForRefs, holding its request at field 1.
    /// </summary>
    public class GetGroupsForRefs_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGroupsForRefs_args() {
      }

      /// <summary>
      /// Null means the request is left off the wire.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.GetGroupsForRefsRequest Request { get; set; }

      /// <summary>
      /// Reads the GetGroupsForRefs arguments, ignoring unknown and mistyped fields.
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
            // Field 1 is decoded as a GetGroupsForRefsRequest when its wire type is struct.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.GetGroupsForRefsRequest();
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
      /// Writes the argument struct that send_GetGroupsForRefs places inside the call message.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroupsForRefs_args");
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
      /// Equality by request value.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGroupsForRefs_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// Hash equal to the request's hash, or 0 for null.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the struct name and the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGroupsForRefs_args(");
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
    /// Reply envelope for GetGroupsForRefs: GetGroupsForRefsResponse at field 0, ServiceError at
    /// field 1.
    /// </summary>
    public class GetGroupsForRefs_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGroupsForRefs_result() {
      }

      public Dalrovik.Beast.SocialGroups.GetGroupsForRefsResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Decodes the reply fields; a field-0 value of the wrong type is skipped, which
      /// recv_GetGroupsForRefs then reports as MissingResult if no error came either.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.GetGroupsForRefsResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields and the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroupsForRefs_result");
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
      /// Equal when both fields are equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetGroupsForRefs_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Combines the two field hashes: for Success hash 3 and no Err, 3 * 397 ^ 0 gives 1191.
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
      /// Prints only the fields that are set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGroupsForRefs_result(");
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
    /// Argument envelope for CreateGroup with the CreateGroupRequest at field 1.
    /// </summary>
    public class CreateGroup_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CreateGroup_args() {
      }

      /// <summary>
      /// Null omits field 1.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.CreateGroupRequest Request { get; set; }

      /// <summary>
      /// Reads the CreateGroup arguments by field ID, stopping at the stop marker.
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
            // The request field; a non-struct value with ID 1 is skipped and Request stays as it
            // was.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.CreateGroupRequest();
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
      /// Writes the CreateGroup argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CreateGroup_args");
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
      /// Request-value equality; one null and one non-null request compare unequal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as CreateGroup_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request when set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CreateGroup_args(");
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
    /// Reply envelope for CreateGroup: CreateGroupResponse at field 0, ServiceError at field 1.
    /// </summary>
    public class CreateGroup_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CreateGroup_result() {
      }

      public Dalrovik.Beast.SocialGroups.CreateGroupResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the CreateGroup reply; a repeated field replaces the earlier value.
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
            // Success slot, decoded only as a struct.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.CreateGroupResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot, decoded only as a struct.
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
      /// Writes Success and Err when set, then the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CreateGroup_result");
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
      /// Both fields must match.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as CreateGroup_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Hash over both fields, Success weighted by 397 before Err is mixed in.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CreateGroup_result(");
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
    /// Argument envelope for FindGroup with the FindGroupRequest at field 1.
    /// </summary>
    public class FindGroup_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public FindGroup_args() {
      }

      /// <summary>
      /// Null omits the field on the wire.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.FindGroupRequest Request { get; set; }

      /// <summary>
      /// Reads the FindGroup arguments, skipping anything not matching field 1 as a struct.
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
            // Request field; decoded by FindGroupRequest's own Read.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.FindGroupRequest();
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
      /// Writes the FindGroup argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FindGroup_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as FindGroup_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "FindGroup_args(…)" with the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("FindGroup_args(");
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
    /// Reply envelope for FindGroup: FindGroupResponse at field 0, ServiceError at field 1.
    /// </summary>
    public class FindGroup_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public FindGroup_result() {
      }

      public Dalrovik.Beast.SocialGroups.FindGroupResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the FindGroup reply fields.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.FindGroupResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields of the FindGroup reply.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FindGroup_result");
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
      /// Equality over both fields.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as FindGroup_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Order-sensitive hash of the two fields.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("FindGroup_result(");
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
    /// Argument envelope for MembershipRequestAction with its request at field 1.
    /// </summary>
    public class MembershipRequestAction_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public MembershipRequestAction_args() {
      }

      /// <summary>
      /// Null leaves field 1 out.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipRequestActionRequest Request { get; set; }

      /// <summary>
      /// Reads the MembershipRequestAction arguments; extra fields from a peer are consumed and
      /// dropped.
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
            // Field 1 decoded as a MembershipRequestActionRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.MembershipRequestActionRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipRequestAction_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as MembershipRequestAction_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("MembershipRequestAction_args(");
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
    /// Reply envelope for MembershipRequestAction: its response at field 0, ServiceError at field
    /// 1.
    /// </summary>
    public class MembershipRequestAction_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public MembershipRequestAction_result() {
      }

      public Dalrovik.Beast.SocialGroups.MembershipRequestActionResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the reply fields by ID and wire type.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.MembershipRequestActionResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipRequestAction_result");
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
      /// Equality over both fields.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as MembershipRequestAction_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Hash over both fields in order.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("MembershipRequestAction_result(");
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
    /// Argument envelope for MembershipInviteAction with its request at field 1.
    /// </summary>
    public class MembershipInviteAction_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public MembershipInviteAction_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.MembershipInviteActionRequest Request { get; set; }

      /// <summary>
      /// Reads the MembershipInviteAction arguments.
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
            // Field 1, decoded only when it is a struct.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.MembershipInviteActionRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipInviteAction_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as MembershipInviteAction_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("MembershipInviteAction_args(");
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
    /// Reply envelope for MembershipInviteAction: response at field 0, ServiceError at field 1.
    /// </summary>
    public class MembershipInviteAction_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public MembershipInviteAction_result() {
      }

      public Dalrovik.Beast.SocialGroups.MembershipInviteActionResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the reply fields.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.MembershipInviteActionResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipInviteAction_result");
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
      /// Equality over both fields.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as MembershipInviteAction_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Hash over both fields.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("MembershipInviteAction_result(");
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
    /// Argument envelope for ModifyMembership with its request at field 1.
    /// </summary>
    public class ModifyMembership_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ModifyMembership_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyMembershipRequest Request { get; set; }

      /// <summary>
      /// Reads the ModifyMembership arguments.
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
            // Field 1 as a ModifyMembershipRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.ModifyMembershipRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModifyMembership_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ModifyMembership_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ModifyMembership_args(");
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
    /// Reply envelope for ModifyMembership: response at field 0, ServiceError at field 1.
    /// </summary>
    public class ModifyMembership_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ModifyMembership_result() {
      }

      public Dalrovik.Beast.SocialGroups.ModifyMembershipResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the reply fields.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.ModifyMembershipResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModifyMembership_result");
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
      /// Equality over both fields.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ModifyMembership_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Hash over both fields.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ModifyMembership_result(");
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
    /// Argument envelope for ModifyGroup with its request at field 1.
    /// </summary>
    public class ModifyGroup_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ModifyGroup_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModifyGroupRequest Request { get; set; }

      /// <summary>
      /// Reads the ModifyGroup arguments.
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
            // Field 1 as a ModifyGroupRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.ModifyGroupRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModifyGroup_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ModifyGroup_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ModifyGroup_args(");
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
    /// Reply envelope for ModifyGroup: ModifyGroupResponse at field 0, ServiceError at field 1.
    /// </summary>
    public class ModifyGroup_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ModifyGroup_result() {
      }

      public Dalrovik.Beast.SocialGroups.ModifyGroupResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the reply fields.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.ModifyGroupResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModifyGroup_result");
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
      /// Equality over both fields.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ModifyGroup_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Hash over both fields.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ModifyGroup_result(");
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
    /// Argument envelope for GetEventStream, holding an EventStreamRequest at field 1.
    /// </summary>
    public class GetEventStream_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetEventStream_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamRequest Request { get; set; }

      /// <summary>
      /// Reads the GetEventStream arguments.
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
            // Field 1 as an EventStreamRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.EventStreamRequest();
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
      /// Writes the argument struct under the name "GetEventStream_args".
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEventStream_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetEventStream_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetEventStream_args(");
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
    /// Reply envelope for GetEventStream: EventStreamResponse at field 0, ServiceError at field 1.
    /// </summary>
    public class GetEventStream_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetEventStream_result() {
      }

      public Dalrovik.Beast.SocialGroups.EventStreamResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the reply fields.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.EventStreamResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEventStream_result");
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
      /// Equality over both fields.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetEventStream_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Hash over both fields.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetEventStream_result(");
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
    /// Argument envelope for GetEventStreamDetails, holding an EventStreamDetailsRequest at field
    /// 1.
    /// </summary>
    public class GetEventStreamDetails_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetEventStreamDetails_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EventStreamDetailsRequest Request { get; set; }

      /// <summary>
      /// Reads the GetEventStreamDetails arguments.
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
            // Field 1 as an EventStreamDetailsRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.EventStreamDetailsRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEventStreamDetails_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetEventStreamDetails_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetEventStreamDetails_args(");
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
    /// Reply envelope for GetEventStreamDetails: EventStreamDetailsResponse at field 0,
    /// ServiceError at field 1.
    /// </summary>
    public class GetEventStreamDetails_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetEventStreamDetails_result() {
      }

      public Dalrovik.Beast.SocialGroups.EventStreamDetailsResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the reply fields.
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
            // Success slot.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.SocialGroups.EventStreamDetailsResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Error slot.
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
      /// Writes the set fields.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetEventStreamDetails_result");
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
      /// Equality over both fields.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetEventStreamDetails_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Hash over both fields.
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
      /// Prints the set fields.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetEventStreamDetails_result(");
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
    /// Argument envelope for SendChat with its request at field 1; the layout matches the
    /// value-returning operations.
    /// </summary>
    public class SendChat_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendChat_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.SendChatRequest Request { get; set; }

      /// <summary>
      /// Reads the SendChat arguments.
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
            // Field 1 as a SendChatRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.SendChatRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendChat_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SendChat_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendChat_args(");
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
    /// Reply envelope for the void SendChat: only an optional ServiceError at field 1 and no
    /// Success slot, so an empty struct means the call succeeded.
    /// </summary>
    public class SendChat_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SendChat_result() {
      }

      /// <summary>
      /// The only field; recv_SendChat throws it when set.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the SendChat reply. A field 0, if a peer sent one, falls to the default branch and
      /// is skipped.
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
            // Error slot.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Every other ID, including 0, is skipped.
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes Err when set; otherwise only the stop marker, which is the success reply.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendChat_result");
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
      /// Equality on Err alone.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as SendChat_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Err's hash, or 0 for the success case.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "SendChat_result()" for success, or the error when set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SendChat_result(");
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
    /// Argument envelope for ModerateChat with its request at field 1.
    /// </summary>
    public class ModerateChat_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ModerateChat_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.ModerateChatRequest Request { get; set; }

      /// <summary>
      /// Reads the ModerateChat arguments.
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
            // Field 1 as a ModerateChatRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.ModerateChatRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModerateChat_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ModerateChat_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ModerateChat_args(");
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
    /// Reply envelope for the void ModerateChat: an optional ServiceError at field 1, with its
    /// absence meaning success.
    /// </summary>
    public class ModerateChat_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ModerateChat_result() {
      }

      /// <summary>
      /// Thrown by recv_ModerateChat when present.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the ModerateChat reply, keeping only a struct-typed field 1.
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
            // Error slot.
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
      /// Writes Err when set, then the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModerateChat_result");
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
      /// Equality on Err.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as ModerateChat_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Err's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the error if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ModerateChat_result(");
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
    /// Argument envelope for RequestHelp, holding a HelpRequest at field 1.
    /// </summary>
    public class RequestHelp_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RequestHelp_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.HelpRequest Request { get; set; }

      /// <summary>
      /// Reads the RequestHelp arguments.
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
            // Field 1 as a HelpRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.HelpRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestHelp_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as RequestHelp_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RequestHelp_args(");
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
    /// Reply envelope for the void RequestHelp: an optional ServiceError at field 1.
    /// </summary>
    public class RequestHelp_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RequestHelp_result() {
      }

      /// <summary>
      /// Thrown by recv_RequestHelp when present.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the RequestHelp reply.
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
            // Error slot.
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
      /// Writes Err when set, then the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RequestHelp_result");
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
      /// Equality on Err.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as RequestHelp_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Err's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the error if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RequestHelp_result(");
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
    /// Argument envelope for Acknowledge with its request at field 1.
    /// </summary>
    public class Acknowledge_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Acknowledge_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.AcknowledgeRequest Request { get; set; }

      /// <summary>
      /// Reads the Acknowledge arguments.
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
            // Field 1 as an AcknowledgeRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.AcknowledgeRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Acknowledge_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as Acknowledge_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Acknowledge_args(");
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
    /// Reply envelope for the void Acknowledge: an optional ServiceError at field 1.
    /// </summary>
    public class Acknowledge_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Acknowledge_result() {
      }

      /// <summary>
      /// Thrown by recv_Acknowledge when present.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the Acknowledge reply.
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
            // Error slot.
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
      /// Writes Err when set, then the stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Acknowledge_result");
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
      /// Equality on Err.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as Acknowledge_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Err's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the error if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Acknowledge_result(");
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
    /// Argument envelope for EndHelp with its request at field 1.
    /// </summary>
    public class EndHelp_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public EndHelp_args() {
      }

      /// <summary>
      /// Null omits the field.
      /// </summary>
      public Dalrovik.Beast.SocialGroups.EndHelpRequest Request { get; set; }

      /// <summary>
      /// Reads the EndHelp arguments.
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
            // Field 1 as an EndHelpRequest.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.SocialGroups.EndHelpRequest();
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
      /// Writes the argument struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EndHelp_args");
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
      /// Request-value equality.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as EndHelp_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      /// <summary>
      /// The request's hash, or 0.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints the request if set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("EndHelp_args(");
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
    /// Reply envelope for the void EndHelp, the last operation: only an optional ServiceError at
    /// field 1, whose absence recv_EndHelp treats as success.
    /// </summary>
    public class EndHelp_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public EndHelp_result() {
      }

      /// <summary>
      /// Thrown by recv_EndHelp when present.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Reads the EndHelp reply, skipping every field except a struct-typed field 1.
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
            // Error slot.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown IDs are consumed so the stop marker can still be found.
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes Err when set, then the stop marker that ends the reply struct.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EndHelp_result");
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
      /// Equality on Err alone.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as EndHelp_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Err's hash, or 0 when the reply signals success.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints "EndHelp_result()" for success, or the error when set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("EndHelp_result(");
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
