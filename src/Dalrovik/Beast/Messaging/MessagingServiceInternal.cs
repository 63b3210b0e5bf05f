/*
 * Implements both ends of a Thrift RPC service with eight operations over messages and mailboxes.
 * Client turns each call into a named Call message on an output protocol, flushes it, then reads
 * the reply from an input protocol and either returns the decoded value or throws the error it
 * carries. Processor does the reverse: it reads one incoming message, picks a handler by method
 * name, decodes the arguments struct, invokes an Iface implementation and writes back a Reply.
 * Each operation has an args struct and a result struct that serialize themselves field by field,
 * and Client and Processor agree on field ids and method names.
 */
using System;
using System.IO;

namespace Dalrovik.Beast.Messaging {
  /// <summary>
  /// Serves only as a container. Client, Processor, every per-operation args and result struct, and
  /// Iface are nested inside it, which is why members refer to each other through the full
  /// MessagingServiceInternal prefix.
  /// </summary>
  public class MessagingServiceInternal {

    /// <summary>
    /// Keeps one input and one output protocol and uses them for every operation. A Begin_ must
    /// therefore be followed by its End_ before another call starts: replies are read back in order
    /// from the shared input protocol, and neither the method name nor the sequence id of a reply
    /// is compared with the call. Because Client implements Iface, an instance can also be handed
    /// to a Processor.
    /// </summary>
    public class Client : IDisposable, Iface {
      /// <summary>
      /// Uses the same protocol object for reading and writing, so both fields point at one
      /// instance and requests and replies travel over a single channel.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Separate protocols let requests go out on one channel while replies come back on another.
      /// Neither argument is checked here; a null only fails once a call uses it, and Dispose skips
      /// null protocols.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Protocol that every recv_ method reads from. When a recv_ runs, the stream must be
      /// positioned at the start of the reply for the call just sent.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// Protocol that every send_ method writes to. Its transport's BeginFlush and EndFlush pair
      /// is what makes each operation asynchronous.
      /// </summary>
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence id stamped into each outgoing call header. It is protected so a subclass can
      /// change it. The recv_ methods read the reply header but never compare its id with this
      /// value.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Read-only access to the two protocols, so callers can reach the transports beneath them.
      /// The properties give no way to replace the protocols after construction.
      /// </summary>
      public Thrift.Protocol.TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      public Thrift.Protocol.TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      
      #region IDisposable Support
      /// <summary>
      /// Set once Dispose has run, so a later call does not release the protocols a second time.
      /// </summary>
      private bool _IsDisposed;

      /// <summary>
      /// Public entry point of the dispose pattern. It passes true so the protocols are released.
      /// No finalizer is declared, so only a subclass calling the protected overload can reach the
      /// false branch.
      /// </summary>
      public void Dispose()
      {
        
        Dispose(true);
        
      }

      /// <summary>
      /// Releases both protocols the first time it runs with disposing true. Subclasses that hold
      /// further resources can override it and call this base version.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            // The null checks let a client built with a null protocol still be disposed without
            // throwing.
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
        // Placed after the inner checks so every path through the method marks the client as
        // disposed.
        _IsDisposed = true;
      }
      #endregion
      
      
      /// <summary>
      /// Starts an asynchronous SendMessage. The whole request is serialized synchronously inside
      /// send_SendMessage, and only the flush runs asynchronously. Pass the returned handle to
      /// End_SendMessage, which waits for the flush and then reads the reply.
      /// </summary>
      public IAsyncResult Begin_SendMessage(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.SendMessageRequest request)
      {
        return send_SendMessage(callback, state, request);
      }

      /// <summary>
      /// Completes the call in two steps that must stay in this order. EndFlush waits until the
      /// request has been flushed, and only then does recv_SendMessage block reading the reply.
      /// Reading first could wait on a reply to a request that was never fully sent.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.SendMessageResponse End_SendMessage(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_SendMessage();
      }

