/*
 * Carries four remote calls of an inbox service over Thrift: deep-copying a game into bytes,
 * creating a new game from such bytes, and querying and deleting messages. Client turns each call
 * into a request message written to an output protocol, then reads and decodes the matching reply
 * from an input protocol. Processor does the reverse on the serving side: it reads the method
 * name, dispatches to a handler that decodes arguments, calls an Iface implementation and writes a
 * reply. Each call has a pair of _args and _result structs that both sides use to encode and
 * decode fields by numeric id. A ServiceError raised by the implementation travels back in the
 * result's Err field and is rethrown by the client.
 */
namespace Dalrovik.Beast.Inbox
{
  /// <summary>
  /// Outer holder that groups the service contract, its client, its processor and the per-call
  /// argument and result structs under one name.
  /// </summary>
  public class InboxServiceInternal {
    /// <summary>
    /// Contract shared by Client and by whatever object Processor dispatches to; each operation
    /// appears as a blocking method plus a Begin_/End_ pair following the IAsyncResult pattern.
    /// </summary>
    public interface Iface {
      /// <summary>
      /// Begin_OnDeepCopyGame must be matched by exactly one End_OnDeepCopyGame on its
      /// IAsyncResult, which returns the same bytes the blocking form would.
      /// </summary>
      byte[] OnDeepCopyGame(global::Dalrovik.Beast.Games.Game game);
      global::System.IAsyncResult Begin_OnDeepCopyGame(global::System.AsyncCallback callback, object state,global::Dalrovik.Beast.Games.Game game);
      byte[] End_OnDeepCopyGame(global::System.IAsyncResult asyncResult);
      void OnNewGameFromDeepCopy(global::Dalrovik.Beast.Games.GameRef @ref, byte[] payload);
      global::System.IAsyncResult Begin_OnNewGameFromDeepCopy(global::System.AsyncCallback callback, object state,global::Dalrovik.Beast.Games.GameRef @ref, byte[] payload);
      void End_OnNewGameFromDeepCopy(global::System.IAsyncResult asyncResult);
      global::Dalrovik.Beast.Inbox.QueryMessagesResponse QueryMessagesInternal(global::Dalrovik.Beast.Inbox.QueryMessagesInternalRequest request);
      global::System.IAsyncResult Begin_QueryMessagesInternal(global::System.AsyncCallback callback, object state,global::Dalrovik.Beast.Inbox.QueryMessagesInternalRequest request);
      global::Dalrovik.Beast.Inbox.QueryMessagesResponse End_QueryMessagesInternal(global::System.IAsyncResult asyncResult);
      void DeleteMessagesInternal(global::Dalrovik.Beast.Inbox.DeleteMessagesInternalRequest request);
      global::System.IAsyncResult Begin_DeleteMessagesInternal(global::System.AsyncCallback callback, object state,global::Dalrovik.Beast.Inbox.DeleteMessagesInternalRequest request);
      void End_DeleteMessagesInternal(global::System.IAsyncResult asyncResult);
    }
    /// <summary>
    /// Holds one input and one output protocol for its whole life; calls on one instance share
    /// these streams, so a second request written before the first reply is read would interleave
    /// on the wire.
    /// </summary>
    public class Client : global::System.IDisposable,global::Dalrovik.Beast.Inbox.InboxServiceInternal.Iface {
      /// <summary>
      /// Uses the same protocol object for reading and writing, which suits transports where one
      /// connection carries both directions.
      /// </summary>
      public Client(global::Thrift.Protocol.TProtocol prot) : this(prot, prot) {
      }
      public Client(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        iprot_ = iprot;
        oprot_ = oprot;
      }
      protected global::Thrift.Protocol.TProtocol iprot_;
      protected global::Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Written into every outgoing message header as the sequence id; nothing in this class
      /// assigns it, so it keeps whatever value it has, which is zero unless a subclass sets it.
      /// </summary>
      protected int seqid_;
      public global::Thrift.Protocol.TProtocol InputProtocol {
        get {
          return iprot_;
        }
      }
      public global::Thrift.Protocol.TProtocol OutputProtocol {
        get {
          return oprot_;
        }
      }
    #region " IDisposable Support "
      /// <summary>
      /// Set once Dispose has run, so a later call skips closing the protocols a second time.
      /// </summary>
      private bool _IsDisposed;
      
