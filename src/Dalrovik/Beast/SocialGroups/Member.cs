/*
 * Carries four required values: a GameRef, a SocialGroupRef, a GroupMemberRole and a
 * MemberPermissions. They travel as Thrift fields 1 to 4. Read fills each property from the
 * matching ID and wire type, then throws TProtocolException with INVALID_DATA if any of the four
 * did not arrive. Write always emits all four in ID order and needs the three struct properties to
 * be non-null. JoinResponse nests one Member, and Member nests a MemberPermissions, so reading
 * either outer type reads these in turn.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class Member : TAbstractBase, TBase
  {
    public Member() {}

    /// <summary>
    /// Sets all four required values in one call, so the instance has everything that Write and
    /// GetHashCode dereference, as long as the arguments are not null.
    /// </summary>
    public Member(Dalrovik.Beast.Games.GameRef _ref, SocialGroupRef groupRef, GroupMemberRole role, MemberPermissions permissions) : this() {
      Ref = _ref;
      GroupRef = groupRef;
      Role = role;
      Permissions = permissions;
    }

    public Dalrovik.Beast.Games.GameRef Ref { get; set; }

    public SocialGroupRef GroupRef { get; set; }

    public GroupMemberRole Role { get; set; }

    public MemberPermissions Permissions { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per required field. Each becomes true only when its field arrives with the
      // expected wire type. A repeated field overwrites the property, and the flag stays true.
      bool isset_ref = false;
      bool isset_groupRef = false;
      bool isset_role = false;
      bool isset_permissions = false;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Ref = new Dalrovik.Beast.Games.GameRef();
              Ref.Read(iprot);
              isset_ref = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              GroupRef = new SocialGroupRef();
              GroupRef.Read(iprot);
              isset_groupRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The int is cast to the enum without a range check, so a number that matches no
              // named GroupMemberRole value is still stored.
              Role = (GroupMemberRole)iprot.ReadI32();
              isset_role = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Permissions = new MemberPermissions();
              Permissions.Read(iprot);
              isset_permissions = true;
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
      // The four checks run after the struct end and in ID order, so the first missing field in
      // that order triggers the exception. The exception is built with the INVALID_DATA type only,
      // so it does not say which field was missing.
      if (!isset_ref)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_groupRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_role)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_permissions)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Member");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for all four fields. Its name, type and ID are overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      field.Name = "ref";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "groupRef";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      GroupRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "role";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // Role is sent as its underlying int, the reverse of the cast in Read.
      oprot.WriteI32((int)Role);
      oprot.WriteFieldEnd();
      field.Name = "permissions";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      Permissions.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Member;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Role is a value type, so Object.Equals boxes both sides and compares the enum values. The
      // struct properties defer to their own Equals.
      return System.Object.Equals(Ref, other.Ref) && System.Object.Equals(GroupRef, other.GroupRef)
        && System.Object.Equals(Role, other.Role) && System.Object.Equals(Permissions, other.Permissions);
    }

    public override int GetHashCode() {
      int hash = 0;
      // The four hashes are folded in field order by multiplying by 397 and XORing. Ref, GroupRef
      // and Permissions are dereferenced here, so they must be non-null.
      hash = hash * 397 ^ Ref.GetHashCode();
      hash = hash * 397 ^ GroupRef.GetHashCode();
      hash = hash * 397 ^ Role.GetHashCode();
      hash = hash * 397 ^ Permissions.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Member(");
      __sb.Append(", Ref: ");
      __sb.Append(Ref== null ? "<null>" : Ref.ToString());
      __sb.Append(", GroupRef: ");
      __sb.Append(GroupRef== null ? "<null>" : GroupRef.ToString());
      __sb.Append(", Role: ");
      __sb.Append(Role);
      __sb.Append(", Permissions: ");
      __sb.Append(Permissions== null ? "<null>" : Permissions.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
