/*
 * Holds one send-message request and converts it to and from a Thrift protocol stream. Read walks
 * the incoming fields by ID and fills the properties, and Write emits them in ID order. Equals,
 * GetHashCode and ToString give value semantics over the same eight properties. Fields 1 to 5
 * (version, auth, sender, recipients, type) are required on read. Contents, timeToLive and message
 * are optional and only sent when set. Nested Authentication and GameRef values serialize
 * themselves through their own Read and Write on the same protocol, so their fields sit nested
 * inside this struct's on the wire.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Inbox
{
  public class SendMessageRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public SendMessageRequest() {
    }

    /// <summary>
    /// Fills only the five fields Read insists on. Contents, TimeToLive and Message stay null until
    /// set separately.
    /// </summary>
    public SendMessageRequest(int version, Dalrovik.Beast.Inbox.Authentication auth, Dalrovik.Beast.Games.GameRef sender, System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> recipients, string type) : this() {
      this.Version = version;
      this.Auth = auth;
      this.Sender = sender;
      this.Recipients = recipients;
      this.Type = type;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Inbox.Authentication Auth { get; set; }

    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> Recipients { get; set; }

    public string Type { get; set; }

    /// <summary>
    /// Optional raw payload. Thrift carries it with the String wire type, which is why Read and
    /// Write use TType.String for field 6.
    /// </summary>
    public byte[] Contents { get; set; }

    /// <summary>
    /// Nullable so that "not set" (null, field 7 omitted) stays distinct from a time-to-live of 0,
    /// which is written.
    /// </summary>
    public int? TimeToLive { get; set; }

    public string Message { get; set; }

    /// <summary>
    /// Reads fields in whatever order they arrive until the Stop marker, then enforces the required
    /// ones. Each isset_ flag records that a required field arrived with its expected wire type. A
    /// field with the right ID but the wrong type is skipped, and its flag stays false.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_sender = false;
      bool isset_recipients = false;
      bool isset_type = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        // IDs match the numbers Write assigns. Any unknown ID falls to default and is skipped, so
        // a stream carrying extra fields still reads.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              // Skip consumes the value so the reader stays aligned on the next field header even
              // though the value is discarded.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Auth = new Dalrovik.Beast.Inbox.Authentication();
              Auth.Read(iprot);
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Sender = new Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A fresh list is built each time, so a repeated field 4 replaces earlier recipients
              // rather than appending to them.
              Recipients = new System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The element count comes from the list header, and each element is a GameRef read
              // in place. For example, a header count of 3 reads three nested structs before
              // ReadListEnd.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.GameRef _elem2;
                _elem2 = new Dalrovik.Beast.Games.GameRef();
                _elem2.Read(iprot);
                Recipients.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_recipients = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              // Optional fields 6 to 8 set no flag. When one is absent its property keeps its
              // prior value, which is null on a new instance.
              Contents = iprot.ReadBinary();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.I32) {
              TimeToLive = iprot.ReadI32();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              Message = iprot.ReadString();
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
      // These checks run only after ReadStructEnd, so the whole struct is consumed before
      // INVALID_DATA is thrown. Properties already read stay assigned on this instance.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_recipients)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes every field header by reusing one TField, overwriting name, type and ID before each
    /// WriteFieldBegin. Reference-typed fields are omitted when null, including required ones, and
    /// Read on such output throws. All five required values must therefore be set before writing.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendMessageRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Version is an int and can't be null, so it is always written, even when 0.
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Auth.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Sender != null) {
        field.Name = "sender";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Sender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Recipients != null) {
        field.Name = "recipients";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The list header declares Struct elements and the current Count, so the loop must then
        // write exactly that many elements.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Recipients.Count));
        foreach (Dalrovik.Beast.Games.GameRef _iter3 in Recipients)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Type != null) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (Contents != null) {
        field.Name = "contents";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Contents);
        oprot.WriteFieldEnd();
      }
      // Only a TimeToLive that has a value is written. The null check is what makes .Value safe
      // here.
      if (TimeToLive != null) {
        field.Name = "timeToLive";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeToLive.Value);
        oprot.WriteFieldEnd();
      }
      if (Message != null) {
        field.Name = "message";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the field loop in Read. Without it, a reader would treat the
      // following bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Value equality over all eight properties. Recipients compares element by element through
    /// TCollections: two null lists are equal, and one null list is unequal. Contents also compares
    /// by content, not by array reference.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SendMessageRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Auth, other.Auth)
        && System.Object.Equals(Sender, other.Sender)
        && ((Recipients == null && other.Recipients == null) || (Recipients != null && other.Recipients != null && Thrift.Collections.TCollections.Equals(Recipients, other.Recipients)))
        && System.Object.Equals(Type, other.Type)
        && Thrift.Collections.TCollections.Equals(Contents, other.Contents)
        && System.Object.Equals(TimeToLive, other.TimeToLive)
        && System.Object.Equals(Message, other.Message);
    }

    /// <summary>
    /// Combines each property's hash in declaration order by multiplying by 397 and then XOR-ing,
    /// wrapping on overflow inside unchecked. A null adds 0 but still gets multiplied, so position
    /// matters. For example, with only Version = 5 set, hash is 5 after the first step, 1985 after
    /// Auth and 788045 after Sender.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Auth != null ? Auth.GetHashCode() : 0);
        hash = (hash * 397) ^ (Sender != null ? Sender.GetHashCode() : 0);
        hash = (hash * 397) ^ (Recipients != null ? Thrift.Collections.TCollections.GetHashCode(Recipients) : 0);
        hash = (hash * 397) ^ (Type != null ? Type.GetHashCode() : 0);
        hash = (hash * 397) ^ (Contents != null ? Thrift.Collections.TCollections.GetHashCode(Contents) : 0);
        hash = (hash * 397) ^ (TimeToLive != null ? TimeToLive.GetHashCode() : 0);
        hash = (hash * 397) ^ (Message != null ? Message.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// Always lists Version, and lists every other property only when it is non-null,
    /// comma-separated. Recipients and Contents go through StringBuilder.Append(object), so they
    /// print as their type names rather than their elements or bytes.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SendMessageRequest(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        __sb.Append(Auth);
      }
      if (Sender != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sender: ");
        __sb.Append(Sender);
      }
      if (Recipients != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Recipients: ");
        __sb.Append(Recipients);
      }
      if (Type != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Contents != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Contents: ");
        __sb.Append(Contents);
      }
      if (TimeToLive != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeToLive: ");
        __sb.Append(TimeToLive);
      }
      if (Message != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Message: ");
        __sb.Append(Message);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