      public void Dispose() {
        Dispose(true);
      }
      
      /// <summary>
      /// With disposing true, casts each non-null protocol to IDisposable and disposes it; the cast
      /// throws if a protocol does not implement IDisposable.
      /// </summary>
      protected virtual void Dispose(bool disposing) {
        if (!_IsDisposed) {
          if (disposing) {
            if (iprot_ != null) {
              ((global::System.IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null) {
              ((global::System.IDisposable)oprot_).Dispose();
            }
          }
        }
        // Set even when disposing is false, so a call from a finalizer path also marks the
        // instance as done without touching the protocols.
        _IsDisposed = true;
      }
    #endregion

      
      /// <summary>
      /// Blocking form: starts the call with no callback or state and waits on it at once, so the
      /// caller gets either the copied bytes or an exception.
      /// </summary>
      public byte[] OnDeepCopyGame(global::Dalrovik.Beast.Games.Game game) {
        global::System.IAsyncResult asyncResult = Begin_OnDeepCopyGame(null, null, game);
        return End_OnDeepCopyGame(asyncResult);
      }
      
      public global::System.IAsyncResult Begin_OnDeepCopyGame(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Games.Game game) {
        return send_OnDeepCopyGame(callback, state, game);
      }
      
      
      /// <summary>
      /// Completes the asynchronous call; rethrows anything raised by the reply, exactly as the
      /// blocking form does.
      /// </summary>
      public byte[] End_OnDeepCopyGame(global::System.IAsyncResult asyncResult) {
        // The flush of the request must finish before the reply is read, otherwise the server may
        // not have received the call yet and the read would block or see stale data.
        oprot_.Transport.EndFlush(asyncResult);
        return recv_OnDeepCopyGame();
      }
      
      /// <summary>
      /// Encodes the request and starts flushing it; the returned IAsyncResult belongs to the
      /// transport flush, not to the reply, which End_ reads later.
      /// </summary>
      public global::System.IAsyncResult send_OnDeepCopyGame(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Games.Game game)
      {
        // The method name in the header is what Processor on the other side uses to pick a
        // handler, so it must match the key registered there.
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("OnDeepCopyGame", global::Thrift.Protocol.TMessageType.Call, seqid_));
        OnDeepCopyGame_args __args = new OnDeepCopyGame_args();
        __args.Game = game;
        __args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads one reply message and turns it into a return value or an exception; it assumes the
      /// next message on the input protocol is the reply to this call.
      /// </summary>
      public byte[] recv_OnDeepCopyGame()
      {
        global::Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // A reply of type Exception carries a TApplicationException instead of a result struct,
        // for example when the server does not know the method name.
        if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
          global::Thrift.TApplicationException x = global::Thrift.TApplicationException.Read(iprot_);
          // The message end is consumed before throwing so the input protocol is left at a message
          // boundary.
          iprot_.ReadMessageEnd();
          throw x;
        }
        OnDeepCopyGame_result result = new OnDeepCopyGame_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Any non-null array counts as success, so a zero-length array is returned normally rather
        // than treated as missing.
        if (result.Success != null) {
          return result.Success;
        }
        // ServiceError is decoded from field 1 of the result and thrown as is, so callers see the
        // server's own error value.
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply struct has neither field set, for example if the server wrote no
        // fields or only ids this struct does not know.
        throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "OnDeepCopyGame failed: unknown result");
      }
      
      /// <summary>
      /// Blocking form with no return value; success is shown only by the absence of an exception.
      /// </summary>
      public void OnNewGameFromDeepCopy(global::Dalrovik.Beast.Games.GameRef @ref, byte[] payload) {
        global::System.IAsyncResult asyncResult = Begin_OnNewGameFromDeepCopy(null, null, @ref, payload);
        End_OnNewGameFromDeepCopy(asyncResult);
      }
      
      public global::System.IAsyncResult Begin_OnNewGameFromDeepCopy(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Games.GameRef @ref, byte[] payload) {
        return send_OnNewGameFromDeepCopy(callback, state, @ref, payload);
      }
      
      
      /// <summary>
      /// Waits for the request flush, then reads the reply only for its possible error.
      /// </summary>
      public void End_OnNewGameFromDeepCopy(global::System.IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        recv_OnNewGameFromDeepCopy();
      }
      
