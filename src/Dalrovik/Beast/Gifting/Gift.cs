/*
 * Holds one gift record and moves it through a Thrift protocol. Read loops over tagged fields
 * until the stop marker and matches each by ID and wire type. It hands nested structs to their own
 * Read and skips anything unknown or mistyped, then requires fields 1, 2, 3, 4 and 6. Write emits
 * each non-null property in ID order through one reused TField, so the required set is not
 * enforced when writing. Equals, GetHashCode and ToString cover all eight properties, with
 * Metadata compared by content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Gifting
{
  public class Gift : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Gift() {
    }

    public Gift(Dalrovik.Beast.Gifting.GiftRef Ref, string type, Dalrovik.Beast.Games.GameRef sender, Dalrovik.Beast.Games.GameRef recipient, Dalrovik.Beast.Core.Timestamp sent) : this() {
      this.Ref = Ref;
      this.Type = type;
      this.Sender = sender;
      this.Recipient = recipient;
      this.Sent = sent;
    }

    public Dalrovik.Beast.Gifting.GiftRef Ref { get; set; }

    public string Type { get; set; }

    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    public Dalrovik.Beast.Games.GameRef Recipient { get; set; }

    public System.Collections.Generic.Dictionary<string, string> Metadata { get; set; }

    public Dalrovik.Beast.Core.Timestamp Sent { get; set; }

    public Dalrovik.Beast.Core.Timestamp Claimed { get; set; }

    public Dalrovik.Beast.Future.Future Future { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // There is one flag per required field (Ref, Type, Sender, Recipient, Sent). Metadata,
      // Claimed and Future have no flag, so they may be absent and then stay null.
      bool isset_Ref = false;
      bool isset_type = false;
      bool isset_sender = false;
      bool isset_recipient = false;
      bool isset_sent = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // ReadFieldBegin yields the next field's ID and wire type, and a Stop type ends the
        // struct. Fields may arrive in any order, since dispatch is by ID, not by position.
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Both ID and wire type must match. A field 1 sent with any other type is skipped and
            // leaves isset_Ref false, which throws after the loop.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ref = new Dalrovik.Beast.Gifting.GiftRef();
              Ref.Read(iprot);
              isset_Ref = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Recipient = new Dalrovik.Beast.Games.GameRef();
              Recipient.Read(iprot);
              isset_recipient = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Map) {
              // The indexer assignment, not Add, means a repeated key keeps the last value without
              // throwing. A map header count of 3 with one key repeated yields a two-entry
              // dictionary. Metadata is optional, so no flag is set here.
              Metadata = new System.Collections.Generic.Dictionary<string, string>();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                string _key2;
                string _val3;
                _key2 = iprot.ReadString();
                _val3 = iprot.ReadString();
                Metadata[_key2] = _val3;
              }
              iprot.ReadMapEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Sent is required. Claimed, field 7, reads the same Timestamp type but sets no
              // flag.
              Sent = new Dalrovik.Beast.Core.Timestamp();
              Sent.Read(iprot);
              isset_sent = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Claimed = new Dalrovik.Beast.Core.Timestamp();
              Claimed.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Future = new Dalrovik.Beast.Future.Future();
              Future.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping an unknown ID by its wire type consumes exactly that field's bytes, so extra
          // fields in the stream do not derail the read.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // This call must follow every field, read or skipped, to keep the protocol's field framing
        // in step.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Required checks run only after ReadStructEnd, so a missing field is reported after the
      // whole struct has been consumed. Properties already read stay assigned on this instance.
      if (!isset_Ref)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_recipient)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sent)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Gift");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Name, Type and ID are all overwritten before each
      // WriteFieldBegin, so no value carries over from the previous field.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null required property is simply left out, and Read on that output then throws
      // INVALID_DATA.
      if (Ref != null) {
        field.Name = "Ref";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ref.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Type != null) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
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
      if (Recipient != null) {
        field.Name = "recipient";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Recipient.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // The map header declares string keys, string values and Metadata.Count entries, which
        // must match the pairs written below. Pairs follow the dictionary's enumeration order.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, Metadata.Count));
        foreach (string _iter4 in Metadata.Keys)
        {
          oprot.WriteString(_iter4);
          oprot.WriteString(Metadata[_iter4]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (Sent != null) {
        field.Name = "sent";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Sent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Claimed != null) {
        field.Name = "claimed";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Claimed.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Future != null) {
        field.Name = "future";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        Future.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Reference properties compare through Object.Equals, which treats two nulls as equal and
    /// otherwise uses the property type's Equals. Metadata is compared by content through
    /// TCollections, and a null map never equals an empty one.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Gift;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(Type, other.Type)
        && System.Object.Equals(Sender, other.Sender)
        && System.Object.Equals(Recipient, other.Recipient)
        && ((Metadata == null && other.Metadata == null) || (Metadata != null && other.Metadata != null && Thrift.Collections.TCollections.Equals(Metadata, other.Metadata)))
        && System.Object.Equals(Sent, other.Sent)
        && System.Object.Equals(Claimed, other.Claimed)
        && System.Object.Equals(Future, other.Future);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies the running hash by 397 and XORs in the next property, counting
        // null as 0. The arithmetic is unchecked, so overflow wraps instead of throwing. If only
        // Type is set, with hash h, the six later steps give h times 397 to the sixth power,
        // wrapped to 32 bits. Changing any property changes the hash, so an instance should not be
        // mutated while it is a key in a hash set.
        hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        hash = (hash * 397) ^ (Type != null ? Type.GetHashCode() : 0);
        hash = (hash * 397) ^ (Sender != null ? Sender.GetHashCode() : 0);
        hash = (hash * 397) ^ (Recipient != null ? Recipient.GetHashCode() : 0);
        hash = (hash * 397) ^ (Metadata != null ? Thrift.Collections.TCollections.GetHashCode(Metadata) : 0);
        hash = (hash * 397) ^ (Sent != null ? Sent.GetHashCode() : 0);
        hash = (hash * 397) ^ (Claimed != null ? Claimed.GetHashCode() : 0);
        hash = (hash * 397) ^ (Future != null ? Future.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Gift(");
      // __first puts ", " only between printed properties, and null properties are left out.
      // Metadata prints through Dictionary's own ToString, not entry by entry.
      bool __first = true;
      if (Ref != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ref: ");
        __sb.Append(Ref);
      }
      if (Type != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Sender != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sender: ");
        __sb.Append(Sender);
      }
      if (Recipient != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Recipient: ");
        __sb.Append(Recipient);
      }
      if (Metadata != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Metadata: ");
        __sb.Append(Metadata);
      }
      if (Sent != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sent: ");
        __sb.Append(Sent);
      }
      if (Claimed != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Claimed: ");
        __sb.Append(Claimed);
      }
      if (Future != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Future: ");
        __sb.Append(Future);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
