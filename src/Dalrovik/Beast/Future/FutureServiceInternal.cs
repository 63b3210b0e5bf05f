/*
 * Carries five remote operations that create, validate and execute Future values, either one at a
 * time or as a list, over the Thrift protocol library. On the calling side, Client turns each call
 * into a Thrift message: a send_ method writes the method name, a sequence id and an _args struct
 * to the output protocol, and the matching recv_ method reads the _result struct back from the
 * input protocol. On the serving side, Processor does the reverse: it reads a message header,
 * finds a handler by method name, decodes the _args struct, calls an Iface implementation and
 * writes a Reply that holds either the return value or the caught ServiceError. The _args and
 * _result classes hold the fields of each call and read, write, compare, hash and print
 * themselves, so both sides must keep the same field ids and wire types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift.Collections;

namespace Dalrovik.Beast.Future {


/// <summary>
/// Outer holder for the service contract, the client, the processor and the per-call argument and
/// result structs, which are all nested inside it.
/// </summary>
public class FutureServiceInternal {
  /// <summary>
  /// Each operation appears in three forms: a blocking call, a Begin_ method that starts it and
  /// returns an IAsyncResult, and an End_ method that completes it and yields its result or
  /// exception. Client implements this by sending messages over the wire, and Processor dispatches
  /// incoming messages to a local implementation.
  /// </summary>
  public interface Iface {
    /// <summary>
    /// Only CreateFuture returns a value; the other four return void and report failure only by
    /// throwing.
    /// </summary>
    Future CreateFuture(string serviceName, byte[] data, int saltVersion, long ttlSeconds);
    IAsyncResult Begin_CreateFuture(AsyncCallback callback, object state, string serviceName, byte[] data, int saltVersion, long ttlSeconds);
    Future End_CreateFuture(IAsyncResult asyncResult);
    void ValidateFuture(Future future);
    IAsyncResult Begin_ValidateFuture(AsyncCallback callback, object state, Future future);
    void End_ValidateFuture(IAsyncResult asyncResult);
    void ValidateFutures(List<Future> futures);
    IAsyncResult Begin_ValidateFutures(AsyncCallback callback, object state, List<Future> futures);
    void End_ValidateFutures(IAsyncResult asyncResult);
    void ExecuteFuture(Future future);
    IAsyncResult Begin_ExecuteFuture(AsyncCallback callback, object state, Future future);
    void End_ExecuteFuture(IAsyncResult asyncResult);
    void ExecuteFutures(List<Future> futures);
    IAsyncResult Begin_ExecuteFutures(AsyncCallback callback, object state, List<Future> futures);
    void End_ExecuteFutures(IAsyncResult asyncResult);
  }

  /// <summary>
  /// Every call shares the same two protocol objects, and replies are read back in the order the
  /// calls were written. End_ calls must therefore come in the same order as their Begin_ calls, or
  /// a reply will be decoded as the wrong result type.
  /// </summary>
  public class Client : IDisposable, Iface {
    /// <summary>
    /// Uses one protocol object for both reading and writing, so iprot_ and oprot_ refer to the
    /// same instance.
    /// </summary>
    public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
    {
    }

    public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      iprot_ = iprot;
      oprot_ = oprot;
    }

    /// <summary>
    /// Source of reply messages; every recv_ method reads from it.
    /// </summary>
    protected Thrift.Protocol.TProtocol iprot_;
    /// <summary>
    /// Destination of request messages; every send_ method writes to it and then flushes its
    /// transport.
    /// </summary>
    protected Thrift.Protocol.TProtocol oprot_;
    /// <summary>
    /// Written into the header of every outgoing call. The recv_ methods never compare it with the
    /// id in the reply, so replies are paired with calls only by their order on the stream.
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
    private bool _IsDisposed;

    // IDisposable
    public void Dispose()
    {
      Dispose(true);
    }
    

    /// <summary>
    /// Disposes both protocols when disposing is true, and only on the first call; later calls find
    /// _IsDisposed set and do nothing. When one protocol was passed to the single-argument
    /// constructor, that object gets Dispose called on it twice here.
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
      // Set even when disposing is false, so a later Dispose(true) on the same client will not
      // release the protocols.
      _IsDisposed = true;
    }
    #endregion

    
    /// <summary>
    /// Writes the request at once and returns the flush handle; no reply is read until
    /// End_CreateFuture.
    /// </summary>
    public IAsyncResult Begin_CreateFuture(AsyncCallback callback, object state, string serviceName, byte[] data, int saltVersion, long ttlSeconds)
    {
      return send_CreateFuture(callback, state, serviceName, data, saltVersion, ttlSeconds);
    }

    /// <summary>
    /// Completes the flush first so the whole request has reached the transport before this method
    /// blocks reading the reply. An I/O error from the flush surfaces here rather than in Begin_.
    /// </summary>
    public Future End_CreateFuture(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      return recv_CreateFuture();
    }

    /// <summary>
    /// Passes no callback or state and ends the call at once, so this blocks until the request is
    /// sent and the reply is decoded.
    /// </summary>
    public Future CreateFuture(string serviceName, byte[] data, int saltVersion, long ttlSeconds)
    {
      var asyncResult = Begin_CreateFuture(null, null, serviceName, data, saltVersion, ttlSeconds);
      return End_CreateFuture(asyncResult);
    }

    /// <summary>
    /// The header name "CreateFuture" is the key Processor uses to find its handler. A null
    /// serviceName or data is left out of the message, because CreateFuture_args.Write skips null
    /// fields.
    /// </summary>
    public IAsyncResult send_CreateFuture(AsyncCallback callback, object state, string serviceName, byte[] data, int saltVersion, long ttlSeconds)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("CreateFuture", Thrift.Protocol.TMessageType.Call, seqid_));
      var args = new CreateFuture_args();
      args.ServiceName = serviceName;
      args.Data = data;
      args.SaltVersion = saltVersion;
      args.TtlSeconds = ttlSeconds;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      // Returns the transport's flush handle, which End_CreateFuture hands back to EndFlush.
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Decodes one reply message and either returns the new Future or throws.
    /// </summary>
    public Future recv_CreateFuture()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      // An Exception-type message carries a TApplicationException, such as an unknown-method
      // error, in place of a result struct.
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        // The message end is read before throwing so the input stream stays positioned at the
        // start of the next message.
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new CreateFuture_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // Success is checked first. The server's result writer sends at most one of Success and Err,
      // so at most one of these tests can pass.
      if (result.Success != null) {
        return result.Success;
      }
      if (result.Err != null) {
        throw result.Err;
      }
      // Reached when the reply held neither field. For example, a server implementation that
      // returns null without throwing produces a reply with only the stop marker, and that ends
      // here.
      throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "CreateFuture failed: unknown result");
    }

    /// <summary>
    /// Same send-then-receive split as Begin_CreateFuture, carrying a single Future.
    /// </summary>
    public IAsyncResult Begin_ValidateFuture(AsyncCallback callback, object state, Future future)
    {
      return send_ValidateFuture(callback, state, future);
    }

    /// <summary>
    /// Flush completion comes before the blocking read for the same reason as in End_CreateFuture.
    /// </summary>
    public void End_ValidateFuture(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_ValidateFuture();
    }

    public void ValidateFuture(Future future)
    {
      var asyncResult = Begin_ValidateFuture(null, null, future);
      End_ValidateFuture(asyncResult);
    }

    /// <summary>
    /// A null future sends a struct with no fields, and the server then receives a null Future.
    /// </summary>
    public IAsyncResult send_ValidateFuture(AsyncCallback callback, object state, Future future)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ValidateFuture", Thrift.Protocol.TMessageType.Call, seqid_));
      var args = new ValidateFuture_args();
      args.Future = future;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Nothing is returned; a normal return means the reply struct carried no Err.
    /// </summary>
    public void recv_ValidateFuture()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new ValidateFuture_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      // The only failure the server can report in the result struct is a ServiceError; any other
      // server failure arrives as a TApplicationException message.
      if (result.Err != null) {
        throw result.Err;
      }
      return;
    }

    /// <summary>
    /// Sends the whole list in a single message and waits for a single reply covering all of it.
    /// </summary>
    public IAsyncResult Begin_ValidateFutures(AsyncCallback callback, object state, List<Future> futures)
    {
      return send_ValidateFutures(callback, state, futures);
    }

    public void End_ValidateFutures(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_ValidateFutures();
    }

    public void ValidateFutures(List<Future> futures)
    {
      var asyncResult = Begin_ValidateFutures(null, null, futures);
      End_ValidateFutures(asyncResult);
    }

    /// <summary>
    /// A null list leaves field 1 out of the message, while an empty list is sent as a list header
    /// with count 0.
    /// </summary>
    public IAsyncResult send_ValidateFutures(AsyncCallback callback, object state, List<Future> futures)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ValidateFutures", Thrift.Protocol.TMessageType.Call, seqid_));
      var args = new ValidateFutures_args();
      args.Futures = futures;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Same decoding as recv_ValidateFuture, using the list operation's result type.
    /// </summary>
    public void recv_ValidateFutures()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new ValidateFutures_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Err != null) {
        throw result.Err;
      }
      return;
    }

    /// <summary>
    /// Same flow as Begin_ValidateFuture, under the method name "ExecuteFuture".
    /// </summary>
    public IAsyncResult Begin_ExecuteFuture(AsyncCallback callback, object state, Future future)
    {
      return send_ExecuteFuture(callback, state, future);
    }

    public void End_ExecuteFuture(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_ExecuteFuture();
    }

    public void ExecuteFuture(Future future)
    {
      var asyncResult = Begin_ExecuteFuture(null, null, future);
      End_ExecuteFuture(asyncResult);
    }

    /// <summary>
    /// Differs from send_ValidateFuture only in the header name and the args type, so the server
    /// routes it to ExecuteFuture_Process.
    /// </summary>
    public IAsyncResult send_ExecuteFuture(AsyncCallback callback, object state, Future future)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ExecuteFuture", Thrift.Protocol.TMessageType.Call, seqid_));
      var args = new ExecuteFuture_args();
      args.Future = future;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Returns normally only when the reply has no Err. Whatever ExecuteFuture does on the server
    /// has already happened by the time this returns.
    /// </summary>
    public void recv_ExecuteFuture()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new ExecuteFuture_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Err != null) {
        throw result.Err;
      }
      return;
    }

    /// <summary>
    /// List form of ExecuteFuture; one message and one reply for the whole list.
    /// </summary>
    public IAsyncResult Begin_ExecuteFutures(AsyncCallback callback, object state, List<Future> futures)
    {
      return send_ExecuteFutures(callback, state, futures);
    }

    public void End_ExecuteFutures(IAsyncResult asyncResult)
    {
      oprot_.Transport.EndFlush(asyncResult);
      recv_ExecuteFutures();
    }

    public void ExecuteFutures(List<Future> futures)
    {
      var asyncResult = Begin_ExecuteFutures(null, null, futures);
      End_ExecuteFutures(asyncResult);
    }

    /// <summary>
    /// As with send_ValidateFutures, a null list omits the field entirely.
    /// </summary>
    public IAsyncResult send_ExecuteFutures(AsyncCallback callback, object state, List<Future> futures)
    {
      oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ExecuteFutures", Thrift.Protocol.TMessageType.Call, seqid_));
      var args = new ExecuteFutures_args();
      args.Futures = futures;
      args.Write(oprot_);
      oprot_.WriteMessageEnd();
      return oprot_.Transport.BeginFlush(callback, state);
    }

    /// <summary>
    /// Throws the ServiceError the server caught, if there is one; otherwise returns.
    /// </summary>
    public void recv_ExecuteFutures()
    {
      Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
      if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
        Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
        iprot_.ReadMessageEnd();
        throw x;
      }
      var result = new ExecuteFutures_result();
      result.Read(iprot_);
      iprot_.ReadMessageEnd();
      if (result.Err != null) {
        throw result.Err;
      }
      return;
    }

  }
  /// <summary>
  /// Reads one request per Process call and writes its reply to the given output protocol, with all
  /// work delegated to the Iface passed in.
  /// </summary>
  public class Processor : Thrift.TProcessor {
    /// <summary>
    /// Registers handlers under the exact names that Client writes into message headers. A name
    /// that differs on either side ends as an UnknownMethod error.
    /// </summary>
    public Processor(Iface iface)
    {
      iface_ = iface;
      processMap_["CreateFuture"] = CreateFuture_Process;
      processMap_["ValidateFuture"] = ValidateFuture_Process;
      processMap_["ValidateFutures"] = ValidateFutures_Process;
      processMap_["ExecuteFuture"] = ExecuteFuture_Process;
      processMap_["ExecuteFutures"] = ExecuteFutures_Process;
    }

    /// <summary>
    /// Signature shared by all handlers: the request's sequence id, which is echoed in the reply,
    /// plus the two protocols.
    /// </summary>
    protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
    private Iface iface_;
    /// <summary>
    /// Protected, so a derived processor can add or replace entries.
    /// </summary>
    protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

    /// <summary>
    /// Returns true when the message was handled, including unknown names, and false when an
    /// IOException shows the transport has failed. Exceptions of any other type thrown by a handler
    /// are not caught here and pass to the caller.
    /// </summary>
    public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      try
      {
        Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
        ProcessFunction fn;
        // TryGetValue leaves fn null when the name is not registered, which the next test relies
        // on.
        processMap_.TryGetValue(msg.Name, out fn);
        if (fn == null) {
          // Skips the unread argument struct so the input stays aligned with the next message.
          Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
          iprot.ReadMessageEnd();
          Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
          // The error reply reuses the incoming name and sequence id, and its Exception type makes
          // a client's recv_ method throw it.
          oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
          x.Write(oprot);
          oprot.WriteMessageEnd();
          // Flushes right away, because the client is blocked waiting for this reply.
          oprot.Transport.Flush();
          return true;
        }
        // The handler reads the arguments, writes the reply and flushes it itself.
        fn(msg.SeqID, iprot, oprot);
      }
      catch (IOException)
      {
        // Tells the caller the connection can no longer be used.
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads CreateFuture_args, calls the implementation and replies with either the Future or the
    /// ServiceError.
    /// </summary>
    public void CreateFuture_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new CreateFuture_args();
      args.Read(iprot);
      // The request message is fully read before the implementation runs and before any reply
      // bytes are written.
      iprot.ReadMessageEnd();
      var result = new CreateFuture_result();
      try {
        // SaltVersion.Value and TtlSeconds.Value require the caller to have sent fields 3 and 4.
        // If either is missing, .Value throws InvalidOperationException, which the catch below
        // does not handle, so it leaves Process before any reply is written.
        result.Success = iface_.CreateFuture(args.ServiceName, args.Data, args.SaltVersion.Value, args.TtlSeconds.Value);
      } catch (Dalrovik.Beast.Core.ServiceError err) {
        // A ServiceError becomes field 1 of the result, and Client.recv_CreateFuture rethrows it
        // on the calling side.
        result.Err = err;
      }
      // Replies under the request's sequence id whether the call succeeded or failed.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CreateFuture", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// args.Future is null when the caller sent no field 1, and it is passed to the implementation
    /// as it is.
    /// </summary>
    public void ValidateFuture_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new ValidateFuture_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new ValidateFuture_result();
      try {
        iface_.ValidateFuture(args.Future);
      } catch (Dalrovik.Beast.Core.ServiceError err) {
        result.Err = err;
      }
      // A reply is written even for this void operation, because the client's recv_ValidateFuture
      // blocks until it reads one.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ValidateFuture", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// args.Futures is null if the field was absent and an empty list if it was sent with count 0.
    /// </summary>
    public void ValidateFutures_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new ValidateFutures_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new ValidateFutures_result();
      try {
        // The whole list goes to the implementation in one call; a single ServiceError covers the
        // entire batch.
        iface_.ValidateFutures(args.Futures);
      } catch (Dalrovik.Beast.Core.ServiceError err) {
        result.Err = err;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ValidateFutures", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as ValidateFuture_Process, routed to ExecuteFuture.
    /// </summary>
    public void ExecuteFuture_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new ExecuteFuture_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new ExecuteFuture_result();
      try {
        iface_.ExecuteFuture(args.Future);
      } catch (Dalrovik.Beast.Core.ServiceError err) {
        result.Err = err;
      }
      // Reply header and sequence id follow the same rule as every other handler.
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ExecuteFuture", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

    /// <summary>
    /// Same steps as ValidateFutures_Process, routed to ExecuteFutures.
    /// </summary>
    public void ExecuteFutures_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
    {
      var args = new ExecuteFutures_args();
      args.Read(iprot);
      iprot.ReadMessageEnd();
      var result = new ExecuteFutures_result();
      try {
        // A ServiceError thrown partway through the list is reported in the single reply; this
        // handler keeps no record of which futures were handled.
        iface_.ExecuteFutures(args.Futures);
      } catch (Dalrovik.Beast.Core.ServiceError err) {
        result.Err = err;
      }
      oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("ExecuteFutures", Thrift.Protocol.TMessageType.Reply, seqid)); 
      result.Write(oprot);
      oprot.WriteMessageEnd();
      oprot.Transport.Flush();
    }

  }


  #region Arguments & Results

/// <summary>
/// Field ids 1 to 4 in wire order; Read and Write must use the same id and type for each field.
/// </summary>
public class CreateFuture_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public string ServiceName { get; set; }

  public byte[] Data { get; set; }

  /// <summary>
  /// Nullable, so "not sent" (null) is distinct from a sent value of 0.
  /// </summary>
  public int? SaltVersion { get; set; }

  /// <summary>
  /// Nullable for the same reason as SaltVersion; CreateFuture_Process reads .Value on both.
  /// </summary>
  public long? TtlSeconds { get; set; }

  /// <summary>
  /// Reads field headers until the Stop marker and matches each field by id and wire type. A known
  /// id with the wrong type, or an unknown id, is skipped, so extra fields from a peer do not break
  /// decoding. Properties with no field on the wire keep their current value, which is null on a
  /// new object.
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
          // The type check guards against a peer that sent a different type under id 1; the value
          // is skipped rather than misread.
          if (field.Type == Thrift.Protocol.TType.String) {
            ServiceName = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.String) {
            // Binary data travels under the String wire type, so ReadBinary returns the raw bytes.
            Data = iprot.ReadBinary();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I32) {
            SaltVersion = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I64) {
            TtlSeconds = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Each field is closed before the next header is read, in every branch of the switch.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Reuses one TField for every field and writes only the properties that are non-null. For
  /// example, with ServiceName and TtlSeconds set, ids 1 and 4 are written, then Stop.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CreateFuture_args");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (ServiceName != null) {
      field.Name = "serviceName";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ServiceName);
      oprot.WriteFieldEnd();
    }
    if (Data != null) {
      field.Name = "data";
      // Binary is tagged as String on the wire, matching the check on this id in Read.
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Data);
      oprot.WriteFieldEnd();
    }
    if (SaltVersion != null) {
      field.Name = "saltVersion";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SaltVersion.Value);
      oprot.WriteFieldEnd();
    }
    if (TtlSeconds != null) {
      field.Name = "ttlSeconds";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TtlSeconds.Value);
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the struct, and it is what breaks the loop in Read.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Data is a byte array, compared and hashed by content through TCollections.
  /// </summary>
  public override bool Equals(object that) {
    var other = that as CreateFuture_args;
    if (other == null) return false;
    // Same instance short-circuits before the field-by-field comparison.
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(ServiceName, other.ServiceName)
      && TCollections.Equals(Data, other.Data)
      && System.Object.Equals(SaltVersion, other.SaltVersion)
      && System.Object.Equals(TtlSeconds, other.TtlSeconds)
    ;
  }
  
  /// <summary>
  /// Folds each field in with multiply-by-397 then XOR, using 0 for null. With only ServiceName set
  /// to hash h, the steps give h, h*397, h*397², h*397³, wrapping on overflow because of unchecked.
  /// </summary>
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (ServiceName != null ? ServiceName.GetHashCode() : 0);
      hashcode = (hashcode * 397) ^ (Data != null ? TCollections.GetHashCode(Data) : 0);
      hashcode = (hashcode * 397) ^ (SaltVersion != null ? SaltVersion.GetHashCode() : 0);
      hashcode = (hashcode * 397) ^ (TtlSeconds != null ? TtlSeconds.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  /// <summary>
  /// __first makes sure ", " is placed only between fields that are printed; null fields are left
  /// out altogether.
  /// </summary>
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("CreateFuture_args(");
    bool __first = true;
    if (ServiceName != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ServiceName: ");
      __sb.Append(ServiceName);
    }
    if (Data != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Data: ");
      __sb.Append(Data);
    }
    if (SaltVersion != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("SaltVersion: ");
      __sb.Append(SaltVersion);
    }
    if (TtlSeconds != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TtlSeconds: ");
      __sb.Append(TtlSeconds);
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}


/// <summary>
/// Reply struct for CreateFuture: id 0 holds the returned Future and id 1 the ServiceError.
/// </summary>
public class CreateFuture_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public Future Success { get; set; }

  public Dalrovik.Beast.Core.ServiceError Err { get; set; }

  /// <summary>
  /// Same field-reading loop as CreateFuture_args.Read, with struct-typed fields decoded by the
  /// nested type's own Read.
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
        // Id 0 is the return value, by the same convention that gives the argument fields ids
        // starting at 1.
        case 0:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            // A new Future is created and then filled from the stream by its own Read.
            Success = new Future();
            Success.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 1:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            // The ServiceError is built by reading its fields, so the exception object
            // recv_CreateFuture throws is one decoded from the reply.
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CreateFuture_result");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();

    // Success wins; Err is written only when Success is null. When both are null only Stop is
    // written, which recv_CreateFuture reports as MissingResult.
    if (this.Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          this.Success.Write(oprot);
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
  /// Compares Success and Err through their own Equals, with null equal to null.
  /// </summary>
  public override bool Equals(object that) {
    var other = that as CreateFuture_result;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(Success, other.Success)
      && System.Object.Equals(Err, other.Err)
    ;
  }
  
  /// <summary>
  /// Same multiply-and-XOR fold; with both fields null the result is 0.
  /// </summary>
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Success != null ? Success.GetHashCode() : 0);
      hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  /// <summary>
  /// Prints only the non-null fields, so a successful reply shows no Err entry.
  /// </summary>
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("CreateFuture_result(");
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
/// Single struct field, id 1, holding the Future to validate.
/// </summary>
public class ValidateFuture_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public Future Future { get; set; }

  /// <summary>
  /// Field 1 is decoded into a new Future; any other id or type is skipped.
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
            Future = new Future();
            Future.Read(iprot);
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
  /// With Future null this writes an empty struct, just the Stop marker.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ValidateFuture_args");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Future != null) {
      field.Name = "future";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Future.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override bool Equals(object that) {
    var other = that as ValidateFuture_args;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(Future, other.Future)
    ;
  }
  
  /// <summary>
  /// With one field the fold gives just that field's hash, or 0 when it is null.
  /// </summary>
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Future != null ? Future.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ValidateFuture_args(");
    bool __first = true;
    if (Future != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Future: ");
      __sb.Append(Future== null ? "<null>" : Future.ToString());
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}


/// <summary>
/// Reply struct for a void call: no Success field, only id 1 for the error. An empty struct means
/// success.
/// </summary>
public class ValidateFuture_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public Dalrovik.Beast.Core.ServiceError Err { get; set; }

  /// <summary>
  /// Only id 1 with Struct type is decoded; anything else is skipped.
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
  /// Writes Err when set; otherwise only the Stop marker.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ValidateFuture_result");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();

    if (this.Err != null) {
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
  /// Two empty results are equal, because Object.Equals(null, null) is true.
  /// </summary>
  public override bool Equals(object that) {
    var other = that as ValidateFuture_result;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(Err, other.Err)
    ;
  }
  
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ValidateFuture_result(");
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
/// One list field, id 1, whose elements are Future structs.
/// </summary>
public class ValidateFutures_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public List<Future> Futures { get; set; }

  /// <summary>
  /// The list is decoded only when field 1 has List type; any other type is skipped whole.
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
              // A new list replaces any earlier value each time the field is read.
              Futures = new List<Future>();
              // The list header gives the element count, and the loop reads exactly that many
              // Future structs; a count of 0 leaves an empty list, not null.
              Thrift.Protocol.TList _list27 = iprot.ReadListBegin();
              for( int _i28 = 0; _i28 < _list27.Count; ++_i28)
              {
                Future _elem29;
                _elem29 = new Future();
                _elem29.Read(iprot);
                Futures.Add(_elem29);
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
  /// Writes field 1 only when Futures is non-null.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ValidateFutures_args");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Futures != null) {
      field.Name = "futures";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Struct elements and the current count, for example 3 followed by
        // three encoded Futures, which Read relies on to know when to stop.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Futures.Count));
        foreach (Future _iter30 in Futures)
        {
          _iter30.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override bool Equals(object that) {
    var other = that as ValidateFutures_args;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    // TCollections.Equals compares the lists element by element.
    return 
      TCollections.Equals(Futures, other.Futures)
    ;
  }
  
  /// <summary>
  /// TCollections.GetHashCode hashes the list by its elements, in line with the element-wise Equals
  /// above.
  /// </summary>
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Futures != null ? TCollections.GetHashCode(Futures) : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ValidateFutures_args(");
    bool __first = true;
    if (Futures != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Futures: ");
      __sb.Append(Futures);
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}


/// <summary>
/// Same layout as ValidateFuture_result: an optional ServiceError under id 1.
/// </summary>
public class ValidateFutures_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public Dalrovik.Beast.Core.ServiceError Err { get; set; }

  /// <summary>
  /// Decodes the optional error; an absent field leaves Err null.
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
  /// Writes Err when set, then Stop.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ValidateFutures_result");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();

    if (this.Err != null) {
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
    var other = that as ValidateFutures_result;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(Err, other.Err)
    ;
  }
  
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ValidateFutures_result(");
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
/// Same layout as ValidateFuture_args under a different struct name; the Processor tells the two
/// apart by the message name, not by this struct.
/// </summary>
public class ExecuteFuture_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public Future Future { get; set; }

  /// <summary>
  /// Field 1 is read as a Future struct; other ids or types are skipped.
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
            Future = new Future();
            Future.Read(iprot);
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
  /// Struct name aside, the bytes written are the same as ValidateFuture_args for the same Future.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ExecuteFuture_args");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Future != null) {
      field.Name = "future";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Future.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override bool Equals(object that) {
    var other = that as ExecuteFuture_args;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(Future, other.Future)
    ;
  }
  
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Future != null ? Future.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ExecuteFuture_args(");
    bool __first = true;
    if (Future != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Future: ");
      __sb.Append(Future== null ? "<null>" : Future.ToString());
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}


/// <summary>
/// Result of ExecuteFuture: empty on success, id 1 on a ServiceError.
/// </summary>
public class ExecuteFuture_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public Dalrovik.Beast.Core.ServiceError Err { get; set; }

  /// <summary>
  /// Same decoding as the other void results.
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
  /// Writes the error under id 1 when present; otherwise an empty struct.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ExecuteFuture_result");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();

    if (this.Err != null) {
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
    var other = that as ExecuteFuture_result;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(Err, other.Err)
    ;
  }
  
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ExecuteFuture_result(");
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
/// Same list layout as ValidateFutures_args, read and written the same way.
/// </summary>
public class ExecuteFutures_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public List<Future> Futures { get; set; }

  /// <summary>
  /// Field 1 must arrive with List type to be decoded; a mismatch skips it and leaves Futures as it
  /// was.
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
              Futures = new List<Future>();
              // Reads the declared count, then that many Future structs in wire order, so the list
              // keeps the sender's order.
              Thrift.Protocol.TList _list31 = iprot.ReadListBegin();
              for( int _i32 = 0; _i32 < _list31.Count; ++_i32)
              {
                Future _elem33;
                _elem33 = new Future();
                _elem33.Read(iprot);
                Futures.Add(_elem33);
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
  /// A null list omits field 1, which the server then sees as a null Futures.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ExecuteFutures_args");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (Futures != null) {
      field.Name = "futures";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // Element type and count go in the list header ahead of the encoded Futures.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Futures.Count));
        foreach (Future _iter34 in Futures)
        {
          _iter34.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Lists are compared element by element, so two lists holding equal Futures in the same order
  /// compare equal.
  /// </summary>
  public override bool Equals(object that) {
    var other = that as ExecuteFutures_args;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      TCollections.Equals(Futures, other.Futures)
    ;
  }
  
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Futures != null ? TCollections.GetHashCode(Futures) : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ExecuteFutures_args(");
    bool __first = true;
    if (Futures != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Futures: ");
      __sb.Append(Futures);
    }
    __sb.Append(")");
    return __sb.ToString();
  }

}


/// <summary>
/// Result of ExecuteFutures: one optional ServiceError covering the whole batch.
/// </summary>
public class ExecuteFutures_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {

  public Dalrovik.Beast.Core.ServiceError Err { get; set; }

  /// <summary>
  /// An empty struct leaves Err null, which recv_ExecuteFutures treats as success.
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
  /// Writes Err when it is set; in every case the struct ends with Stop.
  /// </summary>
  public void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ExecuteFutures_result");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();

    if (this.Err != null) {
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
  /// Equality depends only on Err, so two successful replies are equal.
  /// </summary>
  public override bool Equals(object that) {
    var other = that as ExecuteFutures_result;
    if (other == null) return false;
    if (ReferenceEquals(this, other)) return true;
    return 
      System.Object.Equals(Err, other.Err)
    ;
  }
  
  public override int GetHashCode() {
    int hashcode = 0;
    unchecked {
      hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
    }
    return hashcode;
  }
  
  public override string ToString() {
    var __sb = new System.Text.StringBuilder("ExecuteFutures_result(");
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

  #endregion

}
} // namespace
