/*
 * Records Beast service requests into per-game session files. The worker calls
 * WillBeginServerRequest once per batch, then WillSendRequest and DidFinishRequest for each
 * request, then DidFinishServerRequest. Each request becomes a ClientEvent queued in
 * pendingEvents, and the queue is written in order up to the first unfinished event.
 * DidFinishServerRequest scans for games logins (StartGame or NewGame) and logout session events,
 * switches TrackedGame and closes the file at each session boundary. A file is opened lazily, only
 * while a game is tracked, and is named from the game's key and the local time.
 */
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Instrumentation;
using Dalrovik.Guts.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using Thrift.Protocol;
using Thrift.Transport;
using ServiceRequest = Dalrovik.Beast.Instrumentation.ServiceRequest;

namespace Dalrovik.Beast {
	public class GameSessionRecorderListener : BeastContainer, IRequestWorkerListener {
		#region Tracking specific games

		GameRef tracked = null;
		/// <summary>
		/// Set to non-null to start tracking a game or null to stop tracking
		/// </summary>
		/// <value>The tracked game.</value>
		public GameRef TrackedGame {
			get { return tracked; }
			set {
				// Assigning null while nothing is tracked, or a game with the same Key, returns
				// early, so only real changes are logged.
				if(value == null && tracked == null) { return; }
				if(value != null && tracked != null && value.Key == tracked.Key) { return; }
				environ.Logger.StartupInfo(
					"GameSessionRecorderListener.TrackedGame - Tracking game '{0}', previously tracking '{1}'",
					value != null ? value.Key : "null", tracked != null ? tracked.Key : "null");
				tracked = value;
			}
		}

		#endregion

		IEnvironment environ;
		/// <summary>
		/// Events are kept in send order; FlushPending writes only the leading run of finished
		/// events, so one pending request holds back every later one.
		/// </summary>
		List<ClientEvent> pendingEvents = new List<ClientEvent>();

		public GameSessionRecorderListener(Beast beast) {
			this.Beast = beast;
			environ = beast.Environment;
			Worker.AddListener(this);
		}

		#region Flushing

		public void Flush() {
			FlushPending();
		}

		protected override void OnApplicationQuit() {
			FlushPending(true);
		}

		protected override void OnApplicationPause() {
			Flush();
		}

		#endregion

		#region Request monitoring

		ClientEvent NewEvent() {
			var ev = new ClientEvent();
			ev.ApiVersion = 3;
			ev.Created = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
			// Stamps the game tracked when the event is created; the request's own AssociatedGame
			// may differ from it.
			ev.AssociatedGame = TrackedGame;
			return ev;
		}

		/// <summary>
		/// Incremented once per server batch; every request sent in that batch shares this number
		/// and RequestGroupSendTime.
		/// </summary>
		int requestGroup = 0;
		Timestamp RequestGroupSendTime { get; set; }

		public void WillBeginServerRequest() {
			requestGroup += 1;
			RequestGroupSendTime = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
		}

		/// <summary>
		/// Linear search by request sequence id; returns the first queued match, or null when none
		/// matches.
		/// </summary>
		ClientEvent FindEvent(long id) {
			foreach(var que in pendingEvents) {
				if(que.ServiceRequest != null) {
					var qid = que.ServiceRequest.Sequence;
					if(qid == id && qid != null) {
						return que;
					}
				}
			}
			return null;
		}

		public void WillSendRequest(IRequest request) {
			// A request seen again with the same Id is a resend: if it is unfinished it moves to
			// the current group and send time instead of being recorded twice.
			var existing = FindEvent(request.Id);
			if(existing != null) {
				// Update request group/send time for the still pending request
				if(existing.Finished == false) {
					existing.ServiceRequest.Sent = RequestGroupSendTime;
					existing.ServiceRequest.RequestGroup = requestGroup;
				}
				return;
			}

			var rq = new ServiceRequest();
			rq.ServiceName = request.ServiceName;
			rq.MethodName = request.Tag;
			rq.Request = request.ServiceRequest;
			rq.Sequence = request.Id;
			rq.AssociatedGame = TrackedGame;
			rq.RequestGroup = requestGroup;
			rq.Sent = RequestGroupSendTime;

			// Does the request know what game id it belongs to even if we are not tracking
			if(request is IRequestContextHasGameAssociation) {
				rq.AssociatedGame = (request as IRequestContextHasGameAssociation).GameRef;
			}

			var ev = NewEvent();
			ev.ServiceRequest = rq;
			pendingEvents.Add(ev);
		}

