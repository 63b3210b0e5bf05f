/*
 * Client side of a remote service with eleven calls, each sending one request struct and reading
 * one reply. Every call has a blocking form that runs its Begin_ and End_ back to back. Begin_
 * goes to send_, which writes a Call message naming the call plus an _args struct wrapping the
 * request, then starts an asynchronous flush. End_ finishes that flush and hands off to recv_.
 * Reply structs hold a success value as field 0 and a ServiceError as field 1: calls that return
 * data use both, while void calls use only the error. All calls share one protocol pair and one
 * sequence id.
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
  public class GameService {
    /// <summary>
    /// Each call appears in three forms: a blocking method, a Begin_ returning an IAsyncResult, and
    /// an End_ that takes that IAsyncResult back and yields the reply. GetLinkedGames and
    /// GetLinkedGamesWithAccounts take the same request type but return different response types,
    /// so only the method chosen decides which reply shape is decoded.
    /// </summary>
    public interface Iface {
      Dalrovik.Beast.Games.GamesResponse GetLinkedGames(Dalrovik.Beast.Games.GetLinkedGamesRequest request);
      IAsyncResult Begin_GetLinkedGames(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLinkedGamesRequest request);
      Dalrovik.Beast.Games.GamesResponse End_GetLinkedGames(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.GetLinkedGamesWithAccountsResponse GetLinkedGamesWithAccounts(Dalrovik.Beast.Games.GetLinkedGamesRequest request);
      IAsyncResult Begin_GetLinkedGamesWithAccounts(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLinkedGamesRequest request);
      Dalrovik.Beast.Games.GetLinkedGamesWithAccountsResponse End_GetLinkedGamesWithAccounts(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.Game GetGame(Dalrovik.Beast.Games.GetGameRequest request);
      IAsyncResult Begin_GetGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGameRequest request);
      Dalrovik.Beast.Games.Game End_GetGame(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.GamesResponse GetGames(Dalrovik.Beast.Games.GetGamesRequest request);
      IAsyncResult Begin_GetGames(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamesRequest request);
      Dalrovik.Beast.Games.GamesResponse End_GetGames(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.GameSessionResponse NewGame(Dalrovik.Beast.Games.NewGameRequest request);
      IAsyncResult Begin_NewGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.NewGameRequest request);
      Dalrovik.Beast.Games.GameSessionResponse End_NewGame(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.GameSessionResponse StartGame(Dalrovik.Beast.Games.StartGameRequest request);
      IAsyncResult Begin_StartGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.StartGameRequest request);
      Dalrovik.Beast.Games.GameSessionResponse End_StartGame(IAsyncResult asyncResult);
      void GameSessionEvent(Dalrovik.Beast.Games.GameSessionEventRequest request);
      IAsyncResult Begin_GameSessionEvent(AsyncCallback callback, object state, Dalrovik.Beast.Games.GameSessionEventRequest request);
      void End_GameSessionEvent(IAsyncResult asyncResult);
      void ChangeAccountAssociations(Dalrovik.Beast.Games.ChangeAccountAssociationsRequest request);
      IAsyncResult Begin_ChangeAccountAssociations(AsyncCallback callback, object state, Dalrovik.Beast.Games.ChangeAccountAssociationsRequest request);
      void End_ChangeAccountAssociations(IAsyncResult asyncResult);
      void ChangeGameDisplayName(Dalrovik.Beast.Games.ChangeGameDisplayNameRequest request);
      IAsyncResult Begin_ChangeGameDisplayName(AsyncCallback callback, object state, Dalrovik.Beast.Games.ChangeGameDisplayNameRequest request);
      void End_ChangeGameDisplayName(IAsyncResult asyncResult);
      Dalrovik.Beast.Games.ApplyActionsResponse ApplyActions(Dalrovik.Beast.Games.ApplyActionsRequest request);
      IAsyncResult Begin_ApplyActions(AsyncCallback callback, object state, Dalrovik.Beast.Games.ApplyActionsRequest request);
      Dalrovik.Beast.Games.ApplyActionsResponse End_ApplyActions(IAsyncResult asyncResult);
      void AssociateAgeCheqWithGame(Dalrovik.Beast.Games.AssociateAgeCheqWithGameRequest request);
      IAsyncResult Begin_AssociateAgeCheqWithGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.AssociateAgeCheqWithGameRequest request);
      void End_AssociateAgeCheqWithGame(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Implements Iface over a protocol pair. It holds no lock and keeps no table of calls in
    /// flight. It does not match replies to calls by name or sequence id, so each End_ simply reads
    /// the next message on the input protocol, whichever call that message answers.
    /// </summary>
    public class Client : IDisposable, GameService.Iface {
      /// <summary>
      /// Reads and writes go through one protocol object, so iprot_ and oprot_ end up referencing
      /// the same instance.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Replies can come from a different protocol and transport than requests; both are kept as
      /// given, and Dispose later releases both.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Every reply is read from here, and each recv_ method reads exactly one message from it.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// Every call message is written here, and its Transport performs the flush that each Begin_
      /// starts and each End_ completes.
      /// </summary>
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Stamped into the header of every outgoing call message; this class only reads it and never
      /// checks the id of a reply against it.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Exposes the protocol that replies are read from, for callers that need the transport
      /// beneath it.
      /// </summary>
      public Thrift.Protocol.TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      /// <summary>
      /// Exposes the protocol that calls are written to; after construction with a single protocol
      /// this is the same object as InputProtocol.
      /// </summary>
      public Thrift.Protocol.TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      #region " IDisposable Support "
      /// <summary>
      /// Guards Dispose, so the protocols are released through it at most once.
      /// </summary>
      private bool _IsDisposed;

      /// <summary>
      /// Passes true to the virtual overload, so a subclass that overrides Dispose(bool) also runs
      /// its managed cleanup from here.
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// When disposing is false nothing is released, but the flag is still set, so a later
      /// Dispose(true) releases nothing either. Otherwise both protocols are cast to IDisposable
      /// and disposed, input first, then output.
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
      /// Returns as soon as the flush has started. The reply is still unread and stays on the input
      /// protocol until End_GetLinkedGames consumes it, so nothing about the outcome is known yet.
      /// </summary>
      public IAsyncResult Begin_GetLinkedGames(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLinkedGamesRequest request)
      {
        return send_GetLinkedGames(callback, state, request);
      }

      /// <summary>
      /// Expects the IAsyncResult returned by Begin_GetLinkedGames. It blocks in EndFlush until the
      /// request has gone out, then blocks again in recv_ until the whole reply has been read and
      /// decoded.
      /// </summary>
      public Dalrovik.Beast.Games.GamesResponse End_GetLinkedGames(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetLinkedGames();
      }

      /// <summary>
      /// Runs the asynchronous pair with no callback or state, so the calling thread itself does
      /// the waiting inside End_.
      /// </summary>
      public Dalrovik.Beast.Games.GamesResponse GetLinkedGames(Dalrovik.Beast.Games.GetLinkedGamesRequest request)
      {
        var asyncResult = Begin_GetLinkedGames(null, null, request);
        return End_GetLinkedGames(asyncResult);
      }

      /// <summary>
      /// Serialises the whole call before any network wait: header, args struct, message end, then
      /// the flush. An exception thrown while writing the request therefore escapes from here, that
      /// is from Begin_, and never from End_.
      /// </summary>
      public IAsyncResult send_GetLinkedGames(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLinkedGamesRequest request)
      {
        // The name written here is what the peer dispatches on. TMessageType.Call marks a message
        // that expects a reply, which is why every End_ goes on to read one.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetLinkedGames", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetLinkedGames_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // callback and state pass straight to the transport, so a supplied callback fires when the
        // flush finishes, not when the reply arrives; the callback still has to call End_ to get
        // the result.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes one reply into one of four outcomes: the Success value is returned, a ServiceError
      /// from the peer is thrown, a protocol-level exception is thrown as TApplicationException, or
      /// an empty reply is reported as MissingResult.
      /// </summary>
      public Dalrovik.Beast.Games.GamesResponse recv_GetLinkedGames()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message carries no result struct. Its body is read as
        // TApplicationException, and ReadMessageEnd runs before the throw, so the message is fully
        // consumed and the next recv_ starts at a fresh header.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetLinkedGames_result();
        // The whole result struct is read before anything is decided, so unknown or mistyped
        // fields in the reply are skipped rather than left in the stream.
        result.Read(iprot_);
        // The message is closed only after the result struct, which leaves the input positioned at
        // the next message header for the following call.
        iprot_.ReadMessageEnd();
        // Success is checked before Err, so a reply carrying both returns the value and drops the
        // error.
        if (result.Success != null) {
          return result.Success;
        }
        // ServiceError is thrown exactly as decoded; since throw needs an Exception, the type must
        // derive from one, and callers catch it to see why the peer failed.
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when the reply struct held neither field, for example just a Stop marker. The
        // call then reports MissingResult with a message naming GetLinkedGames instead of
        // returning null, so a non-exceptional return always carries a value.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetLinkedGames failed: unknown result");
      }

      /// <summary>
      /// Differs from Begin_GetLinkedGames only through send_GetLinkedGamesWithAccounts, which
      /// writes a different message name; the request type is the same GetLinkedGamesRequest.
      /// </summary>
      public IAsyncResult Begin_GetLinkedGamesWithAccounts(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLinkedGamesRequest request)
      {
        return send_GetLinkedGamesWithAccounts(callback, state, request);
      }

      /// <summary>
      /// Makes the same two waits as End_GetLinkedGames, but decodes the reply into a
      /// GetLinkedGamesWithAccountsResponse.
      /// </summary>
      public Dalrovik.Beast.Games.GetLinkedGamesWithAccountsResponse End_GetLinkedGamesWithAccounts(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetLinkedGamesWithAccounts();
      }

      /// <summary>
      /// This blocking form never returns null, because recv_ throws whenever Success is absent.
      /// </summary>
      public Dalrovik.Beast.Games.GetLinkedGamesWithAccountsResponse GetLinkedGamesWithAccounts(Dalrovik.Beast.Games.GetLinkedGamesRequest request)
      {
        var asyncResult = Begin_GetLinkedGamesWithAccounts(null, null, request);
        return End_GetLinkedGamesWithAccounts(asyncResult);
      }

      /// <summary>
      /// The request goes into GetLinkedGamesWithAccounts_args, which writes it as field 1 just as
      /// GetLinkedGames_args does. The message name is therefore what tells the two calls apart.
      /// </summary>
      public IAsyncResult send_GetLinkedGamesWithAccounts(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetLinkedGamesRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetLinkedGamesWithAccounts", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetLinkedGamesWithAccounts_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads into GetLinkedGamesWithAccounts_result, whose field 0 is a
      /// GetLinkedGamesWithAccountsResponse; the exception check, the Success-first order and the
      /// MissingResult fallback match recv_GetLinkedGames step for step.
      /// </summary>
      public Dalrovik.Beast.Games.GetLinkedGamesWithAccountsResponse recv_GetLinkedGamesWithAccounts()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetLinkedGamesWithAccounts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // The text names this call, so a MissingResult can be traced back to
        // GetLinkedGamesWithAccounts rather than to another call on the same client.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetLinkedGamesWithAccounts failed: unknown result");
      }

      /// <summary>
      /// Starts the GetGame call; any exception from serialising the GetGameRequest is raised here,
      /// before an IAsyncResult exists.
      /// </summary>
      public IAsyncResult Begin_GetGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGameRequest request)
      {
        return send_GetGame(callback, state, request);
      }

      /// <summary>
      /// Finishes the flush and reads the reply as a Game. A ServiceError reply is thrown from
      /// here, not from Begin_GetGame.
      /// </summary>
      public Dalrovik.Beast.Games.Game End_GetGame(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGame();
      }

      public Dalrovik.Beast.Games.Game GetGame(Dalrovik.Beast.Games.GetGameRequest request)
      {
        var asyncResult = Begin_GetGame(null, null, request);
        return End_GetGame(asyncResult);
      }

      /// <summary>
      /// The request is written out as field 1 of a new GetGame_args before this method returns, so
      /// its bytes are already produced when the flush starts.
      /// </summary>
      public IAsyncResult send_GetGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGameRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGame", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGame_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Example: a reply with only field 0 holding a Game returns that Game. One with only field 1
      /// throws its ServiceError. One with neither throws TApplicationException of type
      /// MissingResult with the text GetGame failed: unknown result. One of type Exception throws
      /// the decoded TApplicationException before any result struct is read.
      /// </summary>
      public Dalrovik.Beast.Games.Game recv_GetGame()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGame_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGame failed: unknown result");
      }

      /// <summary>
      /// Starts the GetGames call and returns the transport's IAsyncResult for the flush, not for
      /// the reply.
      /// </summary>
      public IAsyncResult Begin_GetGames(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamesRequest request)
      {
        return send_GetGames(callback, state, request);
      }

      /// <summary>
      /// The reply is read only after EndFlush, so the input side is untouched until the request
      /// has been flushed.
      /// </summary>
      public Dalrovik.Beast.Games.GamesResponse End_GetGames(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetGames();
      }

      public Dalrovik.Beast.Games.GamesResponse GetGames(Dalrovik.Beast.Games.GetGamesRequest request)
      {
        var asyncResult = Begin_GetGames(null, null, request);
        return End_GetGames(asyncResult);
      }

      /// <summary>
      /// A new GetGames_args is built for every call, so nothing from an earlier call's arguments
      /// is carried over.
      /// </summary>
      public IAsyncResult send_GetGames(AsyncCallback callback, object state, Dalrovik.Beast.Games.GetGamesRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetGames", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetGames_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes into GetGames_result. Field 0 there is a GamesResponse, the same type
      /// GetLinkedGames returns, so both calls hand back the same response type from different
      /// result structs.
      /// </summary>
      public Dalrovik.Beast.Games.GamesResponse recv_GetGames()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetGames_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetGames failed: unknown result");
      }

      /// <summary>
      /// Starts the NewGame call and returns before any reply exists.
      /// </summary>
      public IAsyncResult Begin_NewGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.NewGameRequest request)
      {
        return send_NewGame(callback, state, request);
      }

      /// <summary>
      /// Blocks until the GameSessionResponse is decoded, or until an exception from the flush, the
      /// protocol or the peer is thrown.
      /// </summary>
      public Dalrovik.Beast.Games.GameSessionResponse End_NewGame(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_NewGame();
      }

      public Dalrovik.Beast.Games.GameSessionResponse NewGame(Dalrovik.Beast.Games.NewGameRequest request)
      {
        var asyncResult = Begin_NewGame(null, null, request);
        return End_NewGame(asyncResult);
      }

      /// <summary>
      /// Writes the NewGame header and args. With a null request the args struct carries only its
      /// Stop marker, and the call is still flushed, so the peer receives an empty argument struct.
      /// </summary>
      public IAsyncResult send_NewGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.NewGameRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("NewGame", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new NewGame_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// NewGame and StartGame both return GameSessionResponse. On the wire they differ only by
      /// message name, and here only by which result struct is read; the branches below are the
      /// shared Success-first, Err-second, MissingResult-last order.
      /// </summary>
      public Dalrovik.Beast.Games.GameSessionResponse recv_NewGame()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NewGame_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "NewGame failed: unknown result");
      }

      /// <summary>
      /// Starts the StartGame call with a StartGameRequest written as field 1 of StartGame_args.
      /// </summary>
      public IAsyncResult Begin_StartGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.StartGameRequest request)
      {
        return send_StartGame(callback, state, request);
      }

      /// <summary>
      /// Completes the flush begun by Begin_StartGame, then waits for the reply and decodes it.
      /// </summary>
      public Dalrovik.Beast.Games.GameSessionResponse End_StartGame(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_StartGame();
      }

      public Dalrovik.Beast.Games.GameSessionResponse StartGame(Dalrovik.Beast.Games.StartGameRequest request)
      {
        var asyncResult = Begin_StartGame(null, null, request);
        return End_StartGame(asyncResult);
      }

      public IAsyncResult send_StartGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.StartGameRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("StartGame", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new StartGame_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Has the same outcomes as recv_NewGame: the session response, a thrown ServiceError, a
      /// thrown protocol exception, or MissingResult when the reply struct is empty.
      /// </summary>
      public Dalrovik.Beast.Games.GameSessionResponse recv_StartGame()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new StartGame_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "StartGame failed: unknown result");
      }

      /// <summary>
      /// Starts GameSessionEvent, a call with no return value; the returned IAsyncResult tracks
      /// only the flush.
      /// </summary>
      public IAsyncResult Begin_GameSessionEvent(AsyncCallback callback, object state, Dalrovik.Beast.Games.GameSessionEventRequest request)
      {
        return send_GameSessionEvent(callback, state, request);
      }

      /// <summary>
      /// Still waits for a reply. A Call message expects one, and recv_ has to read it both to
      /// report a ServiceError and to consume the message, so that the next call reads its own
      /// reply.
      /// </summary>
      public void End_GameSessionEvent(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_GameSessionEvent();
      }

      /// <summary>
      /// Returns normally only after the peer's reply has been read and found to carry no Err.
      /// </summary>
      public void GameSessionEvent(Dalrovik.Beast.Games.GameSessionEventRequest request)
      {
        var asyncResult = Begin_GameSessionEvent(null, null, request);
        End_GameSessionEvent(asyncResult);
      }

      public IAsyncResult send_GameSessionEvent(AsyncCallback callback, object state, Dalrovik.Beast.Games.GameSessionEventRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GameSessionEvent", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GameSessionEvent_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Void reply: GameSessionEvent_result has no Success field, so an empty result is the
      /// success case and there is no MissingResult path. Only a protocol exception or a set Err
      /// makes this throw.
      /// </summary>
      public void recv_GameSessionEvent()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GameSessionEvent_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts ChangeAccountAssociations; like the other void calls it still produces a reply that
      /// End_ must read.
      /// </summary>
      public IAsyncResult Begin_ChangeAccountAssociations(AsyncCallback callback, object state, Dalrovik.Beast.Games.ChangeAccountAssociationsRequest request)
      {
        return send_ChangeAccountAssociations(callback, state, request);
      }

      /// <summary>
      /// Returning without an exception means a reply arrived and it carried no Err.
      /// </summary>
      public void End_ChangeAccountAssociations(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ChangeAccountAssociations();
      }

      public void ChangeAccountAssociations(Dalrovik.Beast.Games.ChangeAccountAssociationsRequest request)
      {
        var asyncResult = Begin_ChangeAccountAssociations(null, null, request);
        End_ChangeAccountAssociations(asyncResult);
      }

      public IAsyncResult send_ChangeAccountAssociations(AsyncCallback callback, object state, Dalrovik.Beast.Games.ChangeAccountAssociationsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ChangeAccountAssociations", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ChangeAccountAssociations_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Has three outcomes: a protocol exception is thrown, a ServiceError is thrown, or the
      /// method returns quietly when field 1 is absent from the reply.
      /// </summary>
      public void recv_ChangeAccountAssociations()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ChangeAccountAssociations_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts ChangeGameDisplayName and returns the IAsyncResult for the flush.
      /// </summary>
      public IAsyncResult Begin_ChangeGameDisplayName(AsyncCallback callback, object state, Dalrovik.Beast.Games.ChangeGameDisplayNameRequest request)
      {
        return send_ChangeGameDisplayName(callback, state, request);
      }

      /// <summary>
      /// Completes the flush first, so a failed send is reported before any attempt to read a
      /// reply.
      /// </summary>
      public void End_ChangeGameDisplayName(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_ChangeGameDisplayName();
      }

      public void ChangeGameDisplayName(Dalrovik.Beast.Games.ChangeGameDisplayNameRequest request)
      {
        var asyncResult = Begin_ChangeGameDisplayName(null, null, request);
        End_ChangeGameDisplayName(asyncResult);
      }

      /// <summary>
      /// ChangeGameDisplayName_args wraps the request as field 1; the args struct is used only for
      /// this write and is not kept.
      /// </summary>
      public IAsyncResult send_ChangeGameDisplayName(AsyncCallback callback, object state, Dalrovik.Beast.Games.ChangeGameDisplayNameRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ChangeGameDisplayName", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ChangeGameDisplayName_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads ChangeGameDisplayName_result. A reply carrying an unknown extra field is still
      /// accepted, because Read skips ids it does not know.
      /// </summary>
      public void recv_ChangeGameDisplayName()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ChangeGameDisplayName_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Starts ApplyActions, one of the calls that return data.
      /// </summary>
      public IAsyncResult Begin_ApplyActions(AsyncCallback callback, object state, Dalrovik.Beast.Games.ApplyActionsRequest request)
      {
        return send_ApplyActions(callback, state, request);
      }

      /// <summary>
      /// Finishes the flush, then decodes an ApplyActionsResponse or throws.
      /// </summary>
      public Dalrovik.Beast.Games.ApplyActionsResponse End_ApplyActions(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_ApplyActions();
      }

      /// <summary>
      /// This blocking form never returns null, because a reply without Success ends in an
      /// exception.
      /// </summary>
      public Dalrovik.Beast.Games.ApplyActionsResponse ApplyActions(Dalrovik.Beast.Games.ApplyActionsRequest request)
      {
        var asyncResult = Begin_ApplyActions(null, null, request);
        return End_ApplyActions(asyncResult);
      }

      public IAsyncResult send_ApplyActions(AsyncCallback callback, object state, Dalrovik.Beast.Games.ApplyActionsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ApplyActions", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ApplyActions_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reply handling matches the other data-returning calls; the MissingResult text names
      /// ApplyActions.
      /// </summary>
      public Dalrovik.Beast.Games.ApplyActionsResponse recv_ApplyActions()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ApplyActions_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "ApplyActions failed: unknown result");
      }

      /// <summary>
      /// Starts AssociateAgeCheqWithGame, the last of the void calls.
      /// </summary>
      public IAsyncResult Begin_AssociateAgeCheqWithGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.AssociateAgeCheqWithGameRequest request)
      {
        return send_AssociateAgeCheqWithGame(callback, state, request);
      }

      /// <summary>
      /// Waits for the flush, then for a reply that is either empty or an error.
      /// </summary>
      public void End_AssociateAgeCheqWithGame(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AssociateAgeCheqWithGame();
      }

      public void AssociateAgeCheqWithGame(Dalrovik.Beast.Games.AssociateAgeCheqWithGameRequest request)
      {
        var asyncResult = Begin_AssociateAgeCheqWithGame(null, null, request);
        End_AssociateAgeCheqWithGame(asyncResult);
      }

      /// <summary>
      /// The message name string is the only thing naming the call on the wire; renaming the C#
      /// method does not change what the peer sees.
      /// </summary>
      public IAsyncResult send_AssociateAgeCheqWithGame(AsyncCallback callback, object state, Dalrovik.Beast.Games.AssociateAgeCheqWithGameRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("AssociateAgeCheqWithGame", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new AssociateAgeCheqWithGame_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Returns quietly when the reply has no field 1, and throws its ServiceError otherwise.
      /// </summary>
      public void recv_AssociateAgeCheqWithGame()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new AssociateAgeCheqWithGame_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }
    }

    /// <summary>
    /// Argument struct of GetLinkedGames, with one optional field, request, at id 1. The client
    /// only writes it; Read decodes the same layout when the struct arrives from a protocol, so
    /// Write and Read must agree on ids and types.
    /// </summary>
    public class GetLinkedGames_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetLinkedGames_args() {
      }

      /// <summary>
      /// Null is allowed and means that no field 1 is written.
      /// </summary>
      public Dalrovik.Beast.Games.GetLinkedGamesRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        // Reads field headers until the Stop marker that Write always emits last. Each field is
        // handled by id and wire type, and ReadFieldEnd closes it before the next header is read.
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              // A field 1 of any type other than Struct is skipped whole rather than decoded,
              // which keeps the reader positioned at the next header.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A new request object is made for each field 1 seen, so if the field repeats, the
                // later one replaces the earlier.
                Request = new Dalrovik.Beast.Games.GetLinkedGamesRequest();
                Request.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default:
              // Unknown ids are skipped, so a struct holding extra fields from the peer can still
              // be read.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLinkedGames_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Field 1 is written only when Request is set. The struct always ends with WriteFieldStop,
        // which is what lets Read leave its loop.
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
      /// The as-cast makes any argument of another type, or null, compare unequal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as GetLinkedGames_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // object.Equals treats two nulls as equal, so two args with no request compare equal;
        // otherwise the request's own Equals decides.
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // With hash starting at 0, (0 * 397) ^ h is h, so the result is the request's hash, or 0
          // when Request is null. Equal args therefore hash alike whenever the request type's
          // Equals and GetHashCode agree.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// The text form lists only set fields: GetLinkedGames_args(Request: ...) with a request and
      /// GetLinkedGames_args() without one. With a single field, the separator test never fires.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetLinkedGames_args(");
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
    /// Reply struct of GetLinkedGames. Field 0 holds the success value and field 1 the
    /// ServiceError; recv_GetLinkedGames reads the struct and then decides which of the two to act
    /// on.
    /// </summary>
    public class GetLinkedGames_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetLinkedGames_result() {
      }

      /// <summary>
      /// Null unless the reply carried a struct-typed field 0.
      /// </summary>
      public Dalrovik.Beast.Games.GamesResponse Success { get; set; }

      /// <summary>
      /// Null unless the reply carried a struct-typed field 1.
      /// </summary>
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
            // Id 0 is the success slot and id 1 the error slot. Both are decoded whenever present,
            // so a reply holding both leaves both properties set, and recv_ then prefers Success.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GamesResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLinkedGames_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Writes Success before Err, each only when set; a result with neither still forms a valid
        // struct made of just the Stop marker.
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
        var other = that as GetLinkedGames_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both fields must match, and a null on both sides counts as a match.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // A two-step fold: hash = (successHash * 397) ^ errHash. Example: successHash 2 and no
          // Err gives 794 ^ 0 = 794, while no Success and errHash 5 gives 0 ^ 5 = 5. unchecked
          // lets the multiply wrap instead of throwing even in a checked build.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Example: with both set, this prints GetLinkedGames_result(Success: ..., Err: ...). The
      /// comma appears only because the Success branch cleared __first.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetLinkedGames_result(");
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
    /// Argument struct of GetLinkedGamesWithAccounts; it carries a GetLinkedGamesRequest in field
    /// 1, the same layout as GetLinkedGames_args.
    /// </summary>
    public class GetLinkedGamesWithAccounts_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetLinkedGamesWithAccounts_args() {
      }

      public Dalrovik.Beast.Games.GetLinkedGamesRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Games.GetLinkedGamesRequest();
                Request.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // ReadFieldEnd follows every field, whether decoded or skipped, so the protocol closes
          // each field in step.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLinkedGamesWithAccounts_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Leaving Request null writes an args struct that Read decodes back with Request still
        // null.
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
        var other = that as GetLinkedGamesWithAccounts_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Only the request is compared; the reference check before it is a shortcut.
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
        var __sb = new System.Text.StringBuilder("GetLinkedGamesWithAccounts_args(");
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
    /// Reply struct of GetLinkedGamesWithAccounts; Success is a GetLinkedGamesWithAccountsResponse
    /// and Err is the shared ServiceError type.
    /// </summary>
    public class GetLinkedGamesWithAccounts_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetLinkedGamesWithAccounts_result() {
      }

      public Dalrovik.Beast.Games.GetLinkedGamesWithAccountsResponse Success { get; set; }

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
            // A field 0 whose type is not Struct is skipped, leaving Success null; recv_ then
            // falls through to Err or to MissingResult.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GetLinkedGamesWithAccountsResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Err is decoded independently of Success, so the order of the two fields on the wire
            // does not matter.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLinkedGamesWithAccounts_result");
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
        // The same TField is reused for the second field. Name, Type and ID are all reset before
        // WriteFieldBegin, so nothing carries over from the first field.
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
        var other = that as GetLinkedGamesWithAccounts_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The first value is multiplied by 397 and the second is only XORed in, so swapping the
          // two hashes usually changes the result. Success 2 with Err 5 gives 794 ^ 5 = 799, while
          // Success 5 with Err 2 gives 1985 ^ 2 = 1987.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      /// <summary>
      /// Prints only the set fields, in wire order: Success, then Err.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetLinkedGamesWithAccounts_result(");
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
    /// Argument struct of GetGame; field 1 holds a GetGameRequest.
    /// </summary>
    public class GetGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGame_args() {
      }

      public Dalrovik.Beast.Games.GetGameRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          // Each pass reads one header, and a Stop type ends the loop before the id is looked at.
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // Decoding the nested request is left to GetGameRequest.Read; any exception it
                // throws leaves this Read uncaught.
                Request = new Dalrovik.Beast.Games.GetGameRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGame_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Field 1 is typed Struct on the wire, which is exactly what Read checks before decoding
        // it.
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
        var other = that as GetGame_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The result equals the request's own hash, or 0 for a null request.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGame_args(");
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
    /// Reply struct of GetGame; Success is a Game and Err a ServiceError.
    /// </summary>
    public class GetGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGame_result() {
      }

      public Dalrovik.Beast.Games.Game Success { get; set; }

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
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A fresh Game is created for each field 0 read. Read never clears the properties,
                // though, so on a reused result a field absent this time leaves the old value in
                // place; recv_GetGame sidesteps this by reading into a new result every time.
                Success = new Dalrovik.Beast.Games.Game();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGame_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Write produces the layout Read expects: field 0 for Success, field 1 for Err, then Stop.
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
        var other = that as GetGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Example: a result holding only an Err whose hash is 7 hashes to 7, the same as an args
          // struct whose request hashes to 7. Equals still tells them apart, because it first
          // casts to GetGame_result.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGame_result(");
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
    /// Argument struct of GetGames, wrapping a GetGamesRequest as field 1.
    /// </summary>
    public class GetGames_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGames_args() {
      }

      public Dalrovik.Beast.Games.GetGamesRequest Request { get; set; }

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
          // Fields are matched by id and wire type only; the field name on the wire is not
          // consulted.
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Games.GetGamesRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGames_args");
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
        var other = that as GetGames_args;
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

      /// <summary>
      /// The request is added through StringBuilder.Append(object), so its text comes from the
      /// request's own ToString.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGames_args(");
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
    /// Reply struct of GetGames; Success is a GamesResponse, as in GetLinkedGames_result.
    /// </summary>
    public class GetGames_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGames_result() {
      }

      public Dalrovik.Beast.Games.GamesResponse Success { get; set; }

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
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GamesResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGames_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The client here only calls Read on result structs; Write emits the matching layout of
        // field 0, field 1 and then Stop.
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
        var other = that as GetGames_result;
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
        var __sb = new System.Text.StringBuilder("GetGames_result(");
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
    /// Argument struct of NewGame, with a NewGameRequest as field 1.
    /// </summary>
    public class NewGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public NewGame_args() {
      }

      public Dalrovik.Beast.Games.NewGameRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          // The loop has no field count and ends only at a Stop header, so the order of fields on
          // the wire is free.
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Games.NewGameRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewGame_args");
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
        var other = that as NewGame_args;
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
        var __sb = new System.Text.StringBuilder("NewGame_args(");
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
    /// Reply struct of NewGame; Success is a GameSessionResponse.
    /// </summary>
    public class NewGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public NewGame_result() {
      }

      public Dalrovik.Beast.Games.GameSessionResponse Success { get; set; }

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
            // Field 0 is decoded into a fresh GameSessionResponse only when it is typed Struct.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GameSessionResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewGame_result");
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
        var other = that as NewGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Two results are equal only when both slots match, so one holding only Success never
        // equals one holding only Err.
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
      /// With neither field set, the text is NewGame_result().
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("NewGame_result(");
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
    /// Argument struct of StartGame, with a StartGameRequest as field 1.
    /// </summary>
    public class StartGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public StartGame_args() {
      }

      public Dalrovik.Beast.Games.StartGameRequest Request { get; set; }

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
                // Read replaces Request only when field 1 is present; otherwise whatever Request
                // held before stays.
                Request = new Dalrovik.Beast.Games.StartGameRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StartGame_args");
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
        var other = that as StartGame_args;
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
        var __sb = new System.Text.StringBuilder("StartGame_args(");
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
    /// Reply struct of StartGame; its layout matches NewGame_result field for field.
    /// </summary>
    public class StartGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public StartGame_result() {
      }

      public Dalrovik.Beast.Games.GameSessionResponse Success { get; set; }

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
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GameSessionResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StartGame_result");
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
        var other = that as StartGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The hash folds Success and then Err, so equal results hash alike as long as the nested
          // types' Equals and GetHashCode agree.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("StartGame_result(");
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
    /// Argument struct of GameSessionEvent, with a GameSessionEventRequest as field 1.
    /// </summary>
    public class GameSessionEvent_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GameSessionEvent_args() {
      }

      public Dalrovik.Beast.Games.GameSessionEventRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Games.GameSessionEventRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GameSessionEvent_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null request writes an empty argument struct, and the call is still sent.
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
        var other = that as GameSessionEvent_args;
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
        var __sb = new System.Text.StringBuilder("GameSessionEvent_args(");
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
    /// Reply struct of the void GameSessionEvent call: it has only an error slot at id 1 and no
    /// success field.
    /// </summary>
    public class GameSessionEvent_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GameSessionEvent_result() {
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
            // A field 0, if one arrives, falls to the default branch and is skipped.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GameSessionEvent_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // An empty result writes only the Stop marker, which recv_GameSessionEvent treats as
        // success.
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
        var other = that as GameSessionEvent_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The hash is Err's hash, or 0 for a successful result.
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GameSessionEvent_result(");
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
    /// Argument struct of ChangeAccountAssociations, with the request as field 1.
    /// </summary>
    public class ChangeAccountAssociations_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ChangeAccountAssociations_args() {
      }

      public Dalrovik.Beast.Games.ChangeAccountAssociationsRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Games.ChangeAccountAssociationsRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeAccountAssociations_args");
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
        var other = that as ChangeAccountAssociations_args;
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
        var __sb = new System.Text.StringBuilder("ChangeAccountAssociations_args(");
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
    /// Void-call reply with only Err at id 1; a null Err after Read is the success case.
    /// </summary>
    public class ChangeAccountAssociations_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ChangeAccountAssociations_result() {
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeAccountAssociations_result");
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
        var other = that as ChangeAccountAssociations_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Two successful results, both with a null Err, compare equal.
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
        var __sb = new System.Text.StringBuilder("ChangeAccountAssociations_result(");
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
    /// Argument struct of ChangeGameDisplayName, with the request as field 1.
    /// </summary>
    public class ChangeGameDisplayName_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ChangeGameDisplayName_args() {
      }

      public Dalrovik.Beast.Games.ChangeGameDisplayNameRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Games.ChangeGameDisplayNameRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeGameDisplayName_args");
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
        var other = that as ChangeGameDisplayName_args;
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

      /// <summary>
      /// Example: with no request, the text is ChangeGameDisplayName_args().
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ChangeGameDisplayName_args(");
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
    /// Void-call reply that has only an Err slot.
    /// </summary>
    public class ChangeGameDisplayName_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ChangeGameDisplayName_result() {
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeGameDisplayName_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Err is written only when set; otherwise the struct is just its Stop marker.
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
        var other = that as ChangeGameDisplayName_result;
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
        var __sb = new System.Text.StringBuilder("ChangeGameDisplayName_result(");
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
    /// Argument struct of ApplyActions, with an ApplyActionsRequest as field 1.
    /// </summary>
    public class ApplyActions_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ApplyActions_args() {
      }

      public Dalrovik.Beast.Games.ApplyActionsRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Games.ApplyActionsRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ApplyActions_args");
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
        var other = that as ApplyActions_args;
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
        var __sb = new System.Text.StringBuilder("ApplyActions_args(");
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
    /// Reply struct of ApplyActions; Success is an ApplyActionsResponse and Err a ServiceError.
    /// </summary>
    public class ApplyActions_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ApplyActions_result() {
      }

      public Dalrovik.Beast.Games.ApplyActionsResponse Success { get; set; }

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
            // Case 0 fills Success and case 1 fills Err; a field with any other id is skipped,
            // whatever its type.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.ApplyActionsResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ApplyActions_result");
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
        var other = that as ApplyActions_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Worked example: successHash 1 and errHash 1 give (1 * 397) ^ 1 = 396.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ApplyActions_result(");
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
    /// Argument struct of AssociateAgeCheqWithGame, with its request as field 1.
    /// </summary>
    public class AssociateAgeCheqWithGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public AssociateAgeCheqWithGame_args() {
      }

      public Dalrovik.Beast.Games.AssociateAgeCheqWithGameRequest Request { get; set; }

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
                Request = new Dalrovik.Beast.Games.AssociateAgeCheqWithGameRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AssociateAgeCheqWithGame_args");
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
        var other = that as AssociateAgeCheqWithGame_args;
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
        var __sb = new System.Text.StringBuilder("AssociateAgeCheqWithGame_args(");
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
    /// Reply struct of AssociateAgeCheqWithGame; like the other void replies, it has only an error
    /// slot at id 1.
    /// </summary>
    public class AssociateAgeCheqWithGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public AssociateAgeCheqWithGame_result() {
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
                // A struct-typed field 1 becomes the ServiceError that
                // recv_AssociateAgeCheqWithGame throws.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AssociateAgeCheqWithGame_result");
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
        var other = that as AssociateAgeCheqWithGame_result;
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

      /// <summary>
      /// The text is AssociateAgeCheqWithGame_result() for a success and adds Err: ... when an
      /// error is set.
      /// </summary>
      public override string ToString() {
        var __sb = new System.Text.StringBuilder("AssociateAgeCheqWithGame_result(");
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
