/*
 * Wraps a single required 32-bit integer, converts it to and from a Thrift protocol stream, and
 * bases value equality, hashing and the text form on that one number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class Stats : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Stats() {
    }

    public Stats(int average) : this() {
      this.Average = average;
    }

    public int Average { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Average is an int and cannot be null, so this flag is the only sign that field 1 arrived.
      // Without it, a missing field would leave Average at its previous value, which is 0 on a
      // fresh instance.
      bool isset_average = false;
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
            // Field 1 counts only when it is typed I32. Any other type is skipped, which leaves
            // the flag false and makes Read throw.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Average = iprot.ReadI32();
              isset_average = true;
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
      if (!isset_average)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Stats");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Average is written unconditionally, since a value type has no null to signal absence.
      field.Name = "average";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Average);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Stats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Average, other.Average);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // From a zero start the fold gives the value itself: Average 5 yields (0 * 397) ^ 5 = 5.
        hash = (hash * 397) ^ Average.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Stats(");
      bool __first = true;
      // __first is true at this point, so no comma precedes the only field. Average 5 prints as
      // Stats(Average: 5).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Average: ");
      __sb.Append(Average);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