		public void DidFinishRequest(IRequest request, ServiceError error) {
			var existing = FindEvent(request.Id);
			// A finish with no matching queued send is logged as non-critical and otherwise
			// ignored.
			if(existing == null) {
				environ.Logger.NonCriticalException(
					new Exception("GameSessionRecorderListener.DidFinishRequest - should have a client request"),
					"RequestWorker"
				);
				return;
			}

			existing.ServiceRequest.Finished = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
			existing.ServiceRequest.Response = request.ServiceResponse;
			existing.ServiceRequest.ResponseError = error;
			// Marking Finished lets FlushPending write this event and move past it in the queue.
			existing.Finished = true;
		}

		/// <summary>
		/// Splits the queue at session boundaries. On a logout at index i, events up to i are
		/// handed to FlushPending(true), the queue is replaced by the later events, tracking stops
		/// and the scan restarts at 0. On a login while a game is tracked, the events from i onward
		/// are held back, the earlier ones are flushed and the file closed, so the login event
		/// opens the new game's file. Example: queue [A, Logout, B] gives A and Logout to the old
		/// file, then continues with [B].
		/// </summary>
		public void DidFinishServerRequest() {
			try {
				int i = 0;
				while(i < pendingEvents.Count) {
					var cev = pendingEvents[i];
					if(cev.ServiceRequest == null) { i += 1; continue; }
					var rq = cev.ServiceRequest;
					var logoutRequest = GetLogoutFromRequest(rq);
					if(logoutRequest != null) {
						var queuedSubsequentEvents = new List<ClientEvent>();
						for(int u = i + 1; u < pendingEvents.Count; ++u) {
							queuedSubsequentEvents.Add(pendingEvents[u]);
						}
						if(i + 1 < pendingEvents.Count) {
							pendingEvents.RemoveRange(i + 1, pendingEvents.Count - i - 1);
						}

						FlushPending(true);
						pendingEvents = queuedSubsequentEvents;
						TrackedGame = null;
						i = 0;
					}
					else {
						var start = GetLoginGameRefFromResponse(rq);
						if(start == null) { i += 1; continue; }

						if(TrackedGame != null) {
							// Flush all and start a new session
							// We need to start a new session because user might be going into another level (game)
							// without first exiting the game.
							var queuedSubsequentEvents = new List<ClientEvent>();
							for(int u = i; u < pendingEvents.Count; ++u) {
								queuedSubsequentEvents.Add(pendingEvents[u]);
							}
							pendingEvents.RemoveRange(i, pendingEvents.Count - i);
							FlushPending(true);
							pendingEvents = queuedSubsequentEvents;
						}
						TrackedGame = start;
						i += 1;
					}
				}
			}
			catch(Exception e) {
				environ.Logger.Error("GameSessionRecorderListener.DidFinishServerRequest - exception when parsing Start/New game request: {0}", e.ToString());
				// Cannot safetly continue parsing - ditch what we have
				pendingEvents.Clear();
			}

			// This flush leaves the stream open, so the session continues into the next batch.
			FlushPending();
		}

		public void EncounteredCriticalError(Exception e) {
			var ev = new SessionRecorderRuntimeError();
			ev.Message = e.ToString();
			ev.Timestamp = ThriftConversions.ConvertDateTime(DateTime.UtcNow);

			// The error event is marked Finished at once, so it is written in queue order.
			var cev = NewEvent();
			cev.RuntimeError = ev;
			cev.Finished = true;
			pendingEvents.Add(cev);

			FlushPending();
		}

		#endregion

		#region Log file management

		FileStream sessionStream;
		TTransport sessionTransport;
		TProtocol sessionProtocol;

		/// <summary>
		/// Opens a file only when none is open and a game is tracked; without a tracked game,
		/// events stay queued in memory. If opening fails, the stream stays null, TryDeleteFile is
		/// called on the name, and the next flush tries again.
		/// </summary>
		void EnsureStream() {
			if(sessionStream != null) { return; }
			if(TrackedGame == null) { return; }
			
			var dateTime = DateTime.Now.ToString("MM-dd-yyyy_HH-mm-ss");
			var fileName = string.Format("{0}__{1}.session", TrackedGame.Key, dateTime);
			try {
				sessionStream = Beast.Storage.GetLogWriter(fileName);
			}
			catch(Exception e) {
				environ.Logger.NonCriticalException(e, "GameSessionRecorderListener.OpenStream");
				Beast.Storage.TryDeleteFile(fileName);
				return;
			}
			environ.Logger.Debug("GameSessionRecorderListener.EnsureStream - opened resource '{0}'", fileName);
			sessionTransport = new TStreamTransport(null, sessionStream);
			sessionProtocol = new TBinaryProtocol(sessionTransport);
			// Every session file starts with this fixed 64-bit value, written before any event.
			sessionProtocol.WriteI64(2373661921249390832L);
		}

