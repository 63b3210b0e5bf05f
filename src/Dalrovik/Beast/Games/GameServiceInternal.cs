/*
 * Client-side stub that turns calls on the game service interface into Thrift messages. Each
 * operation writes a named Call message with its argument struct to the output protocol, flushes
 * the transport, and then reads the reply's result struct from the input protocol. Operations come
 * as a Begin_/End_ pair built on the transport's BeginFlush/EndFlush, plus a blocking method that
 * runs Begin_ and then End_ back to back, with send_ and recv_ methods doing the actual writing
 * and reading. The client holds one pair of protocols and one sequence id for all calls, so
 * requests and replies move over a single stream in order. Server-side failures come back either
 * as a TApplicationException or in the result struct's Err field, and both are rethrown to the
 * caller.
 */
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace Dalrovik.Beast.Games
{
  public partial class GameServiceInternal {
  public partial class Client : IDisposable, GameServiceInternal.Iface {
    /// <summary>
    /// Uses one protocol object for both directions, so both fields refer to the same instance and
    /// requests and replies share its transport.
    /// </summary>
    public Client(TProtocol prot) : this(prot, prot)
    {
    }

    /// <summary>
    /// Stores the protocols without null checks. A null protocol only fails when a call first
    /// writes to or reads from it, and Dispose skips null fields.
    /// </summary>
    public Client(TProtocol iprot, TProtocol oprot)
    {
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Read side: each recv_ method pulls its reply from this protocol, and End_ methods reach it
    /// only after the request's flush has completed.
    /// </summary>
    protected TProtocol iprot_;
    /// <summary>
    /// Write side: each send_ method writes its whole request here and then flushes through this
    /// protocol's Transport.
    /// </summary>
    protected TProtocol oprot_;
    /// <summary>
    /// Stamped into every outgoing message header. No method in this class assigns it, so each
    /// request carries the same value (0 by default) unless a derived class changes it. The recv_
    /// methods never compare it with the reply's id.
    /// </summary>
    protected int seqid_;

    /// <summary>
    /// Read-only access to the protocols passed to the constructor; no method here replaces them
    /// after construction.
    /// </summary>
    public TProtocol InputProtocol
    {
      get { return iprot_; }
    }
    public TProtocol OutputProtocol
    {
      get { return oprot_; }
    }


    #region " IDisposable Support "
    /// <summary>
    /// Guards Dispose so that protocol disposal runs at most once per client.
    /// </summary>
    private bool _IsDisposed;

    // IDisposable
    public void Dispose()
    {
      // Passes disposing=true so the protocols are released; calling it again after the first time
      // does nothing.
      Dispose(true);
    }
    

    /// <summary>
    /// When disposing is true, disposes both protocols, so this client treats them as its own. With
    /// the single-protocol constructor both fields hold the same object, so that object's Dispose
    /// is invoked twice.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        if (disposing)
        {
          // TProtocol is cast to IDisposable to release its resources. The null checks let a
          // client built with null protocols still be disposed.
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
      // Set outside the if-block, so even a disposing=false call marks the client disposed, and a
      // later Dispose(true) will no longer release the protocols.
      _IsDisposed = true;
    }
    #endregion

    /// <summary>
    /// Starts the asynchronous form of DeepCopyGame. The request is fully serialized on the calling
    /// thread inside send_DeepCopyGame; only the transport flush is asynchronous, and the transport
    /// invokes callback with state when it completes.
    /// </summary>
    public IAsyncResult Begin_DeepCopyGame(AsyncCallback callback, object state, GameRef @ref)
    {
      return send_DeepCopyGame(callback, state, @ref);
    }

    /// <summary>
    /// Must receive the IAsyncResult from Begin_DeepCopyGame. EndFlush waits for the flush to
    /// finish before the reply is read, so reading never starts ahead of the request.
    /// </summary>
    public GameDeepCopy End_DeepCopyGame(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_DeepCopyGame();
    }

    /// <summary>
    /// Blocking form: begins with no callback and immediately ends. The thread therefore waits for
    /// both the flush and the reply, then returns the GameDeepCopy or throws.
    /// </summary>
    public GameDeepCopy DeepCopyGame(GameRef @ref)
    {
      IAsyncResult asyncResult = Begin_DeepCopyGame(null, null, @ref);
      return End_DeepCopyGame(asyncResult);
    }

    /// <summary>
    /// Writes one complete Call message (header, argument struct, end marker) to oprot_ and returns
    /// the pending flush; no reply is read here.
    /// </summary>
    public IAsyncResult send_DeepCopyGame(AsyncCallback callback, object state, GameRef @ref)
    {
      // The method name in the header is what the receiving Thrift processor uses to pick a
      // handler, so it must match the service's name for this operation exactly.
      oprot_.WriteMessageBegin(new TMessage("DeepCopyGame", TMessageType.Call, seqid_));
      DeepCopyGame_args args = new DeepCopyGame_args();
      args.Ref = @ref;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Data written above may sit in the transport's buffer until this flush. The returned
      // IAsyncResult is what End_DeepCopyGame hands to EndFlush.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads the next message from iprot_ without checking its name or sequence id. Replies must
    /// therefore be read in the same order the requests were sent, one recv_ per send_.
    /// </summary>
    public GameDeepCopy recv_DeepCopyGame()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      // An Exception-type message carries a TApplicationException instead of a result struct, used
      // for failures at the Thrift layer such as an unknown method name.
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        // Finishes the message before throwing, so the input stream sits at the next message if
        // the client keeps being used.
        iprot_.ReadMessageEnd();
        throw x_;
      }
      DeepCopyGame_result result = new DeepCopyGame_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked first, so a reply with a non-null Success is returned even if Err is
      // also set.
      if (result.Success != null) {
        return result.Success;
      }
      // The error object from the reply is thrown as received, not wrapped.
      if (result.Err != null) {
        throw result.Err;
      }
      // Reached when the reply sets neither field. A null GameDeepCopy is never returned to the
      // caller.
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "DeepCopyGame failed: unknown result");
    }

    /// <summary>
    /// Async start of NewGameFromDeepCopy. As with the other Begin_ methods, serialization happens
    /// on the calling thread and only the flush is deferred.
    /// </summary>
    public IAsyncResult Begin_NewGameFromDeepCopy(AsyncCallback callback, object state, GameDeepCopy game, NewGameFromDeepCopyConfig config)
    {
      return send_NewGameFromDeepCopy(callback, state, game, config);
    }

    public GameRef End_NewGameFromDeepCopy(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_NewGameFromDeepCopy();
    }

    public GameRef NewGameFromDeepCopy(GameDeepCopy game, NewGameFromDeepCopyConfig config)
    {
      IAsyncResult asyncResult = Begin_NewGameFromDeepCopy(null, null, game, config);
      return End_NewGameFromDeepCopy(asyncResult);
    }

    public IAsyncResult send_NewGameFromDeepCopy(AsyncCallback callback, object state, GameDeepCopy game, NewGameFromDeepCopyConfig config)
    {
      oprot_.WriteMessageBegin(new TMessage("NewGameFromDeepCopy", TMessageType.Call, seqid_));
      NewGameFromDeepCopy_args args = new NewGameFromDeepCopy_args();
      // Both arguments go into one args struct and so travel in a single message.
      args.Game = game;
      args.Config = config;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Handles the reply the same way as recv_DeepCopyGame: application exception first, then
    /// Success, then Err, then MissingResult.
    /// </summary>
    public GameRef recv_NewGameFromDeepCopy()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      NewGameFromDeepCopy_result result = new NewGameFromDeepCopy_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "NewGameFromDeepCopy failed: unknown result");
    }

    public IAsyncResult Begin_GameDeepCopyToJSON(AsyncCallback callback, object state, GameDeepCopy game)
    {
      return send_GameDeepCopyToJSON(callback, state, game);
    }

    public string End_GameDeepCopyToJSON(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_GameDeepCopyToJSON();
    }

    /// <summary>
    /// Blocking round trip that hands a GameDeepCopy to the service and returns the string it sends
    /// back.
    /// </summary>
    public string GameDeepCopyToJSON(GameDeepCopy game)
    {
      IAsyncResult asyncResult = Begin_GameDeepCopyToJSON(null, null, game);
      return End_GameDeepCopyToJSON(asyncResult);
    }

    public IAsyncResult send_GameDeepCopyToJSON(AsyncCallback callback, object state, GameDeepCopy game)
    {
      oprot_.WriteMessageBegin(new TMessage("GameDeepCopyToJSON", TMessageType.Call, seqid_));
      GameDeepCopyToJSON_args args = new GameDeepCopyToJSON_args();
      args.Game = game;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public string recv_GameDeepCopyToJSON()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      GameDeepCopyToJSON_result result = new GameDeepCopyToJSON_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Only null counts as missing here. An empty string from the service is returned normally
      // rather than raising MissingResult.
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GameDeepCopyToJSON failed: unknown result");
    }

    public IAsyncResult Begin_GameDeepCopyFromJSON(AsyncCallback callback, object state, string game)
    {
      return send_GameDeepCopyFromJSON(callback, state, game);
    }

    public GameDeepCopy End_GameDeepCopyFromJSON(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_GameDeepCopyFromJSON();
    }

    /// <summary>
    /// Blocking counterpart that sends the string and returns the GameDeepCopy decoded from the
    /// reply. An error reported in Err is thrown to the caller.
    /// </summary>
    public GameDeepCopy GameDeepCopyFromJSON(string game)
    {
      IAsyncResult asyncResult = Begin_GameDeepCopyFromJSON(null, null, game);
      return End_GameDeepCopyFromJSON(asyncResult);
    }

    public IAsyncResult send_GameDeepCopyFromJSON(AsyncCallback callback, object state, string game)
    {
      oprot_.WriteMessageBegin(new TMessage("GameDeepCopyFromJSON", TMessageType.Call, seqid_));
      GameDeepCopyFromJSON_args args = new GameDeepCopyFromJSON_args();
      args.Game = game;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GameDeepCopy recv_GameDeepCopyFromJSON()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      GameDeepCopyFromJSON_result result = new GameDeepCopyFromJSON_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GameDeepCopyFromJSON failed: unknown result");
    }

    public IAsyncResult Begin_GetGameSession(AsyncCallback callback, object state, GameRef dst)
    {
      return send_GetGameSession(callback, state, dst);
    }

    public GameSessionOrNil End_GetGameSession(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_GetGameSession();
    }

    /// <summary>
    /// The caller always gets a non-null GameSessionOrNil or an exception, because a null Success
    /// raises MissingResult.
    /// </summary>
    public GameSessionOrNil GetGameSession(GameRef dst)
    {
      IAsyncResult asyncResult = Begin_GetGameSession(null, null, dst);
      return End_GetGameSession(asyncResult);
    }

    public IAsyncResult send_GetGameSession(AsyncCallback callback, object state, GameRef dst)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGameSession", TMessageType.Call, seqid_));
      GetGameSession_args args = new GetGameSession_args();
      args.Dst = dst;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GameSessionOrNil recv_GetGameSession()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      GetGameSession_result result = new GetGameSession_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGameSession failed: unknown result");
    }

    /// <summary>
    /// Void operation: the reply carries no Success field, and the End_ side only rethrows Err.
    /// </summary>
    public IAsyncResult Begin_ResetGameToDefaultState(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst)
    {
      return send_ResetGameToDefaultState(callback, state, clientVersion, dst);
    }

    /// <summary>
    /// Still waits for and reads the reply even though nothing is returned. An error reported by
    /// the service then surfaces here, and the input stream stays aligned for the next call.
    /// </summary>
    public void End_ResetGameToDefaultState(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_ResetGameToDefaultState();
    }

    public void ResetGameToDefaultState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst)
    {
      IAsyncResult asyncResult = Begin_ResetGameToDefaultState(null, null, clientVersion, dst);
      End_ResetGameToDefaultState(asyncResult);
    }

    public IAsyncResult send_ResetGameToDefaultState(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst)
    {
      oprot_.WriteMessageBegin(new TMessage("ResetGameToDefaultState", TMessageType.Call, seqid_));
      ResetGameToDefaultState_args args = new ResetGameToDefaultState_args();
      args.ClientVersion = clientVersion;
      args.Dst = dst;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// With no Success field there is no MissingResult case: a reply with Err unset counts as
    /// success.
    /// </summary>
    public void recv_ResetGameToDefaultState()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      ResetGameToDefaultState_result result = new ResetGameToDefaultState_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Err != null) {
        throw result.Err;
      }
    }

    public IAsyncResult Begin_GetGameObjectNames(AsyncCallback callback, object state, GameRef @ref)
    {
      return send_GetGameObjectNames(callback, state, @ref);
    }

    public List<string> End_GetGameObjectNames(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_GetGameObjectNames();
    }

    /// <summary>
    /// Returns the list decoded from the reply. An empty list is non-null and is returned as is,
    /// while a null list raises MissingResult.
    /// </summary>
    public List<string> GetGameObjectNames(GameRef @ref)
    {
      IAsyncResult asyncResult = Begin_GetGameObjectNames(null, null, @ref);
      return End_GetGameObjectNames(asyncResult);
    }

    public IAsyncResult send_GetGameObjectNames(AsyncCallback callback, object state, GameRef @ref)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGameObjectNames", TMessageType.Call, seqid_));
      GetGameObjectNames_args args = new GetGameObjectNames_args();
      args.Ref = @ref;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public List<string> recv_GetGameObjectNames()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      GetGameObjectNames_result result = new GetGameObjectNames_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGameObjectNames failed: unknown result");
    }

    /// <summary>
    /// Carries a string-to-string dictionary along with the version and GameRef. The whole
    /// dictionary is serialized into this one request, so its size directly sets the message size.
    /// </summary>
    public IAsyncResult Begin_ResetGameToState(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst, Dictionary<string, string> gameObjectPTrees)
    {
      return send_ResetGameToState(callback, state, clientVersion, dst, gameObjectPTrees);
    }

    public void End_ResetGameToState(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_ResetGameToState();
    }

    public void ResetGameToState(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, Dictionary<string, string> gameObjectPTrees)
    {
      IAsyncResult asyncResult = Begin_ResetGameToState(null, null, clientVersion, dst, gameObjectPTrees);
      End_ResetGameToState(asyncResult);
    }

    public IAsyncResult send_ResetGameToState(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst, Dictionary<string, string> gameObjectPTrees)
    {
      oprot_.WriteMessageBegin(new TMessage("ResetGameToState", TMessageType.Call, seqid_));
      ResetGameToState_args args = new ResetGameToState_args();
      args.ClientVersion = clientVersion;
      args.Dst = dst;
      // The dictionary is written immediately below, before this method returns, so changing it
      // after Begin_ResetGameToState returns does not alter the request already written.
      args.GameObjectPTrees = gameObjectPTrees;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public void recv_ResetGameToState()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      ResetGameToState_result result = new ResetGameToState_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Same void handling as the other reset: only a set Err makes the call fail.
      if (result.Err != null) {
        throw result.Err;
      }
    }

    /// <summary>
    /// The bool and int parameters are passed through unchanged. This client does not check
    /// prettyPrintIndent, so any int, including a negative value, is sent.
    /// </summary>
    public IAsyncResult Begin_GetGameActionHistory(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst, bool encodeAsJSON, int prettyPrintIndent)
    {
      return send_GetGameActionHistory(callback, state, clientVersion, dst, encodeAsJSON, prettyPrintIndent);
    }

    public GetActionHistoryResponse End_GetGameActionHistory(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_GetGameActionHistory();
    }

    public GetActionHistoryResponse GetGameActionHistory(Dalrovik.Beast.Core.Version clientVersion, GameRef dst, bool encodeAsJSON, int prettyPrintIndent)
    {
      IAsyncResult asyncResult = Begin_GetGameActionHistory(null, null, clientVersion, dst, encodeAsJSON, prettyPrintIndent);
      return End_GetGameActionHistory(asyncResult);
    }

    public IAsyncResult send_GetGameActionHistory(AsyncCallback callback, object state, Dalrovik.Beast.Core.Version clientVersion, GameRef dst, bool encodeAsJSON, int prettyPrintIndent)
    {
      oprot_.WriteMessageBegin(new TMessage("GetGameActionHistory", TMessageType.Call, seqid_));
      GetGameActionHistory_args args = new GetGameActionHistory_args();
      args.ClientVersion = clientVersion;
      args.Dst = dst;
      // All four arguments are set on the args struct before a single Write, so they go out
      // together in one message.
      args.EncodeAsJSON = encodeAsJSON;
      args.PrettyPrintIndent = prettyPrintIndent;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public GetActionHistoryResponse recv_GetGameActionHistory()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      GetGameActionHistory_result result = new GetGameActionHistory_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "GetGameActionHistory failed: unknown result");
    }

    /// <summary>
    /// Sends a list of ServiceObjectRef values with dst and returns the list decoded from the
    /// reply.
    /// </summary>
    public IAsyncResult Begin_LinkGame(AsyncCallback callback, object state, GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toLink)
    {
      return send_LinkGame(callback, state, dst, toLink);
    }

    public List<Dalrovik.Beast.Core.ServiceObjectRef> End_LinkGame(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_LinkGame();
    }

    public List<Dalrovik.Beast.Core.ServiceObjectRef> LinkGame(GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toLink)
    {
      IAsyncResult asyncResult = Begin_LinkGame(null, null, dst, toLink);
      return End_LinkGame(asyncResult);
    }

    public IAsyncResult send_LinkGame(AsyncCallback callback, object state, GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toLink)
    {
      oprot_.WriteMessageBegin(new TMessage("LinkGame", TMessageType.Call, seqid_));
      LinkGame_args args = new LinkGame_args();
      args.Dst = dst;
      args.ToLink = toLink;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public List<Dalrovik.Beast.Core.ServiceObjectRef> recv_LinkGame()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      LinkGame_result result = new LinkGame_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // A non-null list, even an empty one, is returned. Only a null list with no Err falls
      // through to MissingResult.
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "LinkGame failed: unknown result");
    }

    /// <summary>
    /// Same request and reply shape as LinkGame, differing only in the message name, the args and
    /// result types, and the toUnlink field.
    /// </summary>
    public IAsyncResult Begin_UnlinkGame(AsyncCallback callback, object state, GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toUnlink)
    {
      return send_UnlinkGame(callback, state, dst, toUnlink);
    }

    public List<Dalrovik.Beast.Core.ServiceObjectRef> End_UnlinkGame(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_UnlinkGame();
    }

    public List<Dalrovik.Beast.Core.ServiceObjectRef> UnlinkGame(GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toUnlink)
    {
      IAsyncResult asyncResult = Begin_UnlinkGame(null, null, dst, toUnlink);
      return End_UnlinkGame(asyncResult);
    }

    public IAsyncResult send_UnlinkGame(AsyncCallback callback, object state, GameRef dst, List<Dalrovik.Beast.Core.ServiceObjectRef> toUnlink)
    {
      oprot_.WriteMessageBegin(new TMessage("UnlinkGame", TMessageType.Call, seqid_));
      UnlinkGame_args args = new UnlinkGame_args();
      args.Dst = dst;
      args.ToUnlink = toUnlink;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public List<Dalrovik.Beast.Core.ServiceObjectRef> recv_UnlinkGame()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      UnlinkGame_result result = new UnlinkGame_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "UnlinkGame failed: unknown result");
    }

    /// <summary>
    /// Takes only a GameRef. The void reply means success is signalled by Err being unset.
    /// </summary>
    public IAsyncResult Begin_DisassociateAccountLinkages(AsyncCallback callback, object state, GameRef dst)
    {
      return send_DisassociateAccountLinkages(callback, state, dst);
    }

    public void End_DisassociateAccountLinkages(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_DisassociateAccountLinkages();
    }

    public void DisassociateAccountLinkages(GameRef dst)
    {
      IAsyncResult asyncResult = Begin_DisassociateAccountLinkages(null, null, dst);
      End_DisassociateAccountLinkages(asyncResult);
    }

    public IAsyncResult send_DisassociateAccountLinkages(AsyncCallback callback, object state, GameRef dst)
    {
      oprot_.WriteMessageBegin(new TMessage("DisassociateAccountLinkages", TMessageType.Call, seqid_));
      DisassociateAccountLinkages_args args = new DisassociateAccountLinkages_args();
      args.Dst = dst;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Reads the reply only to detect Err; nothing else from the result struct is used.
    /// </summary>
    public void recv_DisassociateAccountLinkages()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      DisassociateAccountLinkages_result result = new DisassociateAccountLinkages_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Err != null) {
        throw result.Err;
      }
    }

    /// <summary>
    /// The auth list and authToken string are written into the request as given, so the token
    /// travels in the message body over whatever transport oprot_ uses.
    /// </summary>
    public IAsyncResult Begin_Authenticate(AsyncCallback callback, object state, GameRef @ref, List<AccountRefLoggedIn> auth, string authToken)
    {
      return send_Authenticate(callback, state, @ref, auth, authToken);
    }

    public void End_Authenticate(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_Authenticate();
    }

    /// <summary>
    /// Returns normally only when the reply's Err is unset; an error reported in Err is thrown from
    /// here.
    /// </summary>
    public void Authenticate(GameRef @ref, List<AccountRefLoggedIn> auth, string authToken)
    {
      IAsyncResult asyncResult = Begin_Authenticate(null, null, @ref, auth, authToken);
      End_Authenticate(asyncResult);
    }

    public IAsyncResult send_Authenticate(AsyncCallback callback, object state, GameRef @ref, List<AccountRefLoggedIn> auth, string authToken)
    {
      oprot_.WriteMessageBegin(new TMessage("Authenticate", TMessageType.Call, seqid_));
      Authenticate_args args = new Authenticate_args();
      args.Ref = @ref;
      args.Auth = auth;
      args.AuthToken = authToken;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    public void recv_Authenticate()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      Authenticate_result result = new Authenticate_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Err != null) {
        throw result.Err;
      }
    }

    /// <summary>
    /// Sends a GameRef with compaction options. The call is void, so only errors come back.
    /// </summary>
    public IAsyncResult Begin_CompactGameModel(AsyncCallback callback, object state, GameRef @ref, Dalrovik.Beast.Core.ConditionalCompactionOptions options)
    {
      return send_CompactGameModel(callback, state, @ref, options);
    }

    public void End_CompactGameModel(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_CompactGameModel();
    }

    public void CompactGameModel(GameRef @ref, Dalrovik.Beast.Core.ConditionalCompactionOptions options)
    {
      IAsyncResult asyncResult = Begin_CompactGameModel(null, null, @ref, options);
      End_CompactGameModel(asyncResult);
    }

    public IAsyncResult send_CompactGameModel(AsyncCallback callback, object state, GameRef @ref, Dalrovik.Beast.Core.ConditionalCompactionOptions options)
    {
      oprot_.WriteMessageBegin(new TMessage("CompactGameModel", TMessageType.Call, seqid_));
      CompactGameModel_args args = new CompactGameModel_args();
      args.Ref = @ref;
      args.Options = options;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same void reply handling as the other operations without a return value: rethrow a
    /// TApplicationException or a set Err, otherwise return.
    /// </summary>
    public void recv_CompactGameModel()
    {
      TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == TMessageType.Exception) {
        TApplicationException x_ = TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x_;
      }
      CompactGameModel_result result = new CompactGameModel_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Err != null) {
        throw result.Err;
      }
    }

    /// <summary>
    /// Same argument shape as CompactGameModel but a different message name, so the receiving side
    /// dispatches it to a separate handler.
    /// </summary>
    public IAsyncResult Begin_CompactGameState(AsyncCallback callback, object state, GameRef @ref, Dalrovik.Beast.Core.ConditionalCompactionOptions options)
    {
      return send_CompactGameState(callback, state, @ref, options);
    }

    /// <summary>
    /// Waits for the flush and then reads the reply through recv_CompactGameState.
    /// </summary>
    public void End_CompactGameState(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_CompactGameState();
    }

    /// <summary>
    /// Blocking form: returns only after the reply has been read, or throws the reported error.
    /// </summary>
    public void CompactGameState(GameRef @ref, Dalrovik.Beast.Core.ConditionalCompactionOptions options)
    {
      IAsyncResult asyncResult = Begin_CompactGameState(null, null, @ref, options);
      End_CompactGameState(asyncResult);
    }

    /// <summary>
    /// Writes the CompactGameState request. As with the other send_ methods, calling it without a
    /// later End_ leaves the reply unread on iprot_, and the next recv_ would then consume it.
    /// </summary>
    public IAsyncResult send_CompactGameState(AsyncCallback callback, object state, GameRef @ref, Dalrovik.Beast.Core.ConditionalCompactionOptions options)
    {
      oprot_.WriteMessageBegin(new TMessage("CompactGameState", TMessageType.Call, seqid_));
      CompactGameState_args args = new CompactGameState_args();
      args.Ref = @ref;
      args.Options = options;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Returns the pending flush that End_CompactGameState passes to EndFlush.
      return oprot_.Transport.BeginFlush(callback, state);
    }
  }
  }
}
