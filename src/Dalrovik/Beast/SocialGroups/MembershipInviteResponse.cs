/*
 * Carries one required boolean answer as a Thrift struct, with Accept as field 1 of type Bool.
 * Write always emits that field. Read rejects input that lacks it, so a round trip through a
 * Thrift protocol keeps the value. Equals, GetHashCode and ToString all depend on Accept alone.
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
  public class MembershipInviteResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public MembershipInviteResponse() {
    }

    /// <summary>
    /// Sets Accept after the parameterless constructor runs. The parameterless form leaves Accept
    /// false, and Write still sends that false as a real value.
    /// </summary>
    public MembershipInviteResponse(bool accept) : this() {
      this.Accept = accept;
    }

    public bool Accept { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Set only when field 1 arrives with the Bool type. A field 1 of any other type is skipped
      // and leaves this false, so Read throws INVALID_DATA once the struct has been consumed.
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              Accept = iprot.ReadBool();
              isset_accept = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped rather than rejected, so input carrying extra fields
          // still decodes.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_accept)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipInviteResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "accept";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Accept);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MembershipInviteResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Accept, other.Accept);
    }

    /// <summary>
    /// bool.GetHashCode gives 1 for true and 0 for false, so the result is 0 * 397 ^ 1 = 1 when
    /// accepted and 0 ^ 0 = 0 when not.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ Accept.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MembershipInviteResponse(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Accept: ");
      __sb.Append(Accept);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