		/// <summary>
		/// Writes events from the head while each is Finished and stops at the first unfinished
		/// one, which keeps the file order the same as the send order. If a write throws, the error
		/// is logged and the rest stay queued; the event being written was already removed. With
		/// closeStream, the file is closed and all three fields are cleared, so the next
		/// EnsureStream opens a new file.
		/// </summary>
		void FlushPending(bool closeStream = false) {
			EnsureStream();
			if(sessionStream == null) { return; }
			try {
				while (pendingEvents.Count > 0) {
					var next = pendingEvents[0];
					if(next.Finished == false) { break; }
					pendingEvents.RemoveAt(0);
					next.Write(sessionProtocol);
				}
			}
			catch(Exception e) {
				environ.Logger.Error("GameSessionRecorderListener.FlushPending - exception when writing event: {0}", e.ToString());
			}
			sessionTransport.Flush();
			if(closeStream) {
				sessionStream.Close();
				sessionStream = null;
				sessionTransport = null;
				sessionProtocol = null;
			}
		}

		#endregion

		#region Request parsing
		/// <summary>
		/// Returns the request only for a successful games.GameSessionEvent call whose decoded
		/// payload is a LoggedOut event; it returns null in every other case, including decode
		/// errors, which are logged.
		/// </summary>
		public GameSessionEventRequest GetLogoutFromRequest(Dalrovik.Beast.Instrumentation.ServiceRequest request) {
			if(request.ServiceName != "games") { return null; }
			if(request.MethodName != "GameSessionEvent") { return null; }
			if(request.ResponseError != null) { return null; }
			try {
				// We ignore request.Response because the game might have not connected in the first place
				// and request.Response might be empty - therefore we decode from request byte stream
				var memoryStream = new Thrift.Transport.TMemoryBuffer(request.Request.Payload);

				var protocol = GetProtocol(memoryStream, request.Request.PayloadFormat);
				// The message header is read first so that args.Read starts at the argument
				// fields.
				protocol.ReadMessageBegin();

				// Has to be a session end event
				var args = new GameService.GameSessionEvent_args();
				args.Read(protocol);

				if(args.Request.SessionEvent != GameSessionEvent.LoggedOut) { return null; }

				return args.Request;
			} catch(Exception e) {
				environ.Logger.Error("GameSessionRecorderListener.GetLogoutEventFromRequest - exception when parsing: {0}", e.ToString());
			}
			return null;
		}

		/// <summary>
		/// Decodes the response of a successful StartGame or NewGame call with the generated
		/// client's End_ methods and returns the game's ref. It returns null for other calls, for
		/// missing responses and for decode failures.
		/// </summary>
		public GameRef GetLoginGameRefFromResponse(ServiceRequest request) {
			if(request.ResponseError != null) { return null; }
			if(request.ServiceName != "games") { return null; }
			if(request.MethodName != "StartGame" && request.MethodName != "NewGame") { return null; }
			if(request.Response == null) { return null; }

			var memoryStream = new AsyncMemoryBufferTransport(request.Response.Payload);

			var protocol = GetProtocol(memoryStream, request.Response.PayloadFormat.Value);
			
			GameSessionResponse gameSession = null;
			try {
				if(request.MethodName == "StartGame") {
					var client = new GameService.Client(protocol);
					gameSession = client.End_StartGame(null);
				} else if(request.MethodName == "NewGame") {
					var client = new GameService.Client(protocol);
					gameSession = client.End_NewGame(null);
				}
				return gameSession.Game.Ref;
			} catch(Exception e) {
				environ.Logger.Error("GameSessionRecorderListener.GetLoginGameRefFromResponse - exception when parsing: {0}", e.ToString());
			}
			return null;
		}

		TProtocol GetProtocol(TTransport transport, PayloadFormat payloadFormat) {
			switch (payloadFormat) {
				case PayloadFormat.BINARY_UNTRUSTED:
					// Skip over the 8 byte prefix
					var prefix = new byte[8];
					transport.Read(prefix, 0, 8);
					return new TBinaryProtocol(transport);
				case PayloadFormat.BINARY:
					return new TBinaryProtocol(transport);
				case PayloadFormat.JSON:
					return new TJSONProtocol(transport);
                // An unknown format gives null; in GetLogoutFromRequest that surfaces as a caught
                // exception and a null result.
                default:
                    return null;
			}
		}

		#endregion
	}

	
}
