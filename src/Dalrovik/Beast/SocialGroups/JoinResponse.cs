/*
 * Wraps one required Member under field ID 1 for Thrift serialization. Read throws
 * TProtocolException with INVALID_DATA when no struct-typed field 1 arrived. Write and GetHashCode
 * expect Membership to be set, because both dereference it directly. Reading this type also reads
 * the nested Member and, through it, that Member's permissions.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class JoinResponse : TAbstractBase, TBase
  {
    public JoinResponse() {}

    public JoinResponse(Member membership) : this() {
      Membership = membership;
    }

    public Member Membership { get; set; }

    public void Read (TProtocol iprot)
    {
      // Becomes true only when field 1 arrives with the struct wire type. A field 1 of any other
      // type is skipped and leaves this false.
      bool isset_membership = false;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        short fieldId = field.ID;
        switch (fieldId)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Membership = new Member();
              Membership.Read(iprot);
              isset_membership = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The check runs after ReadStructEnd, so the whole struct has been consumed from the stream
      // before the exception is thrown.
      if (!isset_membership)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("JoinResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "membership";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Membership.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as JoinResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Defers to Member's own Equals through Object.Equals, which also counts two null values as
      // equal.
      return System.Object.Equals(Membership, other.Membership);
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ Membership.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("JoinResponse(");
      __sb.Append(", Membership: ");
      __sb.Append(Membership== null ? "<null>" : Membership.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
