/*
 * Defines six remote calls over Thrift protocols: two send a byte array and get back a list of
 * records, two send a session id string (one of them returning a bool), and two take no arguments
 * and return nothing. On the calling side, Client writes a Call message built from an _args struct
 * to its output protocol and flushes it. It then reads the reply from its input protocol into a
 * _result struct and turns that into a return value or a thrown exception. On the serving side,
 * Processor reads a Call message and picks a handler by method name. The handler decodes the _args
 * struct, calls an Iface implementation and writes back a Reply carrying a _result struct under
 * the caller's sequence id. Both sides must agree on field ids and wire types, because each struct
 * matches fields by numeric id and skips anything it does not expect.
 */
namespace Dalrovik.Beast.Instrumentation {


  /// <summary>
  /// Outer container only; every call-specific type below is nested in it, so callers refer to them
  /// as InstrumentationServiceInternal.Client, InstrumentationServiceInternal.Processor and so on.
  /// </summary>
  public class InstrumentationServiceInternal {
  /// <summary>
  /// Calling side of the service: each operation comes in three forms. Begin_X writes and starts
  /// flushing the request, End_X waits for the flush and reads the reply, and X runs both back to
  /// back so that it blocks until the reply is decoded.
  /// </summary>
  public class Client : System.IDisposable, Iface {
    /// <summary>
    /// Protocol that replies are read from; the recv_ methods consume exactly one message from it
    /// per call.
    /// </summary>
    protected Thrift.Protocol.TProtocol iprot_;
    /// <summary>
    /// Protocol that requests are written to; its Transport does the actual flushing to the server.
    /// </summary>
    protected Thrift.Protocol.TProtocol oprot_;
    /// <summary>
    /// Sequence id stamped into every outgoing Call header; the recv_ methods never compare the
    /// reply's id with it, so replies are matched to calls purely by arrival order.
    /// </summary>
    protected int seqid_;

    /// <summary>
    /// Uses one protocol for both directions, the usual setup when a single transport carries
    /// requests and replies.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
    {
    }

    /// <summary>
    /// Separate protocols allow reading and writing over different transports; both are kept for
    /// the client's lifetime and disposed with it.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      iprot_ = iprot;
      oprot_ = oprot;
    }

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
    /// Guards Dispose so that the protocols are released at most once per client.
    /// </summary>
    private bool _IsDisposed;

    /// <summary>
    /// Public entry point that disposes both protocols; a second call does nothing because the flag
    /// is already set.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }

    /// <summary>
    /// Disposing is true when called through Dispose(); with false only the flag is set and the
    /// protocols are left alone.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!_IsDisposed)
      {
        if (disposing)
        {
          // Each protocol is cast to IDisposable and disposed in turn; a null protocol is skipped.
          if (iprot_ != null)
          {
            ((System.IDisposable)iprot_).Dispose();
          }
          if (oprot_ != null)
          {
            ((System.IDisposable)oprot_).Dispose();
          }
        }
      }
      // Set on every path, so any later Dispose call returns without touching the protocols again.
      _IsDisposed = true;
    }
    #endregion



      /// <summary>
      /// Only sends: the request is fully written and its flush started, but nothing is read until
      /// End_LoadClientEventsFromBlob is called with the returned handle.
      /// </summary>
      public System.IAsyncResult Begin_LoadClientEventsFromBlob(System.AsyncCallback callback, object state, byte[] blob)
      {
        return send_LoadClientEventsFromBlob(callback, state, blob);
      }

      /// <summary>
      /// Finishing the flush before reading matters because the server cannot reply to bytes it has
      /// not received. The reply read is simply the next message on iprot_, so End calls must come
      /// in the same order as their Begin calls.
      /// </summary>
      public System.Collections.Generic.List<ClientEvent> End_LoadClientEventsFromBlob(System.IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_LoadClientEventsFromBlob();
      }

      /// <summary>
      /// Blocking form: with no callback or state, Begin starts the flush and End waits for it and
      /// then reads the reply, so this returns the decoded list or throws.
      /// </summary>
      public System.Collections.Generic.List<ClientEvent> LoadClientEventsFromBlob(byte[] blob)
      {
        System.IAsyncResult asyncResult = Begin_LoadClientEventsFromBlob(null, null, blob);
        return End_LoadClientEventsFromBlob(asyncResult);
      }

