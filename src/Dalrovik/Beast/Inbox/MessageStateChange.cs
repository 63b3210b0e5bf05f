/*
 * Pairs a MessageId with a MessageState and carries the pair over a Thrift protocol. Read walks
 * the struct field by field, keeps field 1 as the nested id and field 2 as a 32-bit state, skips
 * anything else, and throws INVALID_DATA once the struct ends if either was absent. Write emits
 * the same ids in order and then a stop marker, so Read accepts its output only when Id is set.
 * Equals, GetHashCode and ToString all work from these same two values.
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
  public class MessageStateChange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public MessageStateChange() {
    }

    public MessageStateChange(Dalrovik.Beast.Messaging.MessageId id, Dalrovik.Beast.Messaging.MessageState state) : this() {
      this.Id = id;
      this.State = state;
    }

    public Dalrovik.Beast.Messaging.MessageId Id { get; set; }

    public Dalrovik.Beast.Messaging.MessageState State { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_state = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop-typed header ends the struct and carries no id, so the loop must exit before the
        // switch looks at field.ID.
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Id = new Dalrovik.Beast.Messaging.MessageId();
              Id.Read(iprot);
              isset_id = true;
            } else {
              // A known id with the wrong wire type is skipped, not misread, which keeps the
              // protocol at the next header; its flag stays false, so the struct is rejected
              // afterwards.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Any 32-bit value is cast, including ones with no named MessageState member; no
              // range check happens here.
              State = (Dalrovik.Beast.Messaging.MessageState)iprot.ReadI32();
              isset_state = true;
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
      // Both checks run after ReadStructEnd, so the whole struct is consumed even when it is then
      // rejected.
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_state)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MessageStateChange");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Id is left out of the output, and Read treats a missing id as invalid, so Id must
      // be set before writing.
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Id.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "state";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MessageStateChange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(State, other.State);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Hash starts at 0, so this step just yields Id's hash; an Id hash of 5 and a State hash
        // of 2 give (5*397)^2 = 1987. Unchecked lets the multiply wrap rather than throw.
        hash = (hash * 397) ^ (Id != null ? Id.GetHashCode() : 0);
        hash = (hash * 397) ^ State.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MessageStateChange(");
      bool __first = true;
      if (Id != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("State: ");
      __sb.Append(State);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
