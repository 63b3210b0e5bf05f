/*
 * Defines a remote service with two calls, StatusCheck and GetWorksheet, and the client and server
 * code that carries them over Thrift protocols. On the client side, each blocking call is a Begin_
 * call followed by an End_ call. The send_ method writes a Call message and its argument struct,
 * then starts an asynchronous flush. End_ waits for that flush, and the recv_ method then reads
 * the reply from the input protocol. On the server side, Processor reads the method name, looks up
 * a handler, reads the args struct, calls the Iface implementation and writes a Reply. The _args
 * and _result classes are the wire structs both sides share, and a result carries a return value
 * in field 0 or a ServiceError in field 1.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Thrift.Protocol;

namespace Dalrovik.Beast.GoogleAPI {
  public class GoogleAPIService {
    /// <summary>
    /// Both the Client, which forwards each call over the wire, and any server-side handler that
    /// Processor calls implement this contract. Each call has a blocking form and a Begin_/End_
    /// pair.
    /// </summary>
    public interface Iface {
      void StatusCheck();
      IAsyncResult Begin_StatusCheck(AsyncCallback callback, object state);
      void End_StatusCheck(IAsyncResult asyncResult);
      GetWorksheetResponse GetWorksheet(GetWorksheetRequest request);
      IAsyncResult Begin_GetWorksheet(AsyncCallback callback, object state, GetWorksheetRequest request);
      GetWorksheetResponse End_GetWorksheet(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, GoogleAPIService.Iface {
      /// <summary>
      /// One protocol object serves both directions, so requests and replies share a single
      /// underlying transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Requests are always written to oprot and replies are always read from iprot, so the two
      /// may be separate protocols.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence id stamped on each outgoing Call message. The Client methods here only read it.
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
      /// _IsDisposed is set on every call, so only the first call has any effect. The protocols are
      /// released only if that first call passes disposing as true. Each protocol is cast to
      /// IDisposable before it is disposed.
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
      /// Only writes the request and starts flushing it. The reply is read later, in
      /// End_StatusCheck.
      /// </summary>
      public IAsyncResult Begin_StatusCheck(AsyncCallback callback, object state)
      {
        return send_StatusCheck(callback, state);
      }

      public void End_StatusCheck(IAsyncResult asyncResult)
      {
        // Waits for the flush that send_StatusCheck started, so the request is fully sent before
        // the reply is read from iprot.
        oprot_.Transport.EndFlush(asyncResult);
        recv_StatusCheck();
      }

      /// <summary>
      /// Passes no callback or state, then blocks in End_StatusCheck until the flush completes and
      /// the reply has been read.
      /// </summary>
      public void StatusCheck()
      {
        IAsyncResult asyncResult = Begin_StatusCheck(null, null);
        End_StatusCheck(asyncResult);
      }

      public IAsyncResult send_StatusCheck(AsyncCallback callback, object state)
      {
        // The message name must match a key in the server's processMap_, or the server answers
        // with an UnknownMethod exception.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("StatusCheck", Thrift.Protocol.TMessageType.Call, seqid_));
        // StatusCheck takes no parameters, so its args struct writes nothing but a field stop.
        StatusCheck_args args = new StatusCheck_args();
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The returned flush handle is the one End_StatusCheck passes to EndFlush.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public void recv_StatusCheck()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message holds a TApplicationException, such as the UnknownMethod reply
        // from Processor. It is read and the message is closed before throwing, so the input
        // stream stays positioned for the next reply.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception)
        {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        StatusCheck_result result = new StatusCheck_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // StatusCheck returns nothing, so a reply without an Err field means success. A
        // ServiceError sent by the server is rethrown here.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      public IAsyncResult Begin_GetWorksheet(AsyncCallback callback, object state, GetWorksheetRequest request)
      {
        return send_GetWorksheet(callback, state, request);
      }

      /// <summary>
      /// Same order as End_StatusCheck: the flush completes first, then the typed reply is read.
      /// </summary>
      public GetWorksheetResponse End_GetWorksheet(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetWorksheet();
      }

      public GetWorksheetResponse GetWorksheet(GetWorksheetRequest request)
      {
        IAsyncResult asyncResult = Begin_GetWorksheet(null, null, request);
        return End_GetWorksheet(asyncResult);
      }

      /// <summary>
      /// args.Request is written only when it is non-null, so a null request goes out as an empty
      /// args struct and the server reads a null Request.
      /// </summary>
      public IAsyncResult send_GetWorksheet(AsyncCallback callback, object state, GetWorksheetRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetWorksheet", Thrift.Protocol.TMessageType.Call, seqid_));
        GetWorksheet_args args = new GetWorksheet_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public GetWorksheetResponse recv_GetWorksheet()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception)
        {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        GetWorksheet_result result = new GetWorksheet_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked before Err. A reply with neither field ends in a MissingResult
        // exception, for example when the server handler returned null without throwing.
        if (result.Success != null)
        {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetWorksheet failed: unknown result");
      }

    }
    /// <summary>
    /// Server-side dispatcher. Each Process call handles exactly one incoming message, routing it
    /// by name through processMap_ to a per-method handler.
    /// </summary>
    public class Processor : Thrift.TProcessor {
      public Processor(Iface iface)
      {
        iface_ = iface;
        // Keys are the wire method names the Client writes in its TMessage. A method added to
        // Iface needs a matching entry here before it can be dispatched.
        processMap_["StatusCheck"] = StatusCheck_Process;
        processMap_["GetWorksheet"] = GetWorksheet_Process;
      }

      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);
      private Iface iface_;
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      public bool Process(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        try
        {
          Thrift.Protocol.TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unknown name, and the branch below handles that
          // case.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread argument struct is skipped and the message is closed, so the input stream
            // is positioned at the next message before the error reply goes out.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, Thrift.Protocol.TType.Struct);
            iprot.ReadMessageEnd();
            Thrift.TApplicationException x = new Thrift.TApplicationException (Thrift.TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            // The exception reply echoes the request's name and SeqID.
            oprot.WriteMessageBegin(new Thrift.Protocol.TMessage(msg.Name, Thrift.Protocol.TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // Returns true, as on a normal dispatch, after the unknown-method reply has been
            // flushed.
            return true;
          }
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // An IOException makes Process return false instead of throwing. Any other exception
          // propagates to the caller.
          return false;
        }
        return true;
      }

      public void StatusCheck_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        StatusCheck_args args = new StatusCheck_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        StatusCheck_result result = new StatusCheck_result();
        try
        {
          // Only a ServiceError is captured into the result. Any other exception from the handler
          // leaves this method before a reply is written.
          iface_.StatusCheck();
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        // The reply reuses the request's seqid from the incoming message.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("StatusCheck", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      public void GetWorksheet_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        GetWorksheet_args args = new GetWorksheet_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        GetWorksheet_result result = new GetWorksheet_result();
        try
        {
          // If the handler returns null without throwing, the reply carries neither field and the
          // Client reports MissingResult.
          result.Success = iface_.GetWorksheet(args.Request);
        } catch (Dalrovik.Beast.Core.ServiceError err) {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetWorksheet", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }


    /// <summary>
    /// Empty argument struct for StatusCheck. Read skips every field up to the stop marker, and
    /// Write emits only the stop.
    /// </summary>
    public class StatusCheck_args : TAbstractBase, TBase {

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
            default: 
              // Unknown field IDs are skipped by their wire type, so a sender that adds fields can
              // still be read.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StatusCheck_args");
        oprot.WriteStructBegin(struc);
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as StatusCheck_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // With no fields, any two instances compare equal, consistent with the constant hash code
        // of 0.
        return true;
      }

      public override int GetHashCode() {
        var hashcode = 0;
        return hashcode;
      }

      public override string ToString() {
        var sb = new StringBuilder("StatusCheck_args(");
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Reply struct for StatusCheck. Err in field 1 is its only content, and its absence means
    /// success.
    /// </summary>
    public class StatusCheck_result : TAbstractBase, TBase {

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
              // A field 1 with the wrong wire type is skipped instead of failing, which leaves Err
              // null.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StatusCheck_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Err is optional on the wire and is written only when it is set.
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
        var other = that as StatusCheck_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        var hashcode = 0;
        unchecked {
          // With a single field and a starting value of 0, the multiply by 397 has no effect, so
          // the hash equals Err's hash, or 0 when Err is null.
          hashcode = (hashcode * 397) + ((Err != null) ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString() {
        var sb = new StringBuilder("StatusCheck_result(");
        // tmp6 counts the fields already appended so that ", " is inserted only between fields.
        // With Err as the only field, no separator is written.
        int tmp6 = 0;
        if(Err != null)
        {
          if(0 < tmp6++) { sb.Append(", "); }
          sb.Append("Err: ");
          sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Argument struct carrying the GetWorksheet request in field 1, under the wire name request.
    /// </summary>
    public class GetWorksheet_args : TAbstractBase, TBase {

      public GetWorksheetRequest Request { get; set; }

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
                // A fresh GetWorksheetRequest is built and filled from the stream, replacing any
                // earlier value.
                Request = new GetWorksheetRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetWorksheet_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request is left out of the struct, and the receiving Read then leaves its Request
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
        var other = that as GetWorksheet_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        var hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ ((Request != null) ? Request.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString() {
        var sb = new StringBuilder("GetWorksheet_args(");
        int tmp9 = 0;
        if(Request != null)
        {
          if(0 < tmp9++) { sb.Append(", "); }
          sb.Append("Request: ");
          sb.Append(Request== null ? "<null>" : Request.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }


    /// <summary>
    /// Reply struct for GetWorksheet. Field 0 carries the return value and field 1 a ServiceError.
    /// </summary>
    public class GetWorksheet_result : TAbstractBase, TBase {

      public GetWorksheetResponse Success { get; set; }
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
            // Field ID 0 holds the return value. A wrong wire type in either field is skipped and
            // leaves that property null.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new GetWorksheetResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetWorksheet_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // Success takes precedence: if both are set, only Success is written, so at most one field
        // reaches the wire.
        if (this.Success != null) {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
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
        var other = that as GetWorksheet_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        var hashcode = 0;
        unchecked {
          // Worked example: if Success hashes to 1 and Err to 2, the result is 0*397+1 = 1, then
          // 1*397+2 = 399. Overflow wraps silently under unchecked.
          hashcode = (hashcode * 397) + ((Success != null) ? Success.GetHashCode() : 0);
          hashcode = (hashcode * 397) + ((Err != null) ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString() {
        var sb = new StringBuilder("GetWorksheet_result(");
        // tmp13 inserts ", " only after the first field, so with both set the text is
        // GetWorksheet_result(Success: ..., Err: ...).
        int tmp13 = 0;
        if(Success != null)
        {
          if(0 < tmp13++) { sb.Append(", "); }
          sb.Append("Success: ");
          sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        if(Err != null)
        {
          if(0 < tmp13++) { sb.Append(", "); }
          sb.Append("Err: ");
          sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        sb.Append(")");
        return sb.ToString();
      }

    }
  }

}
