/*
 * Carries one string code as a Thrift struct. Read and Write map it to field 1, and Equals,
 * GetHashCode and ToString are all keyed on that one value. Read insists that the field arrives,
 * while Write leaves it out when Code is null, so a LinkCode with a null Code writes a struct that
 * Read rejects with INVALID_DATA.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.LinkCodes
{
  public class LinkCode : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public LinkCode() {
    }

    public LinkCode(string code) : this() {
      this.Code = code;
    }

    public string Code { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Becomes true only when field 1 arrives typed as a string; a field 1 of any other type is
      // skipped and leaves it false.
      bool isset_code = false;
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
              Code = iprot.ReadString();
              isset_code = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown field ids are skipped rather than rejected, so a struct with extra fields
            // still parses.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Checked only after the stop marker, so the position of field 1 in the stream does not
      // matter; if no valid code was seen, Read throws TProtocolException with INVALID_DATA.
      if (!isset_code)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LinkCode");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Code != null) {
        field.Name = "code";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Code);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when their Code strings are equal, and two null codes count as
    /// equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as LinkCode;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Code, other.Code);
    }

    /// <summary>
    /// The seed is 0, so the result is simply Code.GetHashCode(), because 0 * 397 ^ h is h; a null
    /// Code hashes to 0.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Code != null ? Code.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// For Code "abc" this gives LinkCode(Code: abc); for a null Code it gives LinkCode().
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("LinkCode(");
      bool __first = true;
      if (Code != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Code: ");
        __sb.Append(Code);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
