/*
 * Carries a requestor GameRef as field 1 and a boolean accept flag as field 2; it appears as field
 * 7 of MembershipRequestActionRequest. Read requires both fields and throws INVALID_DATA after the
 * struct ends if either is missing or arrived with another wire type. Write always emits Accept
 * but emits Requestor only when it is non-null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class MembershipResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public MembershipResponse() {
    }

    /// <summary>
    /// Without this constructor, Accept defaults to false and Requestor to null.
    /// </summary>
    public MembershipResponse(Dalrovik.Beast.Games.GameRef requestor, bool accept) : this() {
      this.Requestor = requestor;
      this.Accept = accept;
    }

    public Dalrovik.Beast.Games.GameRef Requestor { get; set; }

    public bool Accept { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Flags are set only on a wire-type match. Repeated IDs simply overwrite, so the last
      // occurrence of each field is kept.
      bool isset_requestor = false;
      bool isset_accept = false;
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
              Requestor = new Dalrovik.Beast.Games.GameRef();
              Requestor.Read(iprot);
              isset_requestor = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Accept = iprot.ReadBool();
              isset_accept = true;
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
      if (!isset_requestor)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_accept)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Requestor is left out of the output even though Read requires it, so such output
      // fails to read back.
      if (Requestor != null) {
        field.Name = "requestor";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Requestor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Accept has no null state and is written on every call, after Requestor, which keeps the ID
      // order 1 then 2.
      field.Name = "accept";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Accept);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MembershipResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Requestor, other.Requestor)
        && System.Object.Equals(Accept, other.Accept);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With a null Requestor the hash is 0 * 397 ^ 1 = 1 when Accept is true and 0 when it is
        // false. Otherwise the Requestor hash is multiplied by 397, with wraparound, before Accept
        // is mixed in.
        hash = (hash * 397) ^ (Requestor != null ? Requestor.GetHashCode() : 0);
        hash = (hash * 397) ^ Accept.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MembershipResponse(");
      bool __first = true;
      if (Requestor != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Requestor: ");
        __sb.Append(Requestor);
      }
      // The comma appears only when Requestor was printed, so a null Requestor gives
      // MembershipResponse(Accept: True).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Accept: ");
      __sb.Append(Accept);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