      /// <summary>
      /// Writes the game reference as field 1 and the payload as field 2; a null argument is simply
      /// left out of the message.
      /// </summary>
      public global::System.IAsyncResult send_OnNewGameFromDeepCopy(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Games.GameRef @ref, byte[] payload)
      {
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("OnNewGameFromDeepCopy", global::Thrift.Protocol.TMessageType.Call, seqid_));
        OnNewGameFromDeepCopy_args __args = new OnNewGameFromDeepCopy_args();
        __args.Ref = @ref;
        __args.Payload = payload;
        __args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// There is no Success field here, so a reply with no Err set is treated as completed work.
      /// </summary>
      public void recv_OnNewGameFromDeepCopy()
      {
        global::Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
          global::Thrift.TApplicationException x = global::Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        OnNewGameFromDeepCopy_result result = new OnNewGameFromDeepCopy_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Only ServiceError is surfaced; any other field in the reply is skipped by the result
        // reader.
        if (result.Err != null) {
          throw result.Err;
        }
      }
      
      /// <summary>
      /// Blocking query; returns the decoded response or throws whatever the reply carried.
      /// </summary>
      public global::Dalrovik.Beast.Inbox.QueryMessagesResponse QueryMessagesInternal(global::Dalrovik.Beast.Inbox.QueryMessagesInternalRequest request) {
        global::System.IAsyncResult asyncResult = Begin_QueryMessagesInternal(null, null, request);
        return End_QueryMessagesInternal(asyncResult);
      }
      
      public global::System.IAsyncResult Begin_QueryMessagesInternal(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Inbox.QueryMessagesInternalRequest request) {
        return send_QueryMessagesInternal(callback, state, request);
      }
      
      
      /// <summary>
      /// Same order as the other End_ methods: complete the write, then decode the reply.
      /// </summary>
      public global::Dalrovik.Beast.Inbox.QueryMessagesResponse End_QueryMessagesInternal(global::System.IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_QueryMessagesInternal();
      }
      
      public global::System.IAsyncResult send_QueryMessagesInternal(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Inbox.QueryMessagesInternalRequest request)
      {
        // The header name must match the key "QueryMessagesInternal" in Processor's map for the
        // request to be dispatched.
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("QueryMessagesInternal", global::Thrift.Protocol.TMessageType.Call, seqid_));
        QueryMessagesInternal_args __args = new QueryMessagesInternal_args();
        __args.Request = request;
        __args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same three outcomes as the other result readers: protocol exception, returned response,
      /// thrown ServiceError, else a MissingResult exception.
      /// </summary>
      public global::Dalrovik.Beast.Inbox.QueryMessagesResponse recv_QueryMessagesInternal()
      {
        global::Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
          global::Thrift.TApplicationException x = global::Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        QueryMessagesInternal_result result = new QueryMessagesInternal_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // A reply with neither Success nor Err set ends here rather than returning null to the
        // caller.
        throw new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.MissingResult, "QueryMessagesInternal failed: unknown result");
      }
      
      /// <summary>
      /// Blocking delete; returns nothing and reports failure only by exception.
      /// </summary>
      public void DeleteMessagesInternal(global::Dalrovik.Beast.Inbox.DeleteMessagesInternalRequest request) {
        global::System.IAsyncResult asyncResult = Begin_DeleteMessagesInternal(null, null, request);
        End_DeleteMessagesInternal(asyncResult);
      }
      
      public global::System.IAsyncResult Begin_DeleteMessagesInternal(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Inbox.DeleteMessagesInternalRequest request) {
        return send_DeleteMessagesInternal(callback, state, request);
      }
      
      
      /// <summary>
      /// Ends the flush before reading so the reply is not read ahead of the request.
      /// </summary>
      public void End_DeleteMessagesInternal(global::System.IAsyncResult asyncResult) {
        oprot_.Transport.EndFlush(asyncResult);
        recv_DeleteMessagesInternal();
      }
      
