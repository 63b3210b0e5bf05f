/*
 * Carries a single Group through a Thrift protocol. Read rebuilds the group from field 1 of a
 * struct, and Write emits that field only when Group is non-null. Equals, GetHashCode and ToString
 * all look only at Group, so two responses with equal groups compare and hash alike.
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
  public class GetGroupResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGroupResponse() {
    }

    public GetGroupResponse(Dalrovik.Beast.SocialGroups.Group group) : this() {
      this.Group = group;
    }

    public Dalrovik.Beast.SocialGroups.Group Group { get; set; }

    /// <summary>
    /// Reads fields until the Stop marker. Field 1 is read only when it arrives as a struct; any
    /// other ID, or a field 1 of another wire type, is skipped. If no usable field 1 was seen, a
    /// TProtocolException with INVALID_DATA is thrown after ReadStructEnd.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_group = false;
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
              Group = new Dalrovik.Beast.SocialGroups.Group();
              Group.Read(iprot);
              isset_group = true;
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
      if (!isset_group)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Group must be set before writing for the output to pass Read. A null Group leaves field 1
    /// out entirely, and only the Stop marker is written.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroupResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Group != null) {
        field.Name = "group";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Group.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetGroupResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Group, other.Group);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With one field the hash is just Group's hash, because 0 * 397 is 0 and 0 ^ h is h. A
        // null Group hashes to 0.
        hash = (hash * 397) ^ (Group != null ? Group.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGroupResponse(");
      bool __first = true;
      if (Group != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Group: ");
        __sb.Append(Group);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
