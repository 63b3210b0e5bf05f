/*
 * Carries one item record over a Thrift protocol stream: a required reference, a type string and a
 * state, plus optional opaque metadata bytes. Read walks the fields by ID until the stop marker,
 * then throws if any of the three required fields never arrived. Write emits the reference fields
 * only when they are non-null and always emits the state. Equals and GetHashCode compare the same
 * four values, so two instances read from identical bytes are equal and hash alike. ToString lists
 * the present fields for logging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.TradeMarket
{
  /// <summary>
  /// Values are plain settable properties with no validation; the required-field rule is checked
  /// only when Read finishes, never on construction or assignment.
  /// </summary>
  public class PlaceholderItem : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public PlaceholderItem() {
    }

    /// <summary>
    /// Sets the three fields Read insists on; Metadata stays null, and Write then leaves it out.
    /// </summary>
    public PlaceholderItem(Dalrovik.Beast.TradeMarket.ItemRef Ref, string type, Dalrovik.Beast.TradeMarket.ItemState state) : this() {
      this.Ref = Ref;
      this.Type = type;
      this.State = state;
    }

    public Dalrovik.Beast.TradeMarket.ItemRef Ref { get; set; }

    public string Type { get; set; }

    public Dalrovik.Beast.TradeMarket.ItemState State { get; set; }

    public byte[] Metadata { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // There is one flag per required field; Metadata has none because its absence is allowed.
      bool isset_Ref = false;
      bool isset_type = false;
      bool isset_state = false;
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
          // A known ID with another wire type is skipped like an unknown one and leaves its flag
          // false, so a required field sent with the wrong type fails the checks after the loop.
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh ItemRef is built on every occurrence, so if the field repeats, the last
              // copy wins.
              Ref = new Dalrovik.Beast.TradeMarket.ItemRef();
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Any 32-bit value is cast, including ones that name no ItemState member; no range
              // check is made.
              State = (Dalrovik.Beast.TradeMarket.ItemState)iprot.ReadI32();
              isset_state = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Binary data travels with the String wire type, which is why String is the type
            // checked before ReadBinary.
            if (field.Type == Thrift.Protocol.TType.String) {
              Metadata = iprot.ReadBinary();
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
      // These checks run only after the stop marker, so the whole struct has been consumed from
      // the stream before a missing field is reported.
      if (!isset_Ref)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_state)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PlaceholderItem");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Ref or Type is simply omitted; the written struct then lacks a required field and
      // Read on it throws INVALID_DATA, so set both before writing anything meant to be read back.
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
      // State is a value type and is always written; when it was never assigned, it carries the
      // enum's zero value.
      field.Name = "state";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Metadata);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PlaceholderItem;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(Type, other.Type)
        && System.Object.Equals(State, other.State)
        && TCollections.Equals(Metadata, other.Metadata);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies the running hash by 397 and XORs in the next field, inside
        // unchecked so overflow wraps instead of throwing. With Ref and Type null, the first two
        // steps leave 0, and the result is the state's hash times 397, XOR the metadata hash (0
        // when Metadata is null).
        hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        hash = (hash * 397) ^ (Type != null ? Type.GetHashCode() : 0);
        hash = (hash * 397) ^ State.GetHashCode();
        hash = (hash * 397) ^ (Metadata != null ? TCollections.GetHashCode(Metadata) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("PlaceholderItem(");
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
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("State: ");
      __sb.Append(State);
      if (Metadata != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Metadata: ");
        // Appending a byte array prints its type name, not its bytes.
        __sb.Append(Metadata);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
