/*
 * Client side of a remote service with one call that sends a GameRef and gets back either nothing
 * or an error. RemoveGamePresence runs Begin_ and then End_ back to back. send_ writes a Call
 * message holding a RemoveGamePresence_args struct to the output protocol and starts an
 * asynchronous flush. End_ waits for that flush and then has recv_ read the reply from the input
 * protocol. The reply is either a protocol-level exception or a RemoveGamePresence_result whose
 * Err, when present, is thrown; an empty result means success.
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
  public class GamePresenceServiceInternal {
    /// <summary>
    /// The call comes in two shapes: a blocking method, and a Begin_/End_ pair that hands an
    /// IAsyncResult from one to the other. Client implements both, and its blocking form is simply
    /// the pair run in sequence.
    /// </summary>
    public interface Iface {
      void RemoveGamePresence(Dalrovik.Beast.Games.GameRef gameRef);
      IAsyncResult Begin_RemoveGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.GameRef gameRef);
      void End_RemoveGamePresence(IAsyncResult asyncResult);
    }

    public class Client : IDisposable, GamePresenceServiceInternal.Iface {
      /// <summary>
      /// One protocol serves both directions, so requests and replies share the same object and
      /// transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// The call message is written here, and its Transport performs the flush that Begin_ starts
      /// and End_ completes.
      /// </summary>
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Stamped into every outgoing call header; this class only reads it and never compares it
      /// with a reply's id.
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
      /// <summary>
      /// Set by the first Dispose, so later calls release nothing again.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// With disposing false nothing is released, yet the flag is still set, so a later
      /// Dispose(true) releases nothing either.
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

      public IAsyncResult Begin_RemoveGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.GameRef gameRef)
      {
        return send_RemoveGamePresence(callback, state, gameRef);
      }

      /// <summary>
      /// Expects the IAsyncResult from Begin_RemoveGamePresence. EndFlush finishes the write first,
      /// so a failed send is reported before any reply is read, and only then does it block on the
      /// reply.
      /// </summary>
      public void End_RemoveGamePresence(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_RemoveGamePresence();
      }

      public void RemoveGamePresence(Dalrovik.Beast.Games.GameRef gameRef)
      {
        var asyncResult = Begin_RemoveGamePresence(null, null, gameRef);
        End_RemoveGamePresence(asyncResult);
      }

      /// <summary>
      /// Writes the header, then the args struct, then the message end, and only then flushes. A
      /// null gameRef is accepted here: args.Write then emits a struct holding only its Stop
      /// marker.
      /// </summary>
      public IAsyncResult send_RemoveGamePresence(AsyncCallback callback, object state, Dalrovik.Beast.Games.GameRef gameRef)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("RemoveGamePresence", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new RemoveGamePresence_args();
        args.GameRef = gameRef;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads exactly one message from iprot_, whatever its name or sequence id. An Exception-type
      /// message is decoded as TApplicationException and thrown after ReadMessageEnd, so the stream
      /// stays at a message boundary. Otherwise the result struct is read, and a present Err is
      /// thrown; throw requires ServiceError to derive from Exception.
      /// </summary>
      public void recv_RemoveGamePresence()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new RemoveGamePresence_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }
    }

    public class RemoveGamePresence_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RemoveGamePresence_args() {
      }

      public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        // Reads field headers until the Stop marker. A struct-typed field 1 becomes a fresh
        // GameRef. Any other id, or a field 1 of the wrong type, is skipped whole, so the next
        // header is read from the right position. A repeated field 1 replaces the earlier one.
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
                GameRef = new Dalrovik.Beast.Games.GameRef();
                GameRef.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveGamePresence_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null GameRef writes no field 1, and Read then leaves GameRef null.
        if (GameRef != null) {
          field.Name = "gameRef";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          GameRef.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as RemoveGamePresence_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(GameRef, other.GameRef);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The hash starts at 0, and (0 * 397) ^ h is h, so the result is just GameRef's hash, or
          // 0 when it is null.
          hash = (hash * 397) ^ (GameRef != null ? GameRef.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RemoveGamePresence_args(");
        bool __first = true;
        if (GameRef != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("GameRef: ");
          __sb.Append(GameRef);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Reply struct: field 1 carries the peer's ServiceError, and its absence is the success case.
    /// </summary>
    public class RemoveGamePresence_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RemoveGamePresence_result() {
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveGamePresence_result");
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
        var other = that as RemoveGamePresence_result;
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
        var __sb = new System.Text.StringBuilder("RemoveGamePresence_result(");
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
