/*
 * Wraps a single string, InstallId, as required field 1 of a Thrift struct. Read accepts any
 * string value for it and throws INVALID_DATA if it never arrives with string type; Write skips it
 * when null.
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
  public class DeviceValidation : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public DeviceValidation() {
    }

    public DeviceValidation(string installId) : this() {
      this.InstallId = installId;
    }

    public string InstallId { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Set only by a field 1 of string type. A differently typed field 1 is skipped and leaves
      // this false.
      bool isset_installId = false;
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
              // A later field 1 overwrites an earlier one, and an empty string still satisfies the
              // requirement.
              InstallId = iprot.ReadString();
              isset_installId = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown IDs are skipped whole so parsing stays aligned.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_installId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeviceValidation");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null InstallId yields an empty struct that Read rejects.
      if (InstallId != null) {
        field.Name = "installId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(InstallId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DeviceValidation;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares by string value, and two nulls are equal.
      return System.Object.Equals(InstallId, other.InstallId);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // The hash reduces to the string's own hash, or 0 for null, since it starts from 0.
        hash = (hash * 397) ^ (InstallId != null ? InstallId.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("DeviceValidation(");
      bool __first = true;
      if (InstallId != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InstallId: ");
        // Appended without quoting or escaping.
        __sb.Append(InstallId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
