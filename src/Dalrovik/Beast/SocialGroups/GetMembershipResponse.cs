/*
 * Wraps an optional Member, named Membership, for a Thrift protocol. Unlike the other messages
 * here, Read has no required-field check. If field 1 is absent or arrives with another wire type,
 * Membership keeps whatever value it held before, which is null on a fresh instance. Write omits
 * the field when Membership is null, so a round trip of an empty response yields an empty
 * response.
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
  public class GetMembershipResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetMembershipResponse() {
    }

    public Dalrovik.Beast.SocialGroups.Member Membership { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
            // Only a struct-typed field 1 replaces Membership. The new Member is filled by its own
            // Read.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Membership = new Dalrovik.Beast.SocialGroups.Member();
              Membership.Read(iprot);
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
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetMembershipResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Membership != null) {
        field.Name = "membership";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Membership.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetMembershipResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Membership, other.Membership);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // A null Membership hashes to 0. Two empty responses are equal because Object.Equals
        // treats two nulls as equal.
        hash = (hash * 397) ^ (Membership != null ? Membership.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetMembershipResponse(");
      bool __first = true;
      if (Membership != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Membership: ");
        __sb.Append(Membership);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
