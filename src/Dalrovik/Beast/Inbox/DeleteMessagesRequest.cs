/*
 * A request to delete messages, as a Thrift struct with four required fields: an int version (1),
 * an Authentication (2), a GameRef recipient (3) and a list of MessageId (4). Read rebuilds each
 * field from the wire. Once the stop marker is reached, it throws INVALID_DATA if any field was
 * absent. Write always emits the version and the other three only when non-null. Equals,
 * GetHashCode and ToString walk the same four fields in id order.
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
  public class DeleteMessagesRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public DeleteMessagesRequest() {
    }

    /// <summary>
    /// Stores the given references as they are, so the list and nested structs are shared with the
    /// caller.
    /// </summary>
    public DeleteMessagesRequest(int version, Dalrovik.Beast.Inbox.Authentication auth, Dalrovik.Beast.Games.GameRef recipient, System.Collections.Generic.List<Dalrovik.Beast.Messaging.MessageId> messageIds) : this() {
      this.Version = version;
      this.Auth = auth;
      this.Recipient = recipient;
      this.MessageIds = messageIds;
    }

    /// <summary>
    /// An int, so it can't be null. It is 0 after the parameterless constructor, and Write sends it
    /// in every case.
    /// </summary>
    public int Version { get; set; }

    public Dalrovik.Beast.Inbox.Authentication Auth { get; set; }

    public Dalrovik.Beast.Games.GameRef Recipient { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Messaging.MessageId> MessageIds { get; set; }

    /// <summary>
    /// These flags record which required fields were read with the expected type. A wrong type or
    /// an unknown id is skipped rather than failing at once, and the missing field is reported
    /// after the loop.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_recipient = false;
      bool isset_messageIds = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Authentication.Read throws by itself if its token or account list is missing, so a
              // bad nested struct fails here before the outer checks run.
              Auth = new Dalrovik.Beast.Inbox.Authentication();
              Auth.Read(iprot);
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Recipient = new Dalrovik.Beast.Games.GameRef();
              Recipient.Read(iprot);
              isset_recipient = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              // The list is rebuilt from the header count; a count of 3 reads three MessageId
              // structs in order. A repeated field 4 replaces the earlier list.
              MessageIds = new System.Collections.Generic.List<Dalrovik.Beast.Messaging.MessageId>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Messaging.MessageId _elem2;
                _elem2 = new Dalrovik.Beast.Messaging.MessageId();
                _elem2.Read(iprot);
                MessageIds.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_messageIds = true;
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
      // The checks run in field order, so when several fields are missing the exception comes from
      // the first one. The exception names no field.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_recipient)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_messageIds)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Auth, Recipient and MessageIds must be set for the written bytes to pass Read, because null
    /// fields are left out.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeleteMessagesRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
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
      if (Recipient != null) {
        field.Name = "recipient";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Recipient.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (MessageIds != null) {
        field.Name = "messageIds";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, MessageIds.Count));
        foreach (Dalrovik.Beast.Messaging.MessageId _iter3 in MessageIds)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DeleteMessagesRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Version is compared by value, Auth and Recipient by their own Equals, and the id lists
      // element by element.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Auth, other.Auth)
        && System.Object.Equals(Recipient, other.Recipient)
        && ((MessageIds == null && other.MessageIds == null) || (MessageIds != null && other.MessageIds != null && Thrift.Collections.TCollections.Equals(MessageIds, other.MessageIds)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With hashes v, a, r and m, the steps give v, then (v * 397) ^ a, then that times 397 ^
        // r, then that times 397 ^ m. A null field adds 0, and overflow wraps.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Auth != null ? Auth.GetHashCode() : 0);
        hash = (hash * 397) ^ (Recipient != null ? Recipient.GetHashCode() : 0);
        hash = (hash * 397) ^ (MessageIds != null ? Thrift.Collections.TCollections.GetHashCode(MessageIds) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("DeleteMessagesRequest(");
      bool __first = true;
      // Version is always present, so it is printed first with no separator. The other fields
      // follow only when non-null, each after a comma.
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
      if (Recipient != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Recipient: ");
        __sb.Append(Recipient);
      }
      if (MessageIds != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MessageIds: ");
        __sb.Append(MessageIds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