      /// <summary>
      /// Writes header, arguments and end marker in that order before flushing; a null blob is
      /// allowed and simply leaves field 1 out of the message.
      /// </summary>
      public System.IAsyncResult send_LoadClientEventsFromBlob(System.AsyncCallback callback, object state, byte[] blob)
      {
        // The method name in the header is what the server's Processor uses to pick a handler, so
        // it must match the key registered there.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("LoadClientEventsFromBlob", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new LoadClientEventsFromBlob_args();
        args.Blob = blob;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The callback and state are handed to the transport's flush, so an asynchronous caller is
        // notified when the request has been sent, not when a reply arrives.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Decodes one reply in a fixed order of checks: a protocol-level exception, then a non-null
      /// Success, then a service error, and only when none of these is present a MissingResult
      /// exception.
      /// </summary>
      public System.Collections.Generic.List<ClientEvent> recv_LoadClientEventsFromBlob()
      {
        {
          // Reads whatever message comes next; neither its name nor its sequence id is checked
          // against the call that was sent.
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          // An Exception-type message means the server failed at the protocol level, for example
          // on an unknown method name, rather than returning a normal reply.
          if (msg.Type == Thrift.Protocol.TMessageType.Exception)
          {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            // The message end is consumed before throwing so that the input stream is positioned
            // at the next message if the caller keeps using the client.
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new LoadClientEventsFromBlob_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // An empty list still counts as success here: the result reader creates a list even for
          // a zero-length list field, so only a missing field falls through.
          if (result.Success != null)
          {
            return result.Success;
          }
          // A ServiceError sent by the server is rethrown on the client as the same exception
          // type, carrying whatever fields it decoded.
          if (result.Err != null) {
            throw result.Err;
          }
          // Reached when the reply carried neither field. This happens, for example, if the server
          // implementation returned null without throwing, because its result struct then writes
          // only a stop marker.
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "LoadClientEventsFromBlob failed: unknown result");
        }
      }

      /// <summary>
      /// Same send/receive split as the client-event call; it differs only in the method name on
      /// the wire and the record type of the list returned.
      /// </summary>
      public System.IAsyncResult Begin_LoadSessionsFromBlob(System.AsyncCallback callback, object state, byte[] blob)
      {
        return send_LoadSessionsFromBlob(callback, state, blob);
      }

      public System.Collections.Generic.List<Session> End_LoadSessionsFromBlob(System.IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_LoadSessionsFromBlob();
      }

      /// <summary>
      /// Blocking form built from Begin and End exactly like LoadClientEventsFromBlob.
      /// </summary>
      public System.Collections.Generic.List<Session> LoadSessionsFromBlob(byte[] blob)
      {
        System.IAsyncResult asyncResult = Begin_LoadSessionsFromBlob(null, null, blob);
        return End_LoadSessionsFromBlob(asyncResult);
      }

      public System.IAsyncResult send_LoadSessionsFromBlob(System.AsyncCallback callback, object state, byte[] blob)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("LoadSessionsFromBlob", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new LoadSessionsFromBlob_args();
        args.Blob = blob;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decoding order as recv_LoadClientEventsFromBlob, with Session records in place of
      /// ClientEvent records.
      /// </summary>
      public System.Collections.Generic.List<Session> recv_LoadSessionsFromBlob()
      {
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception)
          {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new LoadSessionsFromBlob_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.Success != null)
          {
            return result.Success;
          }
          if (result.Err != null) {
            throw result.Err;
          }
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "LoadSessionsFromBlob failed: unknown result");
        }
      }

      /// <summary>
      /// Takes no arguments; the request still carries an empty argument struct, which is just a
      /// stop marker.
      /// </summary>
      public System.IAsyncResult Begin_RecordActiveUsers(System.AsyncCallback callback, object state)
      {
        return send_RecordActiveUsers(callback, state);
      }

      public void End_RecordActiveUsers(System.IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_RecordActiveUsers();
      }

      /// <summary>
      /// Blocks until the server replies, even though nothing is returned, so a server-side
      /// ServiceError still reaches the caller as an exception.
      /// </summary>
      public void RecordActiveUsers()
      {
        System.IAsyncResult asyncResult = Begin_RecordActiveUsers(null, null);
        End_RecordActiveUsers(asyncResult);
      }

      public System.IAsyncResult send_RecordActiveUsers(System.AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("RecordActiveUsers", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new RecordActiveUsers_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Void reply: there is no Success field to check, so an empty result struct means the call
      /// succeeded.
      /// </summary>
      public void recv_RecordActiveUsers()
      {
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception)
          {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new RecordActiveUsers_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // The only failure the server reports inside a normal reply; other server exceptions are
          // not written as replies by the handlers below.
          if (result.Err != null) {
            throw result.Err;
          }
          return;
        }
      }

      public System.IAsyncResult Begin_AddUser(System.AsyncCallback callback, object state, string sessionId)
      {
        return send_AddUser(callback, state, sessionId);
      }

      public void End_AddUser(System.IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_AddUser();
      }

      /// <summary>
      /// Blocking form; a null sessionId is not rejected here but is left out of the request, and
      /// the server then sees its own SessionId as null.
      /// </summary>
      public void AddUser(string sessionId)
      {
        System.IAsyncResult asyncResult = Begin_AddUser(null, null, sessionId);
        End_AddUser(asyncResult);
      }

      public System.IAsyncResult send_AddUser(System.AsyncCallback callback, object state, string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("AddUser", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new AddUser_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_AddUser()
      {
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception)
          {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new AddUser_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.Err != null) {
            throw result.Err;
          }
          return;
        }
      }

      public System.IAsyncResult Begin_Allow(System.AsyncCallback callback, object state, string sessionId)
      {
        return send_Allow(callback, state, sessionId);
      }

      public bool End_Allow(System.IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_Allow();
      }

      /// <summary>
      /// Blocking form returning the server's bool; false is an ordinary answer, distinct from the
      /// exceptions thrown for errors.
      /// </summary>
      public bool Allow(string sessionId)
      {
        System.IAsyncResult asyncResult = Begin_Allow(null, null, sessionId);
        return End_Allow(asyncResult);
      }

      public System.IAsyncResult send_Allow(System.AsyncCallback callback, object state, string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("Allow", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new Allow_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decoding order as the other recv_ methods, but the Success check tests HasValue
      /// rather than null because the value is a nullable bool.
      /// </summary>
      public bool recv_Allow()
      {
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception)
          {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new Allow_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          // A reply carrying false has HasValue true and is returned as false; only a reply with
          // no Success field moves on to the error checks.
          if (result.Success.HasValue)
          {
            return result.Success.Value;
          }
          if (result.Err != null) {
            throw result.Err;
          }
          // Reached only when the reply had neither a bool nor an error, so a caller can tell a
          // missing answer apart from a false one.
          throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "Allow failed: unknown result");
        }
      }

      public System.IAsyncResult Begin_HealthCheck(System.AsyncCallback callback, object state)
      {
        return send_HealthCheck(callback, state);
      }

      public void End_HealthCheck(System.IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_HealthCheck();
      }

      /// <summary>
      /// Blocking round trip with no arguments and no return value; it returns normally when the
      /// reply holds no error and throws otherwise.
      /// </summary>
      public void HealthCheck()
      {
        System.IAsyncResult asyncResult = Begin_HealthCheck(null, null);
        End_HealthCheck(asyncResult);
      }

      public System.IAsyncResult send_HealthCheck(System.AsyncCallback callback, object state)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("HealthCheck", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new HealthCheck_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_HealthCheck()
      {
        {
          Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
          if (msg.Type == Thrift.Protocol.TMessageType.Exception)
          {
            Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
            iprot_.ReadMessageEnd();
            throw x;
          }
          var result = new HealthCheck_result();
          result.Read(iprot_);
          iprot_.ReadMessageEnd();
          if (result.Err != null) {
            throw result.Err;
          }
          return;
        }
      }

    }
    /// <summary>
    /// Serving side: it reads one request at a time from a protocol pair and answers it using an
    /// Iface implementation. Only the blocking methods of that implementation are called; its Begin
    /// and End members go unused here.
    /// </summary>
    public class Processor : Thrift.TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        // The keys must match the method names the Client writes into its Call headers; a name
        // missing from this map gets an UnknownMethod exception reply.
        processMap_["LoadClientEventsFromBlob"] = LoadClientEventsFromBlob_Process;
        processMap_["LoadSessionsFromBlob"] = LoadSessionsFromBlob_Process;
        processMap_["RecordActiveUsers"] = RecordActiveUsers_Process;
        processMap_["AddUser"] = AddUser_Process;
        processMap_["Allow"] = Allow_Process;
        processMap_["HealthCheck"] = HealthCheck_Process;
      }

      /// <summary>
      /// Handler shape: the caller's sequence id, so the reply can echo it, plus the protocol to
      /// finish reading the arguments from and the protocol to write the reply to.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      /// <summary>
      /// The implementation every handler delegates to; it is set once in the constructor.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// Instance field initialised before the constructor body runs, so the registrations above
      /// write into an existing dictionary.
      /// </summary>
      protected System.Collections.Generic.Dictionary<string, ProcessFunction> processMap_ = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Handles exactly one message per call. It returns true when the connection can be used for
      /// another message, and false when an IOException ended the exchange. Exceptions of other
      /// types propagate to the caller.
      /// </summary>
      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try
        {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null when the name is not registered, which the next check
          // relies on.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread arguments are skipped as a whole struct so the input stays aligned on
            // message boundaries even though nothing decodes them.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The error reply reuses the incoming name and sequence id, so a client's recv_ method
            // reads it as an Exception message and throws it.
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // An unknown method is reported to the caller but does not end the connection.
            return true;
          }
          // The handler reads the rest of the message, calls the implementation and writes and
          // flushes the reply itself.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (System.IO.IOException)
        {
          // Treated as the peer having gone away: the connection is reported as finished rather
          // than the exception being rethrown.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Order matters: arguments and the message end are read before the implementation runs, and
      /// the reply is written only afterwards, so the input is already at the next message whatever
      /// the outcome.
      /// </summary>
      public void LoadClientEventsFromBlob_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new LoadClientEventsFromBlob_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new LoadClientEventsFromBlob_result();
        // Only ServiceError is turned into a reply; any other exception from the implementation
        // escapes before a reply is written, and the client waiting on this call gets no answer.
        try {
          result.Success = iface_.LoadClientEventsFromBlob(args.Blob);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        // The sequence id from the request is echoed so that the reply header corresponds to the
        // call it answers.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("LoadClientEventsFromBlob", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushing per reply sends the answer before the processor returns to read the next
        // request.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same read, call, reply sequence as LoadClientEventsFromBlob_Process, passing the decoded
      /// blob and returning a list of Session records.
      /// </summary>
      public void LoadSessionsFromBlob_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new LoadSessionsFromBlob_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new LoadSessionsFromBlob_result();
        try {
          result.Success = iface_.LoadSessionsFromBlob(args.Blob);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("LoadSessionsFromBlob", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Arguments are still read even though there are none, because the empty struct's stop
      /// marker must be consumed before the reply is written.
      /// </summary>
      public void RecordActiveUsers_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new RecordActiveUsers_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new RecordActiveUsers_result();
        try {
          // On success the result stays empty and is written as just a stop marker, which the
          // client's recv_ reads as a normal return.
          iface_.RecordActiveUsers();
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("RecordActiveUsers", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// A null SessionId reaches the implementation unchanged when the client left the field out.
      /// </summary>
      public void AddUser_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new AddUser_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new AddUser_result();
        try {
          iface_.AddUser(args.SessionId);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("AddUser", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The bool returned is stored as a nullable value, so even false is sent as a present
      /// Success field.
      /// </summary>
      public void Allow_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new Allow_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new Allow_result();
        try {
          result.Success = iface_.Allow(args.SessionId);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("Allow", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same pattern as RecordActiveUsers_Process: an empty reply means the check passed, and a
      /// ServiceError is sent back as the Err field.
      /// </summary>
      public void HealthCheck_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new HealthCheck_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new HealthCheck_result();
        try {
          iface_.HealthCheck();
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("HealthCheck", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    /// <summary>
    /// Argument struct for the client-event call: it holds one optional byte array at field id 1,
    /// sent with the String wire type as Thrift does for binary data.
    /// </summary>
    public class LoadClientEventsFromBlob_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      /// <summary>
      /// Stays null unless a field 1 of String type was read or the caller set it.
      /// </summary>
      public byte[] Blob { get; set; }

      /// <summary>
      /// Reads fields until the stop marker; fields with an unknown id or an unexpected type are
      /// skipped, so a sender with extra fields can still be understood.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        // The loop ends only on the Stop marker; a truncated stream surfaces as whatever exception
        // the protocol throws while reading.
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) { 
            break;
          }
          switch (field.ID)
          {
            case 1:
              // The id alone is not enough: a field 1 with a different wire type is skipped
              // instead of being misread as bytes.
              if (field.Type == Thrift.Protocol.TType.String) {
                Blob = iprot.ReadBinary();
              } else { 
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default: 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Every field, whether read or skipped, is closed before the next header is read.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes the struct with field 1 only when Blob is non-null. An empty array is still written
      /// as a zero-length field, and it decodes back as an empty array rather than null.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoadClientEventsFromBlob_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Blob != null) {
          field.Name = "blob";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Blob);
          oprot.WriteFieldEnd();
        }
        // The stop marker is always written, even with no fields, because the reader's loop
        // depends on it to end.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Value equality: a null or differently typed argument is unequal, and the same instance is
      /// equal without comparing contents.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as LoadClientEventsFromBlob_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Compares the arrays through Thrift's collection helper, by content rather than by
        // reference.
        return Thrift.Collections.TCollections.Equals(Blob, other.Blob);
      }

      /// <summary>
      /// With a single field the result equals that field's hash, since 0 * 397 XOR h gives h; a
      /// null Blob hashes to 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((Blob == null) ? 0 : Thrift.Collections.TCollections.GetHashCode(Blob));
        }
        return hashcode;
      }

      /// <summary>
      /// The first flag adds comma separators only between fields that are present; an unset Blob
      /// yields just the name and empty parentheses.
      /// </summary>
      public override string ToString() {
        var tmp1 = new System.Text.StringBuilder("LoadClientEventsFromBlob_args(");
        bool first1 = true;
        if (Blob != null) {
          if(!first1) { tmp1.Append(", "); }
          first1 = false;
          tmp1.Append("Blob: ");
          // StringBuilder.Append(object) uses the array's ToString, which gives its type name
          // rather than its bytes.
          tmp1.Append(Blob);
        }
        tmp1.Append(")");
        return tmp1.ToString();
      }

    }


    /// <summary>
    /// Result struct for the client-event call: field 0 carries the returned list and field 1 the
    /// service error, and at most one of them is written.
    /// </summary>
    public class LoadClientEventsFromBlob_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      /// <summary>
      /// Null when the call failed or the field was absent; an empty list is a valid success value.
      /// </summary>
      public System.Collections.Generic.List<ClientEvent> Success { get; set; }
      /// <summary>
      /// Set by the server handler when the implementation throws ServiceError, and rethrown by the
      /// client when the reply contains it.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      /// <summary>
      /// Same field loop as the argument structs, with field 0 expected as a List and field 1 as a
      /// Struct; anything else is skipped.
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
              // A field 0 that arrives with a wire type other than List is skipped, which leaves
              // Success null and leads the client to MissingResult unless Err is set.
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // The list is created before its length is known, so a zero-length list still
                  // produces a non-null, empty Success.
                  Success = new System.Collections.Generic.List<ClientEvent>();
                  Thrift.Protocol.TList _list22 = iprot.ReadListBegin();
                  // Reads exactly the element count announced in the list header; each element
                  // decodes itself from the same protocol in sequence.
                  for(int _i23 = 0; _i23 < _list22.Count; ++_i23)
                  {
                    ClientEvent _elem24 = new ClientEvent();
                    _elem24.Read(iprot);
                    Success.Add(_elem24);
                  }
                  iprot.ReadListEnd();
                }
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
      /// Writes Success in preference to Err: if both were set only the list would be sent. With
      /// neither set only the stop marker goes out.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoadClientEventsFromBlob_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // The list header records Struct as the element type and the current count, and then each
        // ClientEvent writes itself in list order.
        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Success.Count));
          foreach (ClientEvent _iter25 in Success)
          {
            _iter25.Write(oprot);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        } else if (Err != null) {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }

        // Always terminates the struct so that the reader's field loop stops.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Equal when both the lists, compared through Thrift's collection helper, and the errors,
      /// compared with Object.Equals, match; two nulls count as equal.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as LoadClientEventsFromBlob_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return Thrift.Collections.TCollections.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Combines both fields in order: with field hashes a then b, the result is (a * 397) XOR b.
      /// For example a = 1 and b = 2 give 397 XOR 2 = 399, and a null field contributes 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          // unchecked lets the multiplication wrap around instead of throwing when the running
          // hash overflows int.
          hashcode = (hashcode * 397) ^ ((Success == null) ? 0 : Thrift.Collections.TCollections.GetHashCode(Success));
          hashcode = (hashcode * 397) ^ ((Err == null) ? 0 : Err.GetHashCode());
        }
        return hashcode;
      }

      /// <summary>
      /// Lists each non-null field; the list is appended as an object, so its type name is printed
      /// rather than its elements.
      /// </summary>
      public override string ToString() {
        var tmp26 = new System.Text.StringBuilder("LoadClientEventsFromBlob_result(");
        bool first26 = true;
        if (Success != null)        {
          if(!first26) { tmp26.Append(", "); }
          first26 = false;
          tmp26.Append("Success: ");
          tmp26.Append(Success);
        }
        if (Err != null) {
          if(!first26) { tmp26.Append(", "); }
          first26 = false;
          tmp26.Append("Err: ");
          tmp26.Append(Err == null ? "<null>" : Err.ToString());
        }
        tmp26.Append(")");
        return tmp26.ToString();
      }

    }


    /// <summary>
    /// Argument struct for the session call, identical in shape to LoadClientEventsFromBlob_args:
    /// one optional byte array at field id 1.
    /// </summary>
    public class LoadSessionsFromBlob_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      public byte[] Blob { get; set; }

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
                Blob = iprot.ReadBinary();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoadSessionsFromBlob_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Blob != null) {
          field.Name = "blob";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBinary(Blob);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as LoadSessionsFromBlob_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return Thrift.Collections.TCollections.Equals(Blob, other.Blob);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((Blob == null) ? 0 : Thrift.Collections.TCollections.GetHashCode(Blob));
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp27 = new System.Text.StringBuilder("LoadSessionsFromBlob_args(");
        bool first27 = true;
        if (Blob != null) {
          if(!first27) { tmp27.Append(", "); }
          first27 = false;
          tmp27.Append("Blob: ");
          tmp27.Append(Blob);
        }
        tmp27.Append(")");
        return tmp27.ToString();
      }

    }


    /// <summary>
    /// Result struct for the session call: Session records at field 0 or a service error at field
    /// 1, with the same preference for Success when writing.
    /// </summary>
    public class LoadSessionsFromBlob_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      public System.Collections.Generic.List<Session> Success { get; set; }
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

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
              if (field.Type == Thrift.Protocol.TType.List) {
                {
                  // As in the client-event result, a zero-length list decodes to an empty but
                  // non-null list, which the client returns as a success.
                  Success = new System.Collections.Generic.List<Session>();
                  Thrift.Protocol.TList _list28 = iprot.ReadListBegin();
                  for(int _i29 = 0; _i29 < _list28.Count; ++_i29)
                  {
                    Session _elem30 = new Session();
                    _elem30.Read(iprot);
                    Success.Add(_elem30);
                  }
                  iprot.ReadListEnd();
                }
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoadSessionsFromBlob_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Success.Count));
          foreach (Session _iter31 in Success)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        } else if (Err != null) {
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
        var other = that as LoadSessionsFromBlob_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return Thrift.Collections.TCollections.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((Success == null) ? 0 : Thrift.Collections.TCollections.GetHashCode(Success));
          hashcode = (hashcode * 397) ^ ((Err == null) ? 0 : Err.GetHashCode());
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp32 = new System.Text.StringBuilder("LoadSessionsFromBlob_result(");
        bool first32 = true;
        if (Success != null)        {
          if(!first32) { tmp32.Append(", "); }
          first32 = false;
          tmp32.Append("Success: ");
          tmp32.Append(Success);
        }
        if (Err != null) {
          if(!first32) { tmp32.Append(", "); }
          first32 = false;
          tmp32.Append("Err: ");
          tmp32.Append(Err == null ? "<null>" : Err.ToString());
        }
        tmp32.Append(")");
        return tmp32.ToString();
      }

    }


    /// <summary>
    /// Argument struct with no fields: it exists so that the call message has the same struct
    /// framing as calls with arguments.
    /// </summary>
    public class RecordActiveUsers_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      /// <summary>
      /// Every field present is skipped, since none is defined, so a sender that adds fields does
      /// not break this reader.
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
      /// Writes only the struct framing and a stop marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RecordActiveUsers_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Any two instances are equal because there are no fields to compare, and any instance
      /// hashes to 0.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as RecordActiveUsers_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp33 = new System.Text.StringBuilder("RecordActiveUsers_args(");
        tmp33.Append(")");
        return tmp33.ToString();
      }

    }


    /// <summary>
    /// Result struct for a void call: only the optional service error at field 1 is carried, and
    /// its absence means success.
    /// </summary>
    public class RecordActiveUsers_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      /// <summary>
      /// Null on success; the client throws it when set.
      /// </summary>
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RecordActiveUsers_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // With no error the struct is just a stop marker, which the client reads as a normal
        // return.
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
        var other = that as RecordActiveUsers_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((Err == null) ? 0 : Err.GetHashCode());
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp34 = new System.Text.StringBuilder("RecordActiveUsers_result(");
        bool first34 = true;
        if (Err != null) {
          if(!first34) { tmp34.Append(", "); }
          first34 = false;
          tmp34.Append("Err: ");
          tmp34.Append(Err== null ? "<null>" : Err.ToString());
        }
        tmp34.Append(")");
        return tmp34.ToString();
      }

    }


    /// <summary>
    /// Argument struct carrying one optional string at field id 1, read with ReadString rather than
    /// ReadBinary.
    /// </summary>
    public class AddUser_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      /// <summary>
      /// Null when the field was absent or sent with a non-String wire type.
      /// </summary>
      public string SessionId { get; set; }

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
                SessionId = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddUser_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null SessionId is left out entirely, while an empty string is written and read back as
        // an empty string.
        if (SessionId != null) {
          field.Name = "sessionId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SessionId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as AddUser_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Compares with Object.Equals, so two null ids are equal and non-null ids are compared by
        // string value.
        return System.Object.Equals(SessionId, other.SessionId);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((SessionId == null) ? 0 : SessionId.GetHashCode());
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp35 = new System.Text.StringBuilder("AddUser_args(");
        bool first35 = true;
        if (SessionId != null) {
          if(!first35) { tmp35.Append(", "); }
          first35 = false;
          tmp35.Append("SessionId: ");
          tmp35.Append(SessionId);
        }
        tmp35.Append(")");
        return tmp35.ToString();
      }

    }


    /// <summary>
    /// Void result struct like RecordActiveUsers_result: an empty struct means success and field 1
    /// carries a service error.
    /// </summary>
    public class AddUser_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddUser_result");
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
        var other = that as AddUser_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((Err == null) ? 0 : Err.GetHashCode());
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp36 = new System.Text.StringBuilder("AddUser_result(");
        bool first36 = true;
        if (Err != null) {
          if(!first36) { tmp36.Append(", "); }
          first36 = false;
          tmp36.Append("Err: ");
          tmp36.Append(Err== null ? "<null>" : Err.ToString());
        }
        tmp36.Append(")");
        return tmp36.ToString();
      }

    }


    /// <summary>
    /// Argument struct for the bool call, with the same layout as AddUser_args: an optional session
    /// id string at field 1.
    /// </summary>
    public class Allow_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      public string SessionId { get; set; }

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
                SessionId = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Allow_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (SessionId != null) {
          field.Name = "sessionId";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(SessionId);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as Allow_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(SessionId, other.SessionId);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((SessionId == null) ? 0 : SessionId.GetHashCode());
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp37 = new System.Text.StringBuilder("Allow_args(");
        bool first37 = true;
        if (SessionId != null) {
          if(!first37) { tmp37.Append(", "); }
          first37 = false;
          tmp37.Append("SessionId: ");
          tmp37.Append(SessionId);
        }
        tmp37.Append(")");
        return tmp37.ToString();
      }

    }


    /// <summary>
    /// Result struct for the bool call: field 0 carries the answer with the Bool wire type and
    /// field 1 a service error.
    /// </summary>
    public class Allow_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      /// <summary>
      /// Nullable so that "no answer" can be told apart from false; only a present field 0 sets a
      /// value.
      /// </summary>
      public bool? Success { get; set; }
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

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
              if (field.Type == Thrift.Protocol.TType.Bool) {
                // A Bool field sets HasValue even when it is false, which is what lets recv_Allow
                // return false instead of throwing.
                Success = iprot.ReadBool();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Allow_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // HasValue rather than a truth test decides whether the field is written, so false is sent
        // and preferred over Err when both are set.
        if (Success.HasValue) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(Success.Value);
          oprot.WriteFieldEnd();
        } else if (Err != null) {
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
        var other = that as Allow_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Nullable bools compare equal when both are empty or both hold the same value.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          // An empty Success hashes to 0, and a present one uses bool's own hash before the
          // error's hash is folded in as (h * 397) XOR e.
          hashcode = (hashcode * 397) ^ ((Success == null) ? 0 : Success.GetHashCode());
          hashcode = (hashcode * 397) ^ ((Err == null) ? 0 : Err.GetHashCode());
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp38 = new System.Text.StringBuilder("Allow_result(");
        bool first38 = true;
        if (Success.HasValue)        {
          if(!first38) { tmp38.Append(", "); }
          first38 = false;
          tmp38.Append("Success: ");
          tmp38.Append(Success);
        }
        if (Err != null) {
          if(!first38) { tmp38.Append(", "); }
          first38 = false;
          tmp38.Append("Err: ");
          tmp38.Append(Err == null ? "<null>" : Err.ToString());
        }
        tmp38.Append(")");
        return tmp38.ToString();
      }

    }


    /// <summary>
    /// Empty argument struct for the health check, handled exactly like RecordActiveUsers_args.
    /// </summary>
    public class HealthCheck_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HealthCheck_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as HealthCheck_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp39 = new System.Text.StringBuilder("HealthCheck_args(");
        tmp39.Append(")");
        return tmp39.ToString();
      }

    }


    /// <summary>
    /// Void result struct for the health check: a reply with no fields means the check passed, and
    /// field 1 carries the failure.
    /// </summary>
    public class HealthCheck_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase 
    {

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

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
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((Err == null) ? 0 : Err.GetHashCode());
        }
        return hashcode;
      }

      public override string ToString() {
        var tmp42 = new System.Text.StringBuilder("HealthCheck_result(");
        bool first42 = true;
        if (Err != null) {
          if(!first42) { tmp42.Append(", "); }
          first42 = false;
          tmp42.Append("Err: ");
          tmp42.Append(Err== null ? "<null>" : Err.ToString());
        }
        tmp42.Append(")");
        return tmp42.ToString();
      }

    }


    /// <summary>
    /// Contract shared by both sides: Client implements it by sending requests, and Processor calls
    /// an implementation of it to serve them, using only the blocking methods.
    /// </summary>
    public interface Iface {
      /// <summary>
      /// Each operation appears as a blocking method plus a Begin/End pair using the IAsyncResult
      /// pattern, in which End must receive the handle returned by the matching Begin.
      /// </summary>
      System.Collections.Generic.List<ClientEvent> LoadClientEventsFromBlob(byte[] blob);
      System.IAsyncResult Begin_LoadClientEventsFromBlob(System.AsyncCallback callback, object state, byte[] blob);
      System.Collections.Generic.List<ClientEvent> End_LoadClientEventsFromBlob(System.IAsyncResult asyncResult);
      System.Collections.Generic.List<Session> LoadSessionsFromBlob(byte[] blob);
      System.IAsyncResult Begin_LoadSessionsFromBlob(System.AsyncCallback callback, object state, byte[] blob);
      System.Collections.Generic.List<Session> End_LoadSessionsFromBlob(System.IAsyncResult asyncResult);
      void RecordActiveUsers();
      System.IAsyncResult Begin_RecordActiveUsers(System.AsyncCallback callback, object state);
      void End_RecordActiveUsers(System.IAsyncResult asyncResult);
      void AddUser(string sessionId);
      System.IAsyncResult Begin_AddUser(System.AsyncCallback callback, object state, string sessionId);
      void End_AddUser(System.IAsyncResult asyncResult);
      bool Allow(string sessionId);
      System.IAsyncResult Begin_Allow(System.AsyncCallback callback, object state, string sessionId);
      bool End_Allow(System.IAsyncResult asyncResult);
      void HealthCheck();
      System.IAsyncResult Begin_HealthCheck(System.AsyncCallback callback, object state);
      void End_HealthCheck(System.IAsyncResult asyncResult);
    }

  }
}
