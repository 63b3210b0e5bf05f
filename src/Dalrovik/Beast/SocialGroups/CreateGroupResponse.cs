/*
 * Carries the single group returned when a group is created and moves it to and from a Thrift
 * protocol stream. Read accepts field 1 only when it is a struct, skips everything else, and
 * throws INVALID_DATA if no group was read. Write emits the group as field 1 followed by the stop
 * marker, so Group must be set before writing.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Dalrovik.Beast.SocialGroups;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Used by CreateGroupRequest.
  /// </summary>
  public class CreateGroupResponse : TAbstractBase, TBase
  {

    public CreateGroupResponse()
    {
    }

    public CreateGroupResponse(Group group) : this()
    {
      this.Group = group;
    }

    /// <summary>
    /// The newly created group
    /// </summary>
    public Group Group { get; set; }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      bool isset_group = false;
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A new Group is built and filled from the nested struct, replacing any earlier
              // value if ID 1 repeats.
              Group = new Group();
              Group.Read(iprot);
              isset_group = true;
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
      // A response without a readable group is rejected, after its struct end has already been
      // consumed.
      if (!isset_group)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CreateGroupResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "group";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Group.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CreateGroupResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Group, other.Group);
    }

    /// <summary>
    /// With one member the result is 0*397 XOR the group's hash, which is just Group.GetHashCode().
    /// A null Group throws here, whereas Equals tolerates it.
    /// </summary>
    public override int GetHashCode() {
      int ret = 0;
      ret = (ret * 397) ^ (this.Group.GetHashCode());
      return ret;
    }

    public override string ToString() {
      var __sb = new StringBuilder("CreateGroupResponse(");
      __sb.Append(", Group: ");
      __sb.Append(this.Group== null ? "<null>" : this.Group.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
