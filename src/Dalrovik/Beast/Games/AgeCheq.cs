/*
 * Wraps a single required string Pin as a Thrift struct that Read, Write, Equals, GetHashCode and
 * ToString all handle.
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
  /// Thrift struct with one required string field, Pin, at field ID 1.
  /// </summary>
  public class AgeCheq : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AgeCheq() {
    }

    /// <summary>
    /// Stores the given string; passing null makes Write omit the field, which a later Read
    /// rejects.
    /// </summary>
    public AgeCheq(string pin) : this() {
      this.Pin = pin;
    }

    public string Pin { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_pin = false;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              // Only a String-typed field 1 sets Pin. A repeated field 1 overwrites the earlier
              // value.
              Pin = iprot.ReadString();
              isset_pin = true;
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
      // Missing or mistyped Pin throws INVALID_DATA after the struct has been fully read.
      if (!isset_pin)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AgeCheq");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Pin writes an empty struct of just the Stop marker.
      if (Pin != null) {
        field.Name = "pin";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Pin);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as AgeCheq;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Pin, other.Pin);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With one field, the hash is the string's own hash code (0*397 ^ h = h), or 0 when Pin is
        // null.
        hash = (hash * 397) ^ (Pin != null ? Pin.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("AgeCheq(");
      bool __first = true;
      // A null Pin prints "AgeCheq()".
      if (Pin != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Pin: ");
        __sb.Append(Pin);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
