/*
 * Carries one string, DalrovikId, as required field 1 of a Thrift struct. Read throws unless that
 * string arrives; Write omits it when null, and Equals and GetHashCode go by the string's value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Accounts
{
  public class DalrovikValidation : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public DalrovikValidation() {
    }

    public DalrovikValidation(string dalrovikId) : this() {
      this.DalrovikId = dalrovikId;
    }

    public string DalrovikId { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Remains false when field 1 is missing or has a non-string type and is skipped, which makes
      // Read throw INVALID_DATA.
      bool isset_dalrovikId = false;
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
              // A repeated field 1 overwrites the earlier value. An empty string still counts as
              // present.
              DalrovikId = iprot.ReadString();
              isset_dalrovikId = true;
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
      if (!isset_dalrovikId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DalrovikValidation");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Null leaves the field out entirely, and Read of the result would then throw.
      if (DalrovikId != null) {
        field.Name = "dalrovikId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DalrovikId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DalrovikValidation;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two nulls as equal and otherwise compares the strings by value.
      return System.Object.Equals(DalrovikId, other.DalrovikId);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Equal to the string's hash, since (0 * 397) ^ h is h, or 0 when the id is null.
        hash = (hash * 397) ^ (DalrovikId != null ? DalrovikId.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("DalrovikValidation(");
      bool __first = true;
      if (DalrovikId != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DalrovikId: ");
        // The id is printed as is, without quotes, so an empty value shows as "DalrovikId: ".
        __sb.Append(DalrovikId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
