/*
 * Holds one string, Secret, and moves it to and from a Thrift protocol as a struct whose only
 * field is ID 1, typed String. Write emits that field only when Secret is non-null, and Read fails
 * unless it meets the field. Secret therefore has to be set before writing for the output to be
 * read back by Read. Equals, GetHashCode and ToString all work from Secret alone.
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
  public class FakeValidation : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public FakeValidation() {
    }

    public FakeValidation(string secret) : this() {
      this.Secret = secret;
    }

    public string Secret { get; set; }

    /// <summary>
    /// Loops over fields until the Stop marker. A String-typed field 1 fills Secret, while any
    /// other ID, or a field 1 of another type, is skipped by type so the stream stays aligned. A
    /// field 1 seen twice keeps the last value. INVALID_DATA is thrown only after ReadStructEnd,
    /// when no String field 1 has arrived.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_secret = false;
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
              Secret = iprot.ReadString();
              isset_secret = true;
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
      if (!isset_secret)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FakeValidation");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Secret != null) {
        field.Name = "secret";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Secret);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as FakeValidation;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Secret, other.Secret);
    }

    /// <summary>
    /// With a single field the multiply by 397 acts on 0, so the result is just Secret's own string
    /// hash, or 0 when Secret is null.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Secret != null ? Secret.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("FakeValidation(");
      bool __first = true;
      if (Secret != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Secret: ");
        __sb.Append(Secret);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
