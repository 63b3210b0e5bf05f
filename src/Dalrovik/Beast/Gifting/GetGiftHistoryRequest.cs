/*
 * Carries a gift-history request whose only field is a required game reference, Principal, sent as
 * struct field 1. Read throws INVALID_DATA when that field never arrives with struct type, and
 * Write leaves it out when Principal is null. Equality and hashing follow Principal's own Equals
 * and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Gifting
{
  public class GetGiftHistoryRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGiftHistoryRequest() {
    }

    /// <summary>
    /// Read requires Principal, so pass a non-null value if the written struct must read back.
    /// </summary>
    public GetGiftHistoryRequest(Dalrovik.Beast.Games.GameRef principal) : this() {
      this.Principal = principal;
    }

    public Dalrovik.Beast.Games.GameRef Principal { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_principal = false;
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
              // A new GameRef is built each time field 1 appears, so a repeated field replaces the
              // earlier value.
              Principal = new Dalrovik.Beast.Games.GameRef();
              Principal.Read(iprot);
              isset_principal = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so a struct carrying extra fields still reads.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The exception is raised only after the whole struct, including its Stop marker, has been
      // consumed.
      if (!isset_principal)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGiftHistoryRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Principal writes an empty struct, which Read then rejects.
      if (Principal != null) {
        field.Name = "principal";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Principal.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetGiftHistoryRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Principal, other.Principal);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // The result is 0 when Principal is null and otherwise Principal's hash, since 0*397 xor h
        // equals h.
        hash = (hash * 397) ^ (Principal != null ? Principal.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGiftHistoryRequest(");
      bool __first = true;
      if (Principal != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Principal: ");
        __sb.Append(Principal);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
