/*
 * Holds any of eight kinds of change to game state: set, multi-set, safe remove, remove, append,
 * pop from front, pop from back and remove from set. Each kind sits in its own optional nested
 * struct, and the whole is converted to and from the Thrift wire format. Read routes field IDs 1
 * through 8 to the matching property and builds each through that type's Read. No field is
 * required, so an empty struct reads without error. Write emits every non-null property in ID
 * order, and nothing here limits how many are set at once, so a consumer must check each property.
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
  public class StateChange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// A new object has every property null, and Write on it emits only the stop marker.
    /// </summary>
    public StateChange() {
    }

    /// <summary>
    /// This property is written as field 1 under the wire name set_.
    /// </summary>
    public Dalrovik.Beast.Games.SetStateChange Set_ { get; set; }

    public Dalrovik.Beast.Games.SetMultiStateChange SetMulti { get; set; }

    public Dalrovik.Beast.Games.RemoveSafeStateChange RemoveSafe { get; set; }

    public Dalrovik.Beast.Games.RemoveStateChange Remove { get; set; }

    public Dalrovik.Beast.Games.AppendStateChange Append { get; set; }

    /// <summary>
    /// PopFront and PopBack share the PopStateChange type. Only the field ID, 6 or 7, tells them
    /// apart on the wire, so swapping the IDs would swap their meaning.
    /// </summary>
    public Dalrovik.Beast.Games.PopStateChange PopFront { get; set; }

    public Dalrovik.Beast.Games.PopStateChange PopBack { get; set; }

    public Dalrovik.Beast.Games.RemoveFromSetStateChange RemoveFromSet { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // There are no isset flags here because every field of this struct is optional.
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
              // Each case builds a new object before reading, so a repeated ID keeps only the last
              // value. A field of the wrong type is skipped, which leaves the property as it was.
              Set_ = new Dalrovik.Beast.Games.SetStateChange();
              Set_.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              SetMulti = new Dalrovik.Beast.Games.SetMultiStateChange();
              SetMulti.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              RemoveSafe = new Dalrovik.Beast.Games.RemoveSafeStateChange();
              RemoveSafe.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Remove = new Dalrovik.Beast.Games.RemoveStateChange();
              Remove.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Append = new Dalrovik.Beast.Games.AppendStateChange();
              Append.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PopFront = new Dalrovik.Beast.Games.PopStateChange();
              PopFront.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              PopBack = new Dalrovik.Beast.Games.PopStateChange();
              PopBack.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              RemoveFromSet = new Dalrovik.Beast.Games.RemoveFromSetStateChange();
              RemoveFromSet.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Any ID outside 1 to 8 is skipped, so a change kind this class does not handle is
            // dropped and the result may have every property null.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("StateChange");
      oprot.WriteStructBegin(struc);
      // This one TField object is reused, with its name, type and ID overwritten before each
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Properties are written in field-ID order, and every one that is set gets written, not only
      // the first.
      if (Set_ != null) {
        field.Name = "set_";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Set_.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SetMulti != null) {
        field.Name = "setMulti";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SetMulti.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RemoveSafe != null) {
        field.Name = "removeSafe";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        RemoveSafe.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Remove != null) {
        field.Name = "remove";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Remove.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Append != null) {
        field.Name = "append";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Append.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PopFront != null) {
        field.Name = "popFront";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        PopFront.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PopBack != null) {
        field.Name = "popBack";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        PopBack.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RemoveFromSet != null) {
        field.Name = "removeFromSet";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        RemoveFromSet.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as StateChange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each property goes through Object.Equals, which treats two nulls as equal and otherwise
      // calls the left value's Equals. Equality therefore rests on each nested type's own Equals.
      return System.Object.Equals(Set_, other.Set_)
        && System.Object.Equals(SetMulti, other.SetMulti)
        && System.Object.Equals(RemoveSafe, other.RemoveSafe)
        && System.Object.Equals(Remove, other.Remove)
        && System.Object.Equals(Append, other.Append)
        && System.Object.Equals(PopFront, other.PopFront)
        && System.Object.Equals(PopBack, other.PopBack)
        && System.Object.Equals(RemoveFromSet, other.RemoveFromSet);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // There are eight rounds of multiply-by-397 and XOR, and a null contributes 0. With only
        // Remove set, to a value with hash r, the result is r times 397 to the fourth power,
        // wrapped at 32 bits, because Append, PopFront, PopBack and RemoveFromSet each multiply
        // once more.
        hash = (hash * 397) ^ (Set_ != null ? Set_.GetHashCode() : 0);
        hash = (hash * 397) ^ (SetMulti != null ? SetMulti.GetHashCode() : 0);
        hash = (hash * 397) ^ (RemoveSafe != null ? RemoveSafe.GetHashCode() : 0);
        hash = (hash * 397) ^ (Remove != null ? Remove.GetHashCode() : 0);
        hash = (hash * 397) ^ (Append != null ? Append.GetHashCode() : 0);
        hash = (hash * 397) ^ (PopFront != null ? PopFront.GetHashCode() : 0);
        hash = (hash * 397) ^ (PopBack != null ? PopBack.GetHashCode() : 0);
        hash = (hash * 397) ^ (RemoveFromSet != null ? RemoveFromSet.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("StateChange(");
      bool __first = true;
      if (Set_ != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Set_: ");
        // Nested values print through their own ToString, so their text appears inside this one's
        // parentheses.
        __sb.Append(Set_);
      }
      if (SetMulti != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SetMulti: ");
        __sb.Append(SetMulti);
      }
      if (RemoveSafe != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemoveSafe: ");
        __sb.Append(RemoveSafe);
      }
      if (Remove != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Remove: ");
        __sb.Append(Remove);
      }
      if (Append != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Append: ");
        __sb.Append(Append);
      }
      if (PopFront != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PopFront: ");
        __sb.Append(PopFront);
      }
      if (PopBack != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PopBack: ");
        __sb.Append(PopBack);
      }
      if (RemoveFromSet != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemoveFromSet: ");
        __sb.Append(RemoveFromSet);
      }
      // With no property set, the text is just "StateChange()".
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
