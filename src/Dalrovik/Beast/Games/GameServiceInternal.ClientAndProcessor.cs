/*
 * Implements both ends of a Thrift RPC game service: a client that serialises calls and decodes
 * replies, and a processor that dispatches incoming calls to a service implementation and writes
 * replies. Each client call has four layers: `send_` writes a Call message with the `seqid_` value
 * and starts an asynchronous flush, and `End_` waits for that flush and then runs `recv_`. `recv_`
 * reads the reply from `iprot_` and turns exception messages and declared errors into thrown
 * exceptions. The synchronous method chains `Begin_` and `End_`. On the server side, `Process`
 * looks up the message name in `processMap_`; each `_Process` handler reads its arguments, calls
 * `iface_`, and writes a Reply under the caller's sequence id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public partial class GameServiceInternal {
    public partial class Client : IDisposable, Iface {
      /// <summary>
      /// Reads the reply to a `CompactGameState` call. The call returns no value, so a reply
      /// without an error is the only success outcome.
      /// </summary>
      public void recv_CompactGameState()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // The server sends a message of type Exception for protocol-level failures such as an
        // unknown method. It carries a `TApplicationException` instead of the result struct, so
        // that exception is read, the message is closed, and it is rethrown.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // A normal reply carries the result struct. The message end is read before any error is
        // thrown so that the input protocol is left at a message boundary for the next call.
        CompactGameState_result result = new CompactGameState_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // `Err` holds the service's declared error if the handler raised one. A null `Err` means
        // the call succeeded.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts the call without waiting. The returned handle must later be passed to
      /// `End_CompactGameStateAndTruncateHistory`, which both finishes the flush and reads the
      /// reply.
      /// </summary>
      public IAsyncResult Begin_CompactGameStateAndTruncateHistory(AsyncCallback callback, object state, GameRef @ref)
      {
        return send_CompactGameStateAndTruncateHistory(callback, state, @ref);
      }

      /// <summary>
      /// Order matters here. `EndFlush` blocks until the request bytes have been sent, and only
      /// then is the reply read from `iprot_`. The client shares one `iprot_` and one `oprot_`
      /// across all calls, so a second call must not be started before this one has been ended.
      /// </summary>
      public void End_CompactGameStateAndTruncateHistory(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_CompactGameStateAndTruncateHistory();
      }

      /// <summary>
      /// Synchronous form: with no callback or state, `Begin_` and `End_` run back to back, so the
      /// caller blocks until the reply arrives or an exception is thrown.
      /// </summary>
      public void CompactGameStateAndTruncateHistory(GameRef @ref)
      {
        IAsyncResult asyncResult = Begin_CompactGameStateAndTruncateHistory(null, null, @ref);
        End_CompactGameStateAndTruncateHistory(asyncResult);
      }

      /// <summary>
      /// Writes the Call header, then the args struct, then the message end, in the order the
      /// Thrift protocol requires. The flush is started asynchronously, and its handle becomes the
      /// `IAsyncResult` given to `End_`.
      /// </summary>
      public IAsyncResult send_CompactGameStateAndTruncateHistory(AsyncCallback callback, object state, GameRef @ref)
      {
        // The method name string must match the key under which the server's `processMap_`
        // registers the handler. Otherwise the server answers with an UnknownMethod exception.
        oprot_.WriteMessageBegin(new TMessage("CompactGameStateAndTruncateHistory", TMessageType.Call, seqid_));
        CompactGameStateAndTruncateHistory_args args = new CompactGameStateAndTruncateHistory_args();
        args.Ref = @ref;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same reply handling as `recv_CompactGameState`: an Exception message is rethrown as
      /// `TApplicationException`, and a non-null `Err` is rethrown as the declared error.
      /// </summary>
      public void recv_CompactGameStateAndTruncateHistory()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        CompactGameStateAndTruncateHistory_result result = new CompactGameStateAndTruncateHistory_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Asynchronous start of `IncrementCacheVersion`; it only sends the request.
      /// </summary>
      public IAsyncResult Begin_IncrementCacheVersion(AsyncCallback callback, object state, GameRef @ref)
      {
        return send_IncrementCacheVersion(callback, state, @ref);
      }

      /// <summary>
      /// Finishes the send, then blocks on `recv_IncrementCacheVersion` for the reply.
      /// </summary>
      public void End_IncrementCacheVersion(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_IncrementCacheVersion();
      }

      public void IncrementCacheVersion(GameRef @ref)
      {
        IAsyncResult asyncResult = Begin_IncrementCacheVersion(null, null, @ref);
        End_IncrementCacheVersion(asyncResult);
      }

      /// <summary>
      /// Serialises the game reference into `IncrementCacheVersion_args` and begins flushing the
      /// request.
      /// </summary>
      public IAsyncResult send_IncrementCacheVersion(AsyncCallback callback, object state, GameRef @ref)
      {
        oprot_.WriteMessageBegin(new TMessage("IncrementCacheVersion", TMessageType.Call, seqid_));
        IncrementCacheVersion_args args = new IncrementCacheVersion_args();
        args.Ref = @ref;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Void reply: success is a reply whose result struct has no `Err`.
      /// </summary>
      public void recv_IncrementCacheVersion()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        IncrementCacheVersion_result result = new IncrementCacheVersion_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts a call whose reply carries a `long` sequence id.
      /// </summary>
      public IAsyncResult Begin_GetCurrentActionSequenceId(AsyncCallback callback, object state, GameRef gameRef)
      {
        return send_GetCurrentActionSequenceId(callback, state, gameRef);
      }

      /// <summary>
      /// Returns the value decoded by `recv_GetCurrentActionSequenceId` after the request flush
      /// completes.
      /// </summary>
      public long End_GetCurrentActionSequenceId(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetCurrentActionSequenceId();
      }

      public long GetCurrentActionSequenceId(GameRef gameRef)
      {
        IAsyncResult asyncResult = Begin_GetCurrentActionSequenceId(null, null, gameRef);
        return End_GetCurrentActionSequenceId(asyncResult);
      }

      public IAsyncResult send_GetCurrentActionSequenceId(AsyncCallback callback, object state, GameRef gameRef)
      {
        oprot_.WriteMessageBegin(new TMessage("GetCurrentActionSequenceId", TMessageType.Call, seqid_));
        GetCurrentActionSequenceId_args args = new GetCurrentActionSequenceId_args();
        args.GameRef = gameRef;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Unlike the void calls, success here requires a value. A reply with neither a value nor an
      /// error is itself treated as a failure.
      /// </summary>
      public long recv_GetCurrentActionSequenceId()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetCurrentActionSequenceId_result result = new GetCurrentActionSequenceId_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // `Success` is a nullable `long`, so a sequence id of 0 is still returned; only an absent
        // field falls through to the error checks.
        if (result.Success.HasValue) {
          return result.Success.Value;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply had neither `Success` nor `Err`. It raises `MissingResult`
        // instead of returning a default such as 0.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetCurrentActionSequenceId failed: unknown result");
      }

      /// <summary>
      /// Starts a search call; the request object is sent as-is in `FindGames_args`.
      /// </summary>
      public IAsyncResult Begin_FindGames(AsyncCallback callback, object state, FindGamesRequest request)
      {
        return send_FindGames(callback, state, request);
      }

      /// <summary>
      /// Blocks until the request is flushed, then returns the decoded `FindGamesResponse` or
      /// throws.
      /// </summary>
      public FindGamesResponse End_FindGames(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_FindGames();
      }

      public FindGamesResponse FindGames(FindGamesRequest request)
      {
        IAsyncResult asyncResult = Begin_FindGames(null, null, request);
        return End_FindGames(asyncResult);
      }

      public IAsyncResult send_FindGames(AsyncCallback callback, object state, FindGamesRequest request)
      {
        oprot_.WriteMessageBegin(new TMessage("FindGames", TMessageType.Call, seqid_));
        FindGames_args args = new FindGames_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// `FindGamesResponse` is a reference type, so presence is tested with a null check instead
      /// of `HasValue`.
      /// </summary>
      public FindGamesResponse recv_FindGames()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        FindGames_result result = new FindGames_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // An empty reply with no response and no error raises `MissingResult`, mirroring
        // `GetCurrentActionSequenceId`.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "FindGames failed: unknown result");
      }

      /// <summary>
      /// Starts `IndexGame` for one game reference; the reply carries only a possible error.
      /// </summary>
      public IAsyncResult Begin_IndexGame(AsyncCallback callback, object state, GameRef @ref)
      {
        return send_IndexGame(callback, state, @ref);
      }

      public void End_IndexGame(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_IndexGame();
      }

      public void IndexGame(GameRef @ref)
      {
        IAsyncResult asyncResult = Begin_IndexGame(null, null, @ref);
        End_IndexGame(asyncResult);
      }

      /// <summary>
      /// Packs the reference into `IndexGame_args` and begins the flush.
      /// </summary>
      public IAsyncResult send_IndexGame(AsyncCallback callback, object state, GameRef @ref)
      {
        oprot_.WriteMessageBegin(new TMessage("IndexGame", TMessageType.Call, seqid_));
        IndexGame_args args = new IndexGame_args();
        args.Ref = @ref;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_IndexGame()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        IndexGame_result result = new IndexGame_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// `DeleteIndex` takes no arguments, so only the callback and state are passed through.
      /// </summary>
      public IAsyncResult Begin_DeleteIndex(AsyncCallback callback, object state)
      {
        return send_DeleteIndex(callback, state);
      }

      public void End_DeleteIndex(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_DeleteIndex();
      }

      public void DeleteIndex()
      {
        IAsyncResult asyncResult = Begin_DeleteIndex(null, null);
        End_DeleteIndex(asyncResult);
      }

      /// <summary>
      /// An empty `DeleteIndex_args` struct is still written, because every Thrift call body is a
      /// struct even when it has no fields.
      /// </summary>
      public IAsyncResult send_DeleteIndex(AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new TMessage("DeleteIndex", TMessageType.Call, seqid_));
        DeleteIndex_args args = new DeleteIndex_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Void reply handling: an Exception message or a non-null `Err` is thrown, and anything else
      /// returns normally.
      /// </summary>
      public void recv_DeleteIndex()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        DeleteIndex_result result = new DeleteIndex_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts `RemoveAgeCheqPin` for the given game reference.
      /// </summary>
      public IAsyncResult Begin_RemoveAgeCheqPin(AsyncCallback callback, object state, GameRef gameRef)
      {
        return send_RemoveAgeCheqPin(callback, state, gameRef);
      }

      public void End_RemoveAgeCheqPin(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_RemoveAgeCheqPin();
      }

      public void RemoveAgeCheqPin(GameRef gameRef)
      {
        IAsyncResult asyncResult = Begin_RemoveAgeCheqPin(null, null, gameRef);
        End_RemoveAgeCheqPin(asyncResult);
      }

      /// <summary>
      /// Writes the Call header, the `gameRef` inside `RemoveAgeCheqPin_args`, and the message end,
      /// then starts the flush.
      /// </summary>
      public IAsyncResult send_RemoveAgeCheqPin(AsyncCallback callback, object state, GameRef gameRef)
      {
        oprot_.WriteMessageBegin(new TMessage("RemoveAgeCheqPin", TMessageType.Call, seqid_));
        RemoveAgeCheqPin_args args = new RemoveAgeCheqPin_args();
        args.GameRef = gameRef;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_RemoveAgeCheqPin()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        RemoveAgeCheqPin_result result = new RemoveAgeCheqPin_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts `HealthCheck`, which, like `DeleteIndex`, sends an empty args struct.
      /// </summary>
      public IAsyncResult Begin_HealthCheck(AsyncCallback callback, object state)
      {
        return send_HealthCheck(callback, state);
      }

      public void End_HealthCheck(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_HealthCheck();
      }

      /// <summary>
      /// Returns normally only when the server replied without an Exception message and without
      /// `Err`. Any transport failure surfaces from `EndFlush` or from the reads in
      /// `recv_HealthCheck`.
      /// </summary>
      public void HealthCheck()
      {
        IAsyncResult asyncResult = Begin_HealthCheck(null, null);
        End_HealthCheck(asyncResult);
      }

      public IAsyncResult send_HealthCheck(AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new TMessage("HealthCheck", TMessageType.Call, seqid_));
        HealthCheck_args args = new HealthCheck_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_HealthCheck()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        HealthCheck_result result = new HealthCheck_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

    }
    public partial class Processor : TProcessor {
      /// <summary>
      /// Registers one handler per method name. The keys are the same strings the client writes
      /// into its Call headers. Assigning through the indexer means a repeated key would replace
      /// the earlier handler instead of throwing.
      /// </summary>
      public Processor(Iface iface)
      {
        iface_ = iface;
        processMap_["DeepCopyGame"] = DeepCopyGame_Process;
        processMap_["NewGameFromDeepCopy"] = NewGameFromDeepCopy_Process;
        processMap_["GameDeepCopyToJSON"] = GameDeepCopyToJSON_Process;
        processMap_["GameDeepCopyFromJSON"] = GameDeepCopyFromJSON_Process;
        processMap_["GetGameSession"] = GetGameSession_Process;
        processMap_["ResetGameToDefaultState"] = ResetGameToDefaultState_Process;
        processMap_["GetGameObjectNames"] = GetGameObjectNames_Process;
        processMap_["ResetGameToState"] = ResetGameToState_Process;
        processMap_["GetGameActionHistory"] = GetGameActionHistory_Process;
        processMap_["LinkGame"] = LinkGame_Process;
        processMap_["UnlinkGame"] = UnlinkGame_Process;
        processMap_["DisassociateAccountLinkages"] = DisassociateAccountLinkages_Process;
        processMap_["Authenticate"] = Authenticate_Process;
        processMap_["CompactGameModel"] = CompactGameModel_Process;
        processMap_["CompactGameState"] = CompactGameState_Process;
        processMap_["CompactGameStateAndTruncateHistory"] = CompactGameStateAndTruncateHistory_Process;
        processMap_["IncrementCacheVersion"] = IncrementCacheVersion_Process;
        processMap_["GetCurrentActionSequenceId"] = GetCurrentActionSequenceId_Process;
        processMap_["FindGames"] = FindGames_Process;
        processMap_["IndexGame"] = IndexGame_Process;
        processMap_["DeleteIndex"] = DeleteIndex_Process;
        processMap_["RemoveAgeCheqPin"] = RemoveAgeCheqPin_Process;
        processMap_["HealthCheck"] = HealthCheck_Process;
      }

      /// <summary>
      /// The service implementation every handler delegates to. It is fixed at construction.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// Maps a method name to its handler. It is protected, so a subclass can add or replace
      /// entries after the base constructor has filled it.
      /// </summary>
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Handles exactly one incoming message per call. It returns true when a reply (normal or
      /// UnknownMethod) has been written, and false when an `IOException` occurs, which tells the
      /// caller's loop to stop using this connection.
      /// </summary>
      public bool Process(TProtocol iprot, TProtocol oprot)
      {
        try {
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // `TryGetValue` leaves `fn` null when the name is not registered, which selects the
          // unknown-method branch below.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct must still be skipped and the message closed. Otherwise
            // its bytes would be misread as the start of the next message.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            TApplicationException x = new TApplicationException (TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The error reply reuses the request's name and `SeqID`, so the client can match it to
            // its call; the client then rethrows it as a `TApplicationException`.
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID)); 
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            return true;
          }
          // Exceptions from a handler other than `IOException` are not caught here and propagate
          // to the caller of `Process`.
          fn(msg.SeqID, iprot, oprot);
        } catch (IOException) {
          return false;
        }
        return true;
      }

      /// <summary>
      /// All handlers below follow one pattern: read args, close the incoming message, call
      /// `iface_`, record either `Success` or `Err` in the result struct, then write and flush a
      /// Reply.
      /// </summary>
      public void DeepCopyGame_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        DeepCopyGame_args args = new DeepCopyGame_args();
        args.Read(iprot);
        // The incoming message is fully consumed before the service runs, so the protocol is
        // positioned correctly even if the service call fails.
        iprot.ReadMessageEnd();
        DeepCopyGame_result result = new DeepCopyGame_result();
        try {
          result.Success = iface_.DeepCopyGame(args.Ref);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        // Message type Reply with the caller's `seqid`. A caught `ServiceError` still produces a
        // normal Reply, with `Err` set instead of `Success`.
        oprot.WriteMessageBegin(new TMessage("DeepCopyGame", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // The flush is what actually sends the reply. Without it, bytes could stay buffered and
        // the client would wait in its `recv_`.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Builds a new game from a deep copy and a config, and returns the service's result in
      /// `Success`.
      /// </summary>
      public void NewGameFromDeepCopy_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        NewGameFromDeepCopy_args args = new NewGameFromDeepCopy_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        NewGameFromDeepCopy_result result = new NewGameFromDeepCopy_result();
        try {
          result.Success = iface_.NewGameFromDeepCopy(args.Game, args.Config);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("NewGameFromDeepCopy", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Serialises a deep copy to JSON through the service. A `ServiceError` becomes `Err` and is
      /// written in the Reply instead of `Success`.
      /// </summary>
      public void GameDeepCopyToJSON_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GameDeepCopyToJSON_args args = new GameDeepCopyToJSON_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GameDeepCopyToJSON_result result = new GameDeepCopyToJSON_result();
        try {
          result.Success = iface_.GameDeepCopyToJSON(args.Game);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("GameDeepCopyToJSON", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reverse of the previous handler: passes the JSON-side game to the service and returns its
      /// result.
      /// </summary>
      public void GameDeepCopyFromJSON_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GameDeepCopyFromJSON_args args = new GameDeepCopyFromJSON_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GameDeepCopyFromJSON_result result = new GameDeepCopyFromJSON_result();
        try {
          result.Success = iface_.GameDeepCopyFromJSON(args.Game);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("GameDeepCopyFromJSON", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Looks up a session by `Dst`, with the same `Success`/`Err` reply shape as the other
      /// value-returning handlers.
      /// </summary>
      public void GetGameSession_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GetGameSession_args args = new GetGameSession_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetGameSession_result result = new GetGameSession_result();
        try {
          result.Success = iface_.GetGameSession(args.Dst);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("GetGameSession", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The service method returns nothing, so the result struct only ever has `Err` set. An empty
      /// result therefore means success to the client.
      /// </summary>
      public void ResetGameToDefaultState_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetGameToDefaultState_args args = new ResetGameToDefaultState_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetGameToDefaultState_result result = new ResetGameToDefaultState_result();
        try {
          iface_.ResetGameToDefaultState(args.ClientVersion, args.Dst);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("ResetGameToDefaultState", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Returns the service's object names for the referenced game in `Success`.
      /// </summary>
      public void GetGameObjectNames_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GetGameObjectNames_args args = new GetGameObjectNames_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetGameObjectNames_result result = new GetGameObjectNames_result();
        try {
          result.Success = iface_.GetGameObjectNames(args.Ref);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("GetGameObjectNames", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void handler: passes the client version, destination and the supplied object trees to the
      /// service, and reports only a possible `Err`.
      /// </summary>
      public void ResetGameToState_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        ResetGameToState_args args = new ResetGameToState_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        ResetGameToState_result result = new ResetGameToState_result();
        try {
          iface_.ResetGameToState(args.ClientVersion, args.Dst, args.GameObjectPTrees);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("ResetGameToState", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Returns the action history, with JSON encoding and indentation chosen by the caller.
      /// </summary>
      public void GetGameActionHistory_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        GetGameActionHistory_args args = new GetGameActionHistory_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetGameActionHistory_result result = new GetGameActionHistory_result();
        try {
          // `EncodeAsJSON` and `PrettyPrintIndent` are nullable, and `.Value` throws
          // `InvalidOperationException` when a field was absent from the request. That exception
          // is not a `ServiceError`, so both fields must be present for a Reply to be written.
          result.Success = iface_.GetGameActionHistory(args.ClientVersion, args.Dst, args.EncodeAsJSON.Value, args.PrettyPrintIndent.Value);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("GetGameActionHistory", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Links `ToLink` to `Dst` and returns the service's result.
      /// </summary>
      public void LinkGame_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        LinkGame_args args = new LinkGame_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        LinkGame_result result = new LinkGame_result();
        try {
          result.Success = iface_.LinkGame(args.Dst, args.ToLink);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("LinkGame", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Counterpart of `LinkGame`: unlinks `ToUnlink` from `Dst` and returns the service's result.
      /// </summary>
      public void UnlinkGame_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        UnlinkGame_args args = new UnlinkGame_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        UnlinkGame_result result = new UnlinkGame_result();
        try {
          result.Success = iface_.UnlinkGame(args.Dst, args.ToUnlink);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("UnlinkGame", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void handler over `Dst`; the reply carries only a possible `Err`.
      /// </summary>
      public void DisassociateAccountLinkages_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        DisassociateAccountLinkages_args args = new DisassociateAccountLinkages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        DisassociateAccountLinkages_result result = new DisassociateAccountLinkages_result();
        try {
          iface_.DisassociateAccountLinkages(args.Dst);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("DisassociateAccountLinkages", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the reference, `Auth` and `AuthToken` to the service. A rejection surfaces to the
      /// client only if the service throws `ServiceError`; a normal return produces an empty,
      /// successful Reply.
      /// </summary>
      public void Authenticate_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        Authenticate_args args = new Authenticate_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        Authenticate_result result = new Authenticate_result();
        try {
          iface_.Authenticate(args.Ref, args.Auth, args.AuthToken);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("Authenticate", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void handler taking a reference and options; like the others, it always flushes a Reply
      /// once the service returns or throws `ServiceError`.
      /// </summary>
      public void CompactGameModel_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        CompactGameModel_args args = new CompactGameModel_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        CompactGameModel_result result = new CompactGameModel_result();
        try {
          iface_.CompactGameModel(args.Ref, args.Options);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new TMessage("CompactGameModel", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
    }
  }
}