      public global::System.IAsyncResult send_DeleteMessagesInternal(global::System.AsyncCallback callback, object state, global::Dalrovik.Beast.Inbox.DeleteMessagesInternalRequest request)
      {
        // The request struct is wrapped as field 1 of DeleteMessagesInternal_args before being
        // written.
        oprot_.WriteMessageBegin(new global::Thrift.Protocol.TMessage("DeleteMessagesInternal", global::Thrift.Protocol.TMessageType.Call, seqid_));
        DeleteMessagesInternal_args __args = new DeleteMessagesInternal_args();
        __args.Request = request;
        __args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Void reply reader: a reply without Err means the delete completed from the client's point
      /// of view.
      /// </summary>
      public void recv_DeleteMessagesInternal()
      {
        global::Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == global::Thrift.Protocol.TMessageType.Exception) {
          global::Thrift.TApplicationException x = global::Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        DeleteMessagesInternal_result result = new DeleteMessagesInternal_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        // Explicit return with no value; behaviour is the same as falling off the end.
        return;
      }
      
    }
    /// <summary>
    /// Serving side: reads one incoming call per Process invocation and routes it by method name to
    /// a handler that calls iface_.
    /// </summary>
    public class Processor : global::Thrift.TProcessor {
      /// <summary>
      /// Registers one handler per operation; the keys must equal the names the Client writes into
      /// message headers, or calls fall into the unknown-method path.
      /// </summary>
      public Processor(global::Dalrovik.Beast.Inbox.InboxServiceInternal.Iface iface)
      {
        iface_ = iface;
        processMap_["OnDeepCopyGame"] = OnDeepCopyGame_Process;
        processMap_["OnNewGameFromDeepCopy"] = OnNewGameFromDeepCopy_Process;
        processMap_["QueryMessagesInternal"] = QueryMessagesInternal_Process;
        processMap_["DeleteMessagesInternal"] = DeleteMessagesInternal_Process;
      }