      /// <summary>
      /// Synchronous form built from the asynchronous pair with no callback or state. It returns
      /// only after the reply has been read, or throws whatever the reply or the transport raised.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.SendMessageResponse SendMessage(global::Dalrovik.Beast.Messaging.SendMessageRequest request)
      {
        IAsyncResult asyncResult = Begin_SendMessage(null, null, request);
        return End_SendMessage(asyncResult);
      }

      
      /// <summary>
      /// Writes one Call envelope named SendMessage that carries the request as field 1 of
      /// SendMessage_args, then begins flushing. A null request is not rejected here: the args
      /// struct omits field 1, and the server's handler receives a null request.
      /// </summary>
      public IAsyncResult send_SendMessage(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.SendMessageRequest request)
      {
        // The method name in this header is the key the server's Processor looks up, so it must
        // match the processMap_ entry exactly, including case.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SendMessage", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Returns the transport's flush handle. The callback and state pass straight through to
        // it, so the callback tracks completion of the flush, not arrival of the reply.
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// Reads one reply and turns it into a return value or an exception. An Exception-typed
      /// message becomes a thrown TApplicationException. Otherwise the result struct is decoded and
      /// Success is checked before Err. If neither field came back, a MissingResult application
      /// exception is raised.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.SendMessageResponse recv_SendMessage()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // Server-level failures, such as an unknown method name, arrive as an Exception message
        // instead of a Reply. The envelope is still closed with ReadMessageEnd before throwing, so
        // the input stays aligned for the next reply.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked first, so a reply decoded with both fields set returns the value and
        // drops the error.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          // Throws the ServiceError decoded from field 1 as it is, so callers catch the same type
          // the server's handler threw.
          throw result.Err;
        }
        // Reached when the reply struct had neither field set, for example a result that the
        // server wrote with both Success and Err null. The message names the operation.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "SendMessage failed: unknown result");
      }


      /// <summary>
      /// Same send-then-flush shape as SendMessage. The request travels as field 1 of
      /// QueryMessages_args.
      /// </summary>
      public IAsyncResult Begin_QueryMessages(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.QueryMessagesRequest request)
      {
        return send_QueryMessages(callback, state, request);
      }

      /// <summary>
      /// EndFlush must come before recv_QueryMessages, for the same reason as in End_SendMessage:
      /// the reply is only read once the request has been sent.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.QueryMessagesResponse End_QueryMessages(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_QueryMessages();
      }

      /// <summary>
      /// Blocks the calling thread until the reply is decoded or an exception is thrown.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.QueryMessagesResponse QueryMessages(global::Dalrovik.Beast.Messaging.QueryMessagesRequest request)
      {
        IAsyncResult asyncResult = Begin_QueryMessages(null, null, request);
        return End_QueryMessages(asyncResult);
      }

      
      /// <summary>
      /// The header name QueryMessages is the key the Processor uses to dispatch the call. A null
      /// request omits field 1 of the args struct.
      /// </summary>
      public IAsyncResult send_QueryMessages(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.QueryMessagesRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("QueryMessages", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// Decodes in the same order as recv_SendMessage: application exception, then Success, then
      /// Err, then MissingResult when neither field is present.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.QueryMessagesResponse recv_QueryMessages()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Raised when the server wrote an empty result, for instance when its handler returned
        // null without throwing.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "QueryMessages failed: unknown result");
      }


      /// <summary>
      /// Sends a whole batch as one list argument. The list is serialized inside
      /// send_UpdateMessageState before this method returns, so changes made to it afterwards do
      /// not alter the request.
      /// </summary>
      public IAsyncResult Begin_UpdateMessageState(AsyncCallback callback, object state, global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest> requests)
      {
        return send_UpdateMessageState(callback, state, requests);
      }

      /// <summary>
      /// Even though nothing is returned, End_ must still run. It consumes the reply so the input
      /// stays aligned, and it is where a ServiceError from the server surfaces.
      /// </summary>
      public void End_UpdateMessageState(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_UpdateMessageState();
      }

      /// <summary>
      /// Synchronous wrapper. It returns normally only when the reply carried no Err and was not an
      /// Exception message.
      /// </summary>
      public void UpdateMessageState(global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest> requests)
      {
        IAsyncResult asyncResult = Begin_UpdateMessageState(null, null, requests);
        End_UpdateMessageState(asyncResult);
      }

      
      /// <summary>
      /// A null list leaves field 1 out of the args struct, while an empty list is written with a
      /// count of zero. The server therefore sees null for the first and an empty list for the
      /// second.
      /// </summary>
      public IAsyncResult send_UpdateMessageState(AsyncCallback callback, object state, global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest> requests)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("UpdateMessageState", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_args();
        args.Requests = requests;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// A void reply has no Success field, so an absent Err means the call succeeded and no
      /// MissingResult check applies.
      /// </summary>
      public void recv_UpdateMessageState()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // A ServiceError is the only failure the result struct itself can report for this
        // operation.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }


      /// <summary>
      /// Sends a batch of message ids as a single list argument. Like the other batch call, it is
      /// one request and one reply regardless of list length.
      /// </summary>
      public IAsyncResult Begin_DeleteMessages(AsyncCallback callback, object state, global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.MessageId> messageIds)
      {
        return send_DeleteMessages(callback, state, messageIds);
      }

      /// <summary>
      /// Waits for the flush, then reads and checks the reply. The ordering rule of the other End_
      /// methods applies here too.
      /// </summary>
      public void End_DeleteMessages(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_DeleteMessages();
      }

      /// <summary>
      /// Synchronous wrapper that succeeds by returning normally and fails by throwing.
      /// </summary>
      public void DeleteMessages(global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.MessageId> messageIds)
      {
        IAsyncResult asyncResult = Begin_DeleteMessages(null, null, messageIds);
        End_DeleteMessages(asyncResult);
      }

      
      /// <summary>
      /// The ids go as field 1 of DeleteMessages_args. A null list omits the field, and an empty
      /// list is sent as a zero-length list.
      /// </summary>
      public IAsyncResult send_DeleteMessages(AsyncCallback callback, object state, global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.MessageId> messageIds)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("DeleteMessages", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_args();
        args.MessageIds = messageIds;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// Same decoding as recv_UpdateMessageState: an application exception or a ServiceError is
      /// thrown, and anything else counts as success.
      /// </summary>
      public void recv_DeleteMessages()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }


      /// <summary>
      /// Starts the unread-count query. The request is written as field 1 of
      /// GetNumberOfUnreadMessages_args.
      /// </summary>
      public IAsyncResult Begin_GetNumberOfUnreadMessages(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest request)
      {
        return send_GetNumberOfUnreadMessages(callback, state, request);
      }

      /// <summary>
      /// Returns the decoded UnreadMessageCounts once the flush has finished and the reply has been
      /// read.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.UnreadMessageCounts End_GetNumberOfUnreadMessages(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetNumberOfUnreadMessages();
      }

      /// <summary>
      /// Blocking form of the unread-count query.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.UnreadMessageCounts GetNumberOfUnreadMessages(global::Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest request)
      {
        IAsyncResult asyncResult = Begin_GetNumberOfUnreadMessages(null, null, request);
        return End_GetNumberOfUnreadMessages(asyncResult);
      }

      
      /// <summary>
      /// The header name GetNumberOfUnreadMessages is the key the Processor uses to pick its
      /// handler.
      /// </summary>
      public IAsyncResult send_GetNumberOfUnreadMessages(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetNumberOfUnreadMessages", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// Returns Success when present, throws Err when only that is present, and raises
      /// MissingResult when the reply carried neither.
      /// </summary>
      public global::Dalrovik.Beast.Messaging.UnreadMessageCounts recv_GetNumberOfUnreadMessages()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetNumberOfUnreadMessages failed: unknown result");
      }


      /// <summary>
      /// Two arguments travel as fields 1 and 2 of Compact_args. Either may be null, in which case
      /// only that field is left out.
      /// </summary>
      public IAsyncResult Begin_Compact(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.MessageAddress address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options)
      {
        return send_Compact(callback, state, address, options);
      }

      /// <summary>
      /// Void completion: it exists to consume the reply and to surface a ServiceError or an
      /// application exception.
      /// </summary>
      public void End_Compact(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_Compact();
      }

      /// <summary>
      /// Blocking form; it returns once the server has replied without an error.
      /// </summary>
      public void Compact(global::Dalrovik.Beast.Messaging.MessageAddress address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options)
      {
        IAsyncResult asyncResult = Begin_Compact(null, null, address, options);
        End_Compact(asyncResult);
      }

      
      /// <summary>
      /// Address and options are set independently on the args struct, so the server receives
      /// whichever of them were non-null.
      /// </summary>
      public IAsyncResult send_Compact(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.MessageAddress address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Compact", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_args();
        args.Address = address;
        args.Options = options;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// Success is signalled only by the absence of an error in the reply.
      /// </summary>
      public void recv_Compact()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }


      /// <summary>
      /// Same operation shape as Compact, but the address is passed as a plain string.
      /// </summary>
      public IAsyncResult Begin_CompactByString(AsyncCallback callback, object state, string address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options)
      {
        return send_CompactByString(callback, state, address, options);
      }

      /// <summary>
      /// Waits for the flush, then reads the reply and throws if it carried an error.
      /// </summary>
      public void End_CompactByString(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_CompactByString();
      }

      /// <summary>
      /// Blocking form of the string-addressed compaction.
      /// </summary>
      public void CompactByString(string address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options)
      {
        IAsyncResult asyncResult = Begin_CompactByString(null, null, address, options);
        End_CompactByString(asyncResult);
      }

      
      /// <summary>
      /// The address goes as a Thrift string in field 1 instead of a struct. Its content is not
      /// checked on this side, so any parsing or rejection happens on the server.
      /// </summary>
      public IAsyncResult send_CompactByString(AsyncCallback callback, object state, string address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("CompactByString", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_args();
        args.Address = address;
        args.Options = options;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// Decoding matches recv_Compact: an application exception or a ServiceError is thrown, and
      /// anything else is success.
      /// </summary>
      public void recv_CompactByString()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }


      /// <summary>
      /// Takes no arguments beyond the callback and state. The request written by send_HealthCheck
      /// is just a header and an empty args struct.
      /// </summary>
      public IAsyncResult Begin_HealthCheck(AsyncCallback callback, object state)
      {
        return send_HealthCheck(callback, state);
      }

      /// <summary>
      /// Completes the ping; returning normally means the server answered without an error.
      /// </summary>
      public void End_HealthCheck(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_HealthCheck();
      }

      /// <summary>
      /// A normal return confirms the round trip through the transport, the Processor and the
      /// server's HealthCheck implementation.
      /// </summary>
      public void HealthCheck()
      {
        IAsyncResult asyncResult = Begin_HealthCheck(null, null);
        End_HealthCheck(asyncResult);
      }

      
      /// <summary>
      /// The args struct has no fields, so only its struct frame and stop marker are written.
      /// </summary>
      public IAsyncResult send_HealthCheck(AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("HealthCheck", Thrift.Protocol.TMessageType.Call, seqid_));
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }
      

      /// <summary>
      /// Besides transport failures, the reply can report failure in only two ways: an Exception
      /// message or a ServiceError in field 1.
      /// </summary>
      public void recv_HealthCheck()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

    }
    /// <summary>
    /// Server-side dispatcher. Each Process call handles exactly one incoming message, reading it
    /// from iprot and writing the reply to oprot, and leaves the real work to the Iface
    /// implementation given at construction.
    /// </summary>
    public class Processor : Thrift.TProcessor {
      /// <summary>
      /// Registers one handler per operation name, using the same names Client writes into call
      /// headers. An operation needs both a handler and an entry here; without the entry, calls to
      /// it get an UnknownMethod exception reply. A null iface is accepted here and only fails when
      /// a handler runs.
      /// </summary>
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["SendMessage"] = SendMessage_Process;
        processMap_["QueryMessages"] = QueryMessages_Process;
        processMap_["UpdateMessageState"] = UpdateMessageState_Process;
        processMap_["DeleteMessages"] = DeleteMessages_Process;
        processMap_["GetNumberOfUnreadMessages"] = GetNumberOfUnreadMessages_Process;
        processMap_["Compact"] = Compact_Process;
        processMap_["CompactByString"] = CompactByString_Process;
        processMap_["HealthCheck"] = HealthCheck_Process;
      }

      /// <summary>
      /// Signature shared by every handler. The sequence id from the incoming header is passed in
      /// so the handler can echo it in its reply.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      /// <summary>
      /// Implementation that every handler calls; it receives the decoded arguments and supplies
      /// return values or ServiceErrors.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// Maps method names to handlers. It is protected so a subclass can add or replace entries.
      /// Lookups use the dictionary's default string comparer, which matches names
      /// case-sensitively.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Returns false only when an IOException occurs while reading or writing, which tells the
      /// serving loop that this connection cannot continue. True means a message was handled,
      /// including one with an unknown name. Other exceptions, including anything a handler throws
      /// besides ServiceError, are not caught here and escape to the caller with no reply written.
      /// </summary>
      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try
        {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unknown name, which selects the error path below.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread arguments struct is skipped and the envelope closed so the input is
            // positioned at the next message. The error reply then reuses the incoming name and
            // sequence id.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // An unknown method still counts as a handled message, so the connection stays usable.
            return true;
          }
          // The handler reads the rest of the message and writes and flushes its own reply.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // Only I/O failures are turned into a false result; the half-read message is not
          // answered.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Reads the args and closes the incoming envelope before calling the implementation. A
      /// ServiceError is captured into Err and sent as a normal Reply, which the client rethrows. A
      /// null return with no error yields an empty result, which the client reports as
      /// MissingResult.
      /// </summary>
      public void SendMessage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.SendMessage_result();
        try {
          result.Success = iface_.SendMessage(args.Request);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        // The reply echoes the request's sequence id and is flushed at once so the client's
        // blocking read can finish.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("SendMessage", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same handler shape as SendMessage_Process. Only ServiceError is converted into a reply;
      /// any other exception escapes Process.
      /// </summary>
      public void QueryMessages_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.QueryMessages_result();
        try {
          result.Success = iface_.QueryMessages(args.Request);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        // The reply name must be QueryMessages for the struct layout to match what the client's
        // recv_QueryMessages decodes.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("QueryMessages", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void operation: the result holds only Err. A normal return writes an empty result struct,
      /// which the client treats as success.
      /// </summary>
      public void UpdateMessageState_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.UpdateMessageState_result();
        try {
          // Receives the decoded list, or null if the client omitted field 1.
          iface_.UpdateMessageState(args.Requests);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("UpdateMessageState", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Mirrors UpdateMessageState_Process with the id list in place of the request list.
      /// </summary>
      public void DeleteMessages_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.DeleteMessages_result();
        try {
          iface_.DeleteMessages(args.MessageIds);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("DeleteMessages", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Returns the implementation's UnreadMessageCounts in Success. A null return with no error
      /// produces an empty result, which the client turns into MissingResult.
      /// </summary>
      public void GetNumberOfUnreadMessages_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.GetNumberOfUnreadMessages_result();
        try {
          result.Success = iface_.GetNumberOfUnreadMessages(args.Request);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetNumberOfUnreadMessages", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Null Address or Options arrive when the client left them out and are passed on unchanged
      /// to the implementation.
      /// </summary>
      public void Compact_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.Compact_result();
        try {
          iface_.Compact(args.Address, args.Options);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("Compact", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The address string is passed through as read. No parsing happens in the dispatcher.
      /// </summary>
      public void CompactByString_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.CompactByString_result();
        try {
          iface_.CompactByString(args.Address, args.Options);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CompactByString", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Even with no arguments, the empty args struct is read so the input reaches the end of the
      /// message before the reply is written.
      /// </summary>
      public void HealthCheck_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_args args = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_result result = new global::Dalrovik.Beast.Messaging.MessagingServiceInternal.HealthCheck_result();
        try {
          // A ServiceError from the health check becomes field 1 of the reply. Any other exception
          // escapes without a reply.
          iface_.HealthCheck();
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("HealthCheck", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


  /// <summary>
  /// Wire form of the single SendMessage argument, sent as struct field 1 named request. Client
  /// fills and writes it, and the Processor reads it back.
  /// </summary>
  public class SendMessage_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public SendMessage_args() {
    }

    public global::Dalrovik.Beast.Messaging.SendMessageRequest Request { get; set; }

    /// <summary>
    /// Consumes fields until the Stop marker. Field 1 is taken only when its wire type is struct; a
    /// field 1 of another type, and any unknown id, is skipped, so a peer sending extra fields does
    /// not break decoding. If field 1 never appears, Request stays null. If it appears twice, the
    /// later value replaces the earlier one.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Request = new global::Dalrovik.Beast.Messaging.SendMessageRequest();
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
    /// Emits field 1 only when Request is non-null, then the Stop marker that Read relies on to end
    /// its loop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendMessage_args");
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
    /// Compares contents through object.Equals. Two null Requests count as equal; otherwise the
    /// request type's own Equals decides.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SendMessage_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Request, other.Request)
;
    }

    /// <summary>
    /// Seeded with 0, so with one field the hash is just the request's hash, or 0 when it is null:
    /// 0*397 ^ h equals h.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Request != null) ? Request.GetHashCode(): 0);
      return hash;
    }

    /// <summary>
    /// Null fields are omitted, so an instance with no request prints as SendMessage_args(). The
    /// __first flag adds a comma separator only between fields.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SendMessage_args(");
      bool __first = true;
      if (Request != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Request: ");
        __sb.Append(Request== null ? "<null>" : Request.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Outcome of one SendMessage call: Success in field 0 for a value, Err in field 1 for a
  /// ServiceError. The Processor sets at most one of them, and Client checks Success first.
  /// </summary>
  public class SendMessage_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public SendMessage_result() {
    }

    public global::Dalrovik.Beast.Messaging.SendMessageResponse Success { get; set; }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    /// <summary>
    /// Field ids 0 and 1 map to Success and Err. Each needs the struct wire type; anything else is
    /// skipped. Both can end up set if the peer sent both.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 0:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new global::Dalrovik.Beast.Messaging.SendMessageResponse();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// Writes at most one field: Success when it is non-null, otherwise Err, otherwise nothing. An
    /// empty result is what leads the client to raise MissingResult.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendMessage_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.Success != null) {
        field.Name = "Success";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 0;
        oprot.WriteFieldBegin(field);
        Success.Write(oprot);
        oprot.WriteFieldEnd();
      } else if (this.Err != null) {
        field.Name = "Err";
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
    /// Equal only when both Success and Err match; null matches null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SendMessage_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Success, other.Success)
        && object.Equals(Err, other.Err)
;
    }

    /// <summary>
    /// Combines the two hashes as (hSuccess*397) ^ hErr. A Success hash of 2 with a null Err gives
    /// 794. Swapping values generally changes the result: hashes 2 and 3 give 793, while 3 and 2
    /// give 1189.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Success != null) ? Success.GetHashCode(): 0);
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    /// <summary>
    /// Lists whichever of Success and Err are set, comma-separated when both are.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SendMessage_result(");
      bool __first = true;
      if (Success != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
      }
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Wire form of the QueryMessages argument: one struct in field 1 named request.
  /// </summary>
  public class QueryMessages_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public QueryMessages_args() {
    }

    public global::Dalrovik.Beast.Messaging.QueryMessagesRequest Request { get; set; }

    /// <summary>
    /// Decodes field 1 into a new QueryMessagesRequest when it has the struct type; other fields
    /// are skipped up to Stop.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Request = new global::Dalrovik.Beast.Messaging.QueryMessagesRequest();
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
    /// Omits field 1 when Request is null, so the reader leaves it null.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryMessages_args");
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
    /// Content comparison through object.Equals, which treats two nulls as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as QueryMessages_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Request, other.Request)
;
    }

    /// <summary>
    /// With one field the hash equals the request's hash, or 0 when it is null.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Request != null) ? Request.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("QueryMessages_args(");
      bool __first = true;
      if (Request != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Request: ");
        __sb.Append(Request== null ? "<null>" : Request.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// QueryMessages outcome: Success in field 0 or Err in field 1, decoded by
  /// Client.recv_QueryMessages.
  /// </summary>
  public class QueryMessages_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public QueryMessages_result() {
    }

    public global::Dalrovik.Beast.Messaging.QueryMessagesResponse Success { get; set; }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    /// <summary>
    /// Accepts field 0 as a QueryMessagesResponse and field 1 as a ServiceError, each only with the
    /// struct wire type.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 0:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new global::Dalrovik.Beast.Messaging.QueryMessagesResponse();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// Success takes precedence over Err when writing. If both are set, only Success reaches the
    /// client.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryMessages_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.Success != null) {
        field.Name = "Success";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 0;
        oprot.WriteFieldBegin(field);
        Success.Write(oprot);
        oprot.WriteFieldEnd();
      } else if (this.Err != null) {
        field.Name = "Err";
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
      var other = that as QueryMessages_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Success, other.Success)
        && object.Equals(Err, other.Err)
;
    }

    /// <summary>
    /// Same 397-multiply-then-xor combination as the other two-field results; null fields
    /// contribute 0.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Success != null) ? Success.GetHashCode(): 0);
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("QueryMessages_result(");
      bool __first = true;
      if (Success != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
      }
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Carries a batch of state updates as a Thrift list of structs in field 1 named requests.
  /// </summary>
  public class UpdateMessageState_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public UpdateMessageState_args() {
    }

    public global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest> Requests { get; set; }

    /// <summary>
    /// Field 1 must have the List wire type. The list header gives the element count, and the loop
    /// reads exactly that many UpdateMessageStateRequest structs. The element type recorded in the
    /// header is not checked. A count of zero yields an empty, non-null list.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list is created each time field 1 is read, so a repeated field replaces
                // the earlier one rather than appending to it.
                Requests = new global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest _elem2;
                  _elem2 = new global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest();
                  _elem2.Read(iprot);
                  Requests.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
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
    /// The list header records struct as the element type together with the current Count. A null
    /// list writes no field at all, which the reader turns back into null rather than an empty
    /// list.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateMessageState_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Requests != null) {
        field.Name = "requests";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Requests.Count));
          // Elements are written in list order, and each one's Write is called directly, so every
          // element must be non-null.
          foreach (global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest _iter3 in Requests)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the lists through TCollections.Equals rather than object.Equals, which would only
    /// check whether both refer to the same List object.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpdateMessageState_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return Thrift.Collections.TCollections.Equals(Requests, other.Requests)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      // Hashes the list through TCollections so the value follows the same content-based notion
      // used by Equals.
      hash = hash * 397 ^ ((Requests != null) ? Thrift.Collections.TCollections.GetHashCode(Requests): 0);
      return hash;
    }

    /// <summary>
    /// Appends the list object itself, so the output holds List's own ToString text rather than the
    /// elements.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("UpdateMessageState_args(");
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
  /// Result of a void operation: only Err exists, in field 1, and an empty struct means success.
  /// </summary>
  public class UpdateMessageState_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public UpdateMessageState_result() {
    }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    /// <summary>
    /// Field 1 is decoded as a ServiceError only when its wire type is struct; everything else is
    /// skipped.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// Writes Err when set, otherwise only the Stop marker, which is the normal success reply.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateMessageState_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Err != null) {
        field.Name = "Err";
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
      var other = that as UpdateMessageState_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Err, other.Err)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("UpdateMessageState_result(");
      bool __first = true;
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Same list layout as UpdateMessageState_args, with MessageId elements in field 1 named
  /// messageIds.
  /// </summary>
  public class DeleteMessages_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public DeleteMessages_args() {
    }

    public global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.MessageId> MessageIds { get; set; }

    /// <summary>
    /// Reads as many MessageId structs as the list header announces. A missing field leaves
    /// MessageIds null, and a zero count gives an empty list.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                MessageIds = new global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.MessageId>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  global::Dalrovik.Beast.Messaging.MessageId _elem6;
                  _elem6 = new global::Dalrovik.Beast.Messaging.MessageId();
                  _elem6.Read(iprot);
                  MessageIds.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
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
    /// Writes the ids in list order. A null list omits the field, so the server sees null rather
    /// than an empty list.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeleteMessages_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (MessageIds != null) {
        field.Name = "messageIds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MessageIds.Count));
          foreach (global::Dalrovik.Beast.Messaging.MessageId _iter7 in MessageIds)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// List comparison goes through TCollections, as in UpdateMessageState_args.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as DeleteMessages_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return Thrift.Collections.TCollections.Equals(MessageIds, other.MessageIds)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((MessageIds != null) ? Thrift.Collections.TCollections.GetHashCode(MessageIds): 0);
      return hash;
    }

    /// <summary>
    /// Like UpdateMessageState_args, appends the list object rather than the individual ids.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("DeleteMessages_args(");
      bool __first = true;
      if (MessageIds != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageIds: ");
        __sb.Append(MessageIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Void-operation result carrying only an optional ServiceError in field 1.
  /// </summary>
  public class DeleteMessages_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public DeleteMessages_result() {
    }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// An empty struct, Stop alone, is what Client.recv_DeleteMessages treats as success.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeleteMessages_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Err != null) {
        field.Name = "Err";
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
      var other = that as DeleteMessages_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Err, other.Err)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("DeleteMessages_result(");
      bool __first = true;
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Wire form of the unread-count request: one struct in field 1 named request.
  /// </summary>
  public class GetNumberOfUnreadMessages_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public GetNumberOfUnreadMessages_args() {
    }

    public global::Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest Request { get; set; }

    /// <summary>
    /// Decodes field 1 as a GetNumberOfUnreadMessagesRequest when it has the struct type; other
    /// fields are skipped.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Request = new global::Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest();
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
    /// A null Request is omitted, and the server's handler then receives null.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetNumberOfUnreadMessages_args");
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
      var other = that as GetNumberOfUnreadMessages_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Request, other.Request)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Request != null) ? Request.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetNumberOfUnreadMessages_args(");
      bool __first = true;
      if (Request != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Request: ");
        __sb.Append(Request== null ? "<null>" : Request.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Unread-count outcome: UnreadMessageCounts in field 0 or ServiceError in field 1.
  /// </summary>
  public class GetNumberOfUnreadMessages_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public GetNumberOfUnreadMessages_result() {
    }

    public global::Dalrovik.Beast.Messaging.UnreadMessageCounts Success { get; set; }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    /// <summary>
    /// Field 0 becomes Success and field 1 becomes Err, each only with the struct wire type. Both
    /// can be set if the peer sent both.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 0:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Success = new global::Dalrovik.Beast.Messaging.UnreadMessageCounts();
              Success.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// Writes Success when present, otherwise Err, otherwise an empty struct that the client
    /// reports as MissingResult.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetNumberOfUnreadMessages_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();

      if (this.Success != null) {
        field.Name = "Success";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 0;
        oprot.WriteFieldBegin(field);
        Success.Write(oprot);
        oprot.WriteFieldEnd();
      } else if (this.Err != null) {
        field.Name = "Err";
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
      var other = that as GetNumberOfUnreadMessages_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Success, other.Success)
        && object.Equals(Err, other.Err)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Success != null) ? Success.GetHashCode(): 0);
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetNumberOfUnreadMessages_result(");
      bool __first = true;
      if (Success != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Success: ");
        __sb.Append(Success== null ? "<null>" : Success.ToString());
      }
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Two struct fields: Address in field 1 and Options in field 2. Each is read and written
  /// independently, so either can be absent.
  /// </summary>
  public class Compact_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public Compact_args() {
    }

    public global::Dalrovik.Beast.Messaging.MessageAddress Address { get; set; }

    public global::Dalrovik.Beast.Core.ConditionalCompactionOptions Options { get; set; }

    /// <summary>
    /// Handles the two ids separately; a wrong wire type on one field skips just that field and
    /// leaves its property null.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Address = new global::Dalrovik.Beast.Messaging.MessageAddress();
              Address.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Options = new global::Dalrovik.Beast.Core.ConditionalCompactionOptions();
              Options.Read(iprot);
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
    /// The same TField instance is reused for both fields. Its name, type and id are all
    /// overwritten before each WriteFieldBegin, so nothing carries over from one field to the next.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Compact_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Address != null) {
        field.Name = "address";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Address.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Options != null) {
        field.Name = "options";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Options.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal only when both Address and Options match under object.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Compact_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Address, other.Address)
        && object.Equals(Options, other.Options)
;
    }

    /// <summary>
    /// With an Address hash a and an Options hash o, the result is (a*397) ^ o, and a null field
    /// contributes 0. For a = 1 and o = 1 that gives 396.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Address != null) ? Address.GetHashCode(): 0);
      hash = hash * 397 ^ ((Options != null) ? Options.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Compact_args(");
      bool __first = true;
      if (Address != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Address: ");
        __sb.Append(Address== null ? "<null>" : Address.ToString());
      }
      if (Options != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Options: ");
        __sb.Append(Options== null ? "<null>" : Options.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Void-operation result with an optional ServiceError in field 1.
  /// </summary>
  public class Compact_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public Compact_result() {
    }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// Writes Err when set; otherwise the struct holds only Stop, which signals success.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Compact_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Err != null) {
        field.Name = "Err";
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
      var other = that as Compact_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Err, other.Err)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Compact_result(");
      bool __first = true;
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Like Compact_args, but Address is a plain string in field 1 instead of a struct.
  /// </summary>
  public class CompactByString_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public CompactByString_args() {
    }

    public string Address { get; set; }

    public global::Dalrovik.Beast.Core.ConditionalCompactionOptions Options { get; set; }

    /// <summary>
    /// Field 1 is accepted only with the String wire type and read directly with ReadString. Field
    /// 2 is decoded as ConditionalCompactionOptions.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Address = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Options = new global::Dalrovik.Beast.Core.ConditionalCompactionOptions();
              Options.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactByString_args");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Address omits field 1, while an empty string is still written as a zero-length
      // value.
      if (Address != null) {
        field.Name = "address";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Address);
        oprot.WriteFieldEnd();
      }
      if (Options != null) {
        field.Name = "options";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Options.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CompactByString_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Address, other.Address)
        && object.Equals(Options, other.Options)
;
    }

    /// <summary>
    /// Uses the string's own hash for Address, combined with the Options hash as (a*397) ^ o.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Address != null) ? Address.GetHashCode(): 0);
      hash = hash * 397 ^ ((Options != null) ? Options.GetHashCode(): 0);
      return hash;
    }

    /// <summary>
    /// The address is appended as plain text without quotes.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("CompactByString_args(");
      bool __first = true;
      if (Address != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Address: ");
        __sb.Append(Address);
      }
      if (Options != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Options: ");
        __sb.Append(Options== null ? "<null>" : Options.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Void-operation result with an optional ServiceError in field 1.
  /// </summary>
  public class CompactByString_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public CompactByString_result() {
    }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// Writes Err only when it is set; an empty struct means the compaction call succeeded.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactByString_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Err != null) {
        field.Name = "Err";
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
      var other = that as CompactByString_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Err, other.Err)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("CompactByString_result(");
      bool __first = true;
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Has no fields; it exists so the HealthCheck call still carries an arguments struct on the
  /// wire.
  /// </summary>
  public class HealthCheck_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public HealthCheck_args() {
    }


    /// <summary>
    /// The switch has only a default branch, so every received field is skipped until Stop, and
    /// nothing is stored.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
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

    /// <summary>
    /// Writes only the struct frame and the Stop marker; there is no TField to fill.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HealthCheck_args");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Any two instances are equal, since there is no state to compare.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as HealthCheck_args;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return true
;
    }

    /// <summary>
    /// Constant 0, which is consistent with every instance being equal.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      return hash;
    }

    /// <summary>
    /// Always prints HealthCheck_args() because there are no fields.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("HealthCheck_args(");
      __sb.Append(")");
      return __sb.ToString();
    }

  }


  /// <summary>
  /// Health-check outcome: an optional ServiceError in field 1 and nothing else.
  /// </summary>
  public class HealthCheck_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

    public HealthCheck_result() {
    }

    public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

    /// <summary>
    /// Field 1 becomes Err when it has the struct wire type; all other fields are skipped.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Err = new global::Dalrovik.Beast.Core.ServiceError();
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
    /// An empty struct is the normal reply; Err is written only when the implementation threw a
    /// ServiceError.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HealthCheck_result");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Err != null) {
        field.Name = "Err";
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
      var other = that as HealthCheck_result;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return object.Equals(Err, other.Err)
;
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ ((Err != null) ? Err.GetHashCode(): 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("HealthCheck_result(");
      bool __first = true;
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err== null ? "<null>" : Err.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


    /// <summary>
    /// The contract both sides share. Processor calls only the synchronous members, while Client
    /// implements all of them. Each Begin_ returns a handle that its End_ turns into the result or
    /// the thrown error.
    /// </summary>
    public interface Iface {
          /// <summary>
      /// Send a new message 
      /// </summary>
      /// <param name="request"></param>
      global::Dalrovik.Beast.Messaging.SendMessageResponse SendMessage(global::Dalrovik.Beast.Messaging.SendMessageRequest request);
      /// <summary>
      /// Pass the returned handle to End_SendMessage once, which completes the flush and reads the
      /// reply.
      /// </summary>
      IAsyncResult Begin_SendMessage(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.SendMessageRequest request);
      global::Dalrovik.Beast.Messaging.SendMessageResponse End_SendMessage(IAsyncResult asyncResult);
      /// <summary>
      /// Query for new messages since a particular message id 
      /// </summary>
      /// <param name="request"></param>
      global::Dalrovik.Beast.Messaging.QueryMessagesResponse QueryMessages(global::Dalrovik.Beast.Messaging.QueryMessagesRequest request);
      /// <summary>
      /// Pair with End_QueryMessages, which returns the decoded response once the reply is read.
      /// </summary>
      IAsyncResult Begin_QueryMessages(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.QueryMessagesRequest request);
      global::Dalrovik.Beast.Messaging.QueryMessagesResponse End_QueryMessages(IAsyncResult asyncResult);
      /// <summary>
      /// Update the state of a batch of messages, including marking as read, 
      /// collected and/or consumed 
      /// </summary>
      /// <param name="requests"></param>
      void UpdateMessageState(  global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest> requests);
      /// <summary>
      /// Pair with End_UpdateMessageState; that call returns nothing but is where errors from the
      /// batch surface.
      /// </summary>
      IAsyncResult Begin_UpdateMessageState(AsyncCallback callback, object state, global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.UpdateMessageStateRequest> requests);
      void End_UpdateMessageState(IAsyncResult asyncResult);
      /// <summary>
      /// Delete a batch of messages 
      /// </summary>
      /// <param name="messageIds"></param>
      void DeleteMessages(  global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.MessageId> messageIds);
      /// <summary>
      /// Pair with End_DeleteMessages, which consumes the reply and throws if it carried a
      /// ServiceError.
      /// </summary>
      IAsyncResult Begin_DeleteMessages(AsyncCallback callback, object state, global::System.Collections.Generic.List<global::Dalrovik.Beast.Messaging.MessageId> messageIds);
      void End_DeleteMessages(IAsyncResult asyncResult);
      /// <summary>
      /// Return the counts of unread messages
      /// for the requested mailboxes on a per-Paragon basis, 
      /// broken down by gamelet) 
      /// </summary>
      /// <param name="request"></param>
      global::Dalrovik.Beast.Messaging.UnreadMessageCounts GetNumberOfUnreadMessages(global::Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest request);
      /// <summary>
      /// Pair with End_GetNumberOfUnreadMessages, which returns the counts or throws.
      /// </summary>
      IAsyncResult Begin_GetNumberOfUnreadMessages(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.GetNumberOfUnreadMessagesRequest request);
      global::Dalrovik.Beast.Messaging.UnreadMessageCounts End_GetNumberOfUnreadMessages(IAsyncResult asyncResult);
      /// <summary>
      /// Compact a mailbox 
      /// </summary>
      /// <param name="address"></param>
      /// <param name="options"></param>
      void Compact(  global::Dalrovik.Beast.Messaging.MessageAddress address,   global::Dalrovik.Beast.Core.ConditionalCompactionOptions options);
      /// <summary>
      /// Pair with End_Compact. Either argument may be null and is then left out of the request.
      /// </summary>
      IAsyncResult Begin_Compact(AsyncCallback callback, object state, global::Dalrovik.Beast.Messaging.MessageAddress address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options);
      void End_Compact(IAsyncResult asyncResult);
      /// <summary>
      /// Generic version of Compact that allows the address to be specified
      /// in string form e.g. "slave:guest/1234567890". MessageAddress
      /// requires knowledge of the mailbox key to specify a master
      /// mailbox, so the string form allows other services to make use
      /// of this feature without having to handle the mailbox key.
      /// </summary>
      /// <param name="address"></param>
      /// <param name="options"></param>
      void CompactByString(  string address,   global::Dalrovik.Beast.Core.ConditionalCompactionOptions options);
      /// <summary>
      /// Pair with End_CompactByString, which consumes the reply and reports failure by throwing.
      /// </summary>
      IAsyncResult Begin_CompactByString(AsyncCallback callback, object state, string address, global::Dalrovik.Beast.Core.ConditionalCompactionOptions options);
      void End_CompactByString(IAsyncResult asyncResult);
      /// <summary>
      /// Service health-check ping
      /// </summary>
      void HealthCheck();
      /// <summary>
      /// Pair with End_HealthCheck; a normal return from it is the success signal.
      /// </summary>
      IAsyncResult Begin_HealthCheck(AsyncCallback callback, object state);
      void End_HealthCheck(IAsyncResult asyncResult);
    }

  }
}
