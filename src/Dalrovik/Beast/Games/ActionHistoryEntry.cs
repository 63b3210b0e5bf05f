/*
 * Pairs a 64-bit sequence number with one Action as a Thrift struct. Both fields are required when
 * read. Read parses by field ID, skips unknown or mistyped fields, and throws if either is
 * missing. Write always sends the number and sends the Action only if it is non-null.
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
  /// <summary>
  /// Thrift struct holding a sequence number and the Action it is tied to.
  /// </summary>
  public class ActionHistoryEntry : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ActionHistoryEntry() {
    }

    public ActionHistoryEntry(long actionSequenceId, Dalrovik.Beast.Games.Action action) : this() {
      this.ActionSequenceId = actionSequenceId;
      this.Action = action;
    }

    /// <summary>
    /// Wire field ID 1, type I64. As a value type it is always written, with the default 0 if never
    /// set.
    /// </summary>
    public long ActionSequenceId { get; set; }

    public Dalrovik.Beast.Games.Action Action { get; set; }

    /// <summary>
    /// Reads fields until Stop and then requires both fields. The nested Action applies its own
    /// required checks, so a bad inner Action throws from within this call.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_actionSequenceId = false;
      bool isset_action = false;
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
            if (field.Type == Thrift.Protocol.TType.I64) {
              // Read only when the wire type is I64. Any other type is skipped, leaving the flag
              // false and causing the throw below.
              ActionSequenceId = iprot.ReadI64();
              isset_actionSequenceId = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Action = new Dalrovik.Beast.Games.Action();
              Action.Read(iprot);
              isset_action = true;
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
      // Checked only after the whole struct has been consumed, so the stream stays aligned even
      // when the data is rejected.
      if (!isset_actionSequenceId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_action)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ActionHistoryEntry");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "actionSequenceId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Written unconditionally because a long can never be null.
      oprot.WriteI64(ActionSequenceId);
      oprot.WriteFieldEnd();
      if (Action != null) {
        field.Name = "action";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Action.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ActionHistoryEntry;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the number by value and the Action by Object.Equals, which calls Action.Equals
      // when both are non-null.
      return System.Object.Equals(ActionSequenceId, other.ActionSequenceId)
        && System.Object.Equals(Action, other.Action);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: ActionSequenceId 2 gives 0*397^2 = 2. A null Action then gives 2*397^0 = 794.
        hash = (hash * 397) ^ ActionSequenceId.GetHashCode();
        hash = (hash * 397) ^ (Action != null ? Action.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// ActionSequenceId is always printed first, and Action only when non-null, giving for example
    /// "ActionHistoryEntry(ActionSequenceId: 2)".
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ActionHistoryEntry(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ActionSequenceId: ");
      __sb.Append(ActionSequenceId);
      if (Action != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Action: ");
        __sb.Append(Action);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
