using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// A directive to change a games role
  /// 
  /// This can be to promote or demote a member.
  /// 
  /// NOTE: For membership requests, this structure is playing a double
  /// duty as the response object. The neq role is what the role of the
  /// member was after the change.
  /// </summary>
  public class RoleChange : TAbstractBase, TBase {

    /// <summary>
    /// Parameterless constructor used by Read; GameRef and NewRole must be set before Write.
    /// </summary>
    public RoleChange() {
    }

    public RoleChange(Dalrovik.Beast.Games.GameRef gameRef, GroupMemberRole newRole) : this() {
      this.GameRef = gameRef;
      this.NewRole = newRole;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    /// <summary>
    /// The new role
    /// 
    /// NOTE: For membership requests, this is the requested new role, but
    /// in some group types the role may not match the request because the
    /// authority model has to be respected by the service controlling
    /// the group. Do not assume that this new role has been applied. It
    /// might not have been.
    /// </summary>
    public GroupMemberRole NewRole { get; set; }

    public void Read (TProtocol iprot)
    {
      // Both fields are required; a RoleChange without a target or a role is rejected.
      bool isset_gameRef = false;
      bool isset_newRole = false;
      TField field;
      iprot.ReadStructBegin();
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
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast straight to the enum with no range check, so an unknown value
              // is kept as an undefined GroupMemberRole.
              NewRole = (GroupMemberRole)iprot.ReadI32();
              isset_newRole = true;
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
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_newRole)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Both fields are always written; a null GameRef throws before newRole is written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RoleChange");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "gameRef";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "newRole";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Written as its underlying integer, so enum member values must stay stable for peers to
      // agree.
      oprot.WriteI32((int)NewRole);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      RoleChange other = that as RoleChange;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return 
        System.Object.Equals(GameRef, other.GameRef) && 
        System.Object.Equals(NewRole, other.NewRole);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // GameRef is dereferenced without a null check, so an unpopulated instance throws here.
        hashcode = (hashcode * 397) ^ (GameRef.GetHashCode());
        hashcode = (hashcode * 397) ^ (NewRole.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RoleChange(");
      __sb.Append(", GameRef: ");
      __sb.Append(GameRef== null ? "<null>" : GameRef.ToString());
      __sb.Append(", NewRole: ");
      __sb.Append(NewRole);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
