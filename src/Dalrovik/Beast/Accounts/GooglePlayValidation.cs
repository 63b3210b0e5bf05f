/*
 * Holds one string, AuthToken, and encodes it as the sole Thrift field, ID 1 of type String, which
 * Read requires. Write leaves the field out when AuthToken is null, so the token must be set for
 * the output to pass Read. Equals, GetHashCode and ToString are built from AuthToken alone.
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
  public class GooglePlayValidation : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GooglePlayValidation() {
    }

    public GooglePlayValidation(string authToken) : this() {
      this.AuthToken = authToken;
    }

    public string AuthToken { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_authToken = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        // Unknown IDs are skipped by their wire type, so extra fields in the input do not stop
        // this reader. A field 1 with a non-String type is skipped too and counts as absent.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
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
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GooglePlayValidation");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (AuthToken != null) {
        field.Name = "authToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GooglePlayValidation;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals handles nulls: two null tokens are equal, a single null is not, and
      // otherwise string value equality applies.
      return System.Object.Equals(AuthToken, other.AuthToken);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // This is AuthToken's string hash, since 0*397 is 0, or 0 when the token is null.
        hash = (hash * 397) ^ (AuthToken != null ? AuthToken.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GooglePlayValidation(");
      bool __first = true;
      if (AuthToken != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AuthToken: ");
        __sb.Append(AuthToken);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