      /// <summary>
      /// Signature shared by every handler: the sequence id to echo back, the stream holding the
      /// arguments, and the stream for the reply.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot);
      private global::Dalrovik.Beast.Inbox.InboxServiceInternal.Iface iface_;
      /// <summary>
      /// Protected so a subclass can add or replace entries; lookups are by exact, case-sensitive
      /// method name.
      /// </summary>
      protected global::System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new global::System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Returns true after handling one message, including an unknown method; returns false only
      /// when an IOException escapes, which the caller can treat as a closed connection.
      /// </summary>
      public bool Process(global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot) {
        try {
          global::Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null when the name is absent, which is what the next check
          // relies on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct is skipped so the input stream is left at the next
            // message, not partway through this one.
            global::Thrift.Protocol.TProtocolUtil.Skip(iprot, global::Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            global::Thrift.TApplicationException x = new global::Thrift.TApplicationException(global::Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The error reply reuses the request's name and sequence id so the client can match it
            // to its call.
            oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage(msg.Name, global::Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // Counts as handled, so the connection stays usable for further calls.
            return true;
          }
          // Exceptions other than IOException raised here, including non-ServiceError exceptions
          // from the implementation, leave this method and no reply is written for that call.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (global::System.IO.IOException) {
          // IOException means the stream itself failed, so nothing more can be read or written on
          // it.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Decodes the game, calls the implementation, and writes either its bytes or its
      /// ServiceError back under the same sequence id.
      /// </summary>
      public void OnDeepCopyGame_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        OnDeepCopyGame_args args = new OnDeepCopyGame_args();
        args.Read(iprot);
        // The request is fully consumed before the implementation runs, so a failure inside it
        // cannot leave unread bytes on the input stream.
        iprot.ReadMessageEnd();
        OnDeepCopyGame_result result = new OnDeepCopyGame_result();
        // Only ServiceError is turned into a reply; it is stored in Err and Success stays null, so
        // the client rethrows it.
        try {
          result.Success = iface_.OnDeepCopyGame(args.Game);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        // Reply type is Reply even when Err is set; the error travels inside the result struct
        // rather than as a protocol exception.
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("OnDeepCopyGame", global::Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushing after each reply pushes it to the client before the next call is read.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A null Ref or Payload, from a field the client left out, reaches the implementation as
      /// null; this handler does not check them.
      /// </summary>
      public void OnNewGameFromDeepCopy_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        OnNewGameFromDeepCopy_args args = new OnNewGameFromDeepCopy_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        OnNewGameFromDeepCopy_result result = new OnNewGameFromDeepCopy_result();
        try {
          // No Success to store; a normal return leaves the result empty, which the client reads
          // as completed.
          iface_.OnNewGameFromDeepCopy(args.Ref, args.Payload);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("OnNewGameFromDeepCopy", global::Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handler for the query call; its result carries either the response struct or a
      /// ServiceError.
      /// </summary>
      public void QueryMessagesInternal_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        QueryMessagesInternal_args args = new QueryMessagesInternal_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        QueryMessagesInternal_result result = new QueryMessagesInternal_result();
        try {
          // If the implementation returns null and throws nothing, the reply has no fields and the
          // client raises MissingResult.
          result.Success = iface_.QueryMessagesInternal(args.Request);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("QueryMessagesInternal", global::Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handler for the delete call; writes an empty result on success or one carrying Err.
      /// </summary>
      public void DeleteMessagesInternal_Process(int seqid, global::Thrift.Protocol.TProtocol iprot, global::Thrift.Protocol.TProtocol oprot)
      {
        DeleteMessagesInternal_args args = new DeleteMessagesInternal_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        DeleteMessagesInternal_result result = new DeleteMessagesInternal_result();
        try {
          iface_.DeleteMessagesInternal(args.Request);
        } catch (global::Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new global::Thrift.Protocol.TMessage("DeleteMessagesInternal", global::Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    /// <summary>
    /// Wire form of the OnDeepCopyGame arguments: a single struct field with id 1.
    /// </summary>
    public class OnDeepCopyGame_args : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public OnDeepCopyGame_args() {
      }

      /// <summary>
      /// Null when the field was absent or had the wrong type on the wire.
      /// </summary>
      public global::Dalrovik.Beast.Games.Game Game { get; set; }

      /// <summary>
      /// Reads fields until the Stop marker; fields are matched by id, not by name or position, so
      /// order on the wire does not matter.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          // Stop marks the end of the struct; nothing after it belongs to this struct.
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // A field with id 1 but a type other than Struct is skipped rather than decoded, so
              // Game stays null instead of the read failing.
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Game = new global::Dalrovik.Beast.Games.Game();
                Game.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown ids are skipped so a sender with extra fields can still be read.
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // ReadFieldEnd runs after every field, including skipped ones, keeping begin and end
          // calls paired.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the struct name, then each non-null field, then the Stop marker the reader looks
      /// for.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("OnDeepCopyGame_args");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
        // A null Game writes no field at all, so the reader sees an empty struct and leaves its
        // Game null.
        if (Game != null) {
          field.Name = "game";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Game.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Two instances are equal when their Game values are equal under Game's own Equals, or both
      /// null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as OnDeepCopyGame_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::System.Object.Equals(Game, other.Game)
          ;
      }

      /// <summary>
      /// With one field the multiply-by-397 step acts on zero, so the hash equals Game's hash, or 0
      /// when Game is null.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (Game != null ? Game.GetHashCode() : 0);
        }
        return hashcode;
      }

      /// <summary>
      /// Prints only non-null fields; with Game null the output is just the type name and empty
      /// parentheses.
      /// </summary>
      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("OnDeepCopyGame_args(");
        bool __first = true;
        if (Game != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Game: ");
          sb.Append(Game== null ? "<null>" : Game.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Result of OnDeepCopyGame: the copied bytes in field 0 or a ServiceError in field 1.
    /// </summary>
    public class OnDeepCopyGame_result : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public OnDeepCopyGame_result() {
      }

      /// <summary>
      /// Byte content returned by the call; a zero-length array is still a value, distinct from
      /// null.
      /// </summary>
      public byte[] Success { get; set; }

      public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            // Id 0 is the success slot; the bytes must arrive with type String, which is how this
            // protocol family carries binary.
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.String) {
                Success = iprot.ReadBinary();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Id 1 holds the error; a fresh ServiceError is built and filled from the stream.
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Err = new global::Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes at most one of the two fields, so the reply reflects a single outcome.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("OnDeepCopyGame_result");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();

        // Success wins when both are set: Err is then not written, and the client never sees it.
        if (Success != null) {
          field.Name = "Success";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Success);
          oprot.WriteFieldEnd();
        } else if (Err != null) {
          field.Name = "Err";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// TCollections.Equals is used for the byte arrays so that two arrays with the same content
      /// compare equal, which reference equality would not give.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as OnDeepCopyGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::Thrift.Collections.TCollections.Equals(Success, other.Success)
          && global::System.Object.Equals(Err, other.Err)
          ;
      }

      /// <summary>
      /// Combines field hashes by multiply and add: with Success hashing to 3 and Err to 4, the
      /// result is 3*397 + 4 = 1195; unchecked lets large values wrap instead of throwing.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          // The array hash also goes through TCollections, matching how Equals compares content.
          hashcode = (hashcode * 397) + (Success != null ? global::Thrift.Collections.TCollections.GetHashCode(Success) : 0);
          hashcode = (hashcode * 397) + (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      /// <summary>
      /// Lists whichever fields are set, separated by a comma and space when both are.
      /// </summary>
      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("OnDeepCopyGame_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Success: ");
          // StringBuilder.Append on an array object appends the array's type name, not its bytes.
          sb.Append(Success);
        }
        if (Err != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Err: ");
          sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Wire form of the OnNewGameFromDeepCopy arguments: the game reference as field 1 and the
    /// payload bytes as field 2.
    /// </summary>
    public class OnNewGameFromDeepCopy_args : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public OnNewGameFromDeepCopy_args() {
      }

      public global::Dalrovik.Beast.Games.GameRef Ref { get; set; }

      /// <summary>
      /// Opaque bytes for the new game; this struct does not inspect or validate them.
      /// </summary>
      public byte[] Payload { get; set; }

      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Ref = new global::Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Payload must arrive with type String to be read as binary; any other type for id 2
            // is skipped and Payload stays null.
            case 2:
              if (field.Type == global::Thrift.Protocol.TType.String) {
                Payload = iprot.ReadBinary();
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Field order on the wire is Ref then Payload, each omitted when null.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("OnNewGameFromDeepCopy_args");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Payload != null) {
          field.Name = "payload";
          field.Type = global::Thrift.Protocol.TType.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Payload);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Ref is compared with its own Equals and Payload by byte content through TCollections.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as OnNewGameFromDeepCopy_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::System.Object.Equals(Ref, other.Ref)
          && global::Thrift.Collections.TCollections.Equals(Payload, other.Payload)
          ;
      }

      /// <summary>
      /// Combines hashes by multiply and XOR: with Ref hashing to 5 and Payload to 7, the steps
      /// give 0*397 ^ 5 = 5, then 5*397 ^ 7 = 1985 ^ 7 = 1990.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
          hashcode = (hashcode * 397) ^ (Payload != null ? global::Thrift.Collections.TCollections.GetHashCode(Payload) : 0);
        }
        return hashcode;
      }

      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("OnNewGameFromDeepCopy_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Ref: ");
          sb.Append(Ref== null ? "<null>" : Ref.ToString());
        }
        if (Payload != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Payload: ");
          // As with any byte array appended here, the output shows the array's type name rather
          // than its content.
          sb.Append(Payload);
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Result of OnNewGameFromDeepCopy; with no return value, its only field is the optional
    /// ServiceError.
    /// </summary>
    public class OnNewGameFromDeepCopy_result : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public OnNewGameFromDeepCopy_result() {
      }

      /// <summary>
      /// Null means the call completed; set only when the implementation threw ServiceError.
      /// </summary>
      public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Err = new global::Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// An empty result is written as just the Stop marker, which the client reads as success.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("OnNewGameFromDeepCopy_result");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();

        if (Err != null) {
          field.Name = "Err";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equal when both carry equal errors or both carry none.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as OnNewGameFromDeepCopy_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::System.Object.Equals(Err, other.Err)
          ;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          // One field, so the hash is Err's hash, or 0 for no error.
          hashcode = (hashcode * 397) + (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("OnNewGameFromDeepCopy_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Err: ");
          sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Wire form of the query arguments: the request struct as field 1.
    /// </summary>
    public class QueryMessagesInternal_args : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public QueryMessagesInternal_args() {
      }

      public global::Dalrovik.Beast.Inbox.QueryMessagesInternalRequest Request { get; set; }

      /// <summary>
      /// Same decoding rules as the other argument structs: match by id, skip wrong types and
      /// unknown ids, stop at the Stop marker.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Request = new global::Dalrovik.Beast.Inbox.QueryMessagesInternalRequest();
                Request.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// A null Request is left out, producing an empty argument struct on the wire.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("QueryMessagesInternal_args");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equality depends only on the Request value.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as QueryMessagesInternal_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::System.Object.Equals(Request, other.Request)
          ;
      }

      /// <summary>
      /// Single-field hash: equals Request's hash, or 0 when Request is null.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("QueryMessagesInternal_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Request: ");
          sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Result of the query call: a QueryMessagesResponse in field 0 or a ServiceError in field 1.
    /// </summary>
    public class QueryMessagesInternal_result : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public QueryMessagesInternal_result() {
      }

      public global::Dalrovik.Beast.Inbox.QueryMessagesResponse Success { get; set; }

      public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Both fields are structs; a field with either id but another type is skipped and its
      /// property stays null.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Success = new global::Dalrovik.Beast.Inbox.QueryMessagesResponse();
                Success.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Err = new global::Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Like the other result writers, it emits only one outcome, preferring Success over Err.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("QueryMessagesInternal_result");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();

        if (Success != null) {
          field.Name = "Success";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        } else if (Err != null) {
          field.Name = "Err";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Unlike the byte-array result, Success here is a struct, so its own Equals is used instead
      /// of a content comparison helper.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as QueryMessagesInternal_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::System.Object.Equals(Success, other.Success)
          && global::System.Object.Equals(Err, other.Err)
          ;
      }

      /// <summary>
      /// Multiply-and-add combination of the two field hashes, with null fields counting as 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) + (Success != null ? Success.GetHashCode() : 0);
          hashcode = (hashcode * 397) + (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      /// <summary>
      /// Each set field is shown through its own ToString.
      /// </summary>
      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("QueryMessagesInternal_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Success: ");
          sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        if (Err != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Err: ");
          sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Wire form of the delete arguments: the request struct as field 1.
    /// </summary>
    public class DeleteMessagesInternal_args : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public DeleteMessagesInternal_args() {
      }

      public global::Dalrovik.Beast.Inbox.DeleteMessagesInternalRequest Request { get; set; }

      /// <summary>
      /// Decoding mirrors the query arguments; only id 1 with type Struct fills Request.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Request = new global::Dalrovik.Beast.Inbox.DeleteMessagesInternalRequest();
                Request.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes Request as field 1 when present, then the Stop marker.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("DeleteMessagesInternal_args");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equality depends only on the Request value, or both being null.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as DeleteMessagesInternal_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::System.Object.Equals(Request, other.Request)
          ;
      }

      /// <summary>
      /// Hash is Request's hash, or 0 when Request is null.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hashcode;
      }

      /// <summary>
      /// Shows Request when set; otherwise only the type name and empty parentheses.
      /// </summary>
      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("DeleteMessagesInternal_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Request: ");
          sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Result of the delete call; like the other void operation, it carries only an optional
    /// ServiceError.
    /// </summary>
    public class DeleteMessagesInternal_result : global::Thrift.Protocol.TAbstractBase, global::Thrift.Protocol.TBase
    {
      public DeleteMessagesInternal_result() {
      }

      public global::Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Only id 1 is decoded; any other id, including a stray 0, is skipped so a void reply never
      /// yields a success value.
      /// </summary>
      public void Read (global::Thrift.Protocol.TProtocol iprot)
      {
        global::Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == global::Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == global::Thrift.Protocol.TType.Struct) {
                Err = new global::Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else { 
                global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              global::Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// An empty result, just the Stop marker, tells the client the delete completed.
      /// </summary>
      public void Write(global::Thrift.Protocol.TProtocol oprot) {
        global::Thrift.Protocol.TStruct struc = new global::Thrift.Protocol.TStruct("DeleteMessagesInternal_result");
        oprot.WriteStructBegin(struc);
        global::Thrift.Protocol.TField field = new global::Thrift.Protocol.TField();

        if (Err != null) {
          field.Name = "Err";
          field.Type = global::Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equal when both carry equal errors or both carry none.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as DeleteMessagesInternal_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return global::System.Object.Equals(Err, other.Err)
          ;
      }

      /// <summary>
      /// One field, so the hash is Err's hash, or 0 when no error is set.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) + (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      /// <summary>
      /// Shows the error when present; a successful result prints as the type name with empty
      /// parentheses.
      /// </summary>
      public override string ToString() {
        var sb = new global::System.Text.StringBuilder("DeleteMessagesInternal_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { sb.Append(", "); }
          __first = false;
          sb.Append("Err: ");
          sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }

  }
}
