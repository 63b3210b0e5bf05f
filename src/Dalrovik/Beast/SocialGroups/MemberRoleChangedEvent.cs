/*
 * Carries one group member's role change, with the member, the new and old roles and the promoter,
 * and moves it through a Thrift protocol. Read takes fields by ID until the stop marker and then
 * requires that all four arrived. Write emits the same four IDs with the same wire types, so the
 * two must agree on IDs 1 to 4. Equals, GetHashCode and ToString all cover the same four values.
 */
using Thrift.Protocol;

namespace Dalrovik.Beast.SocialGroups {
  public class MemberRoleChangedEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public MemberRoleChangedEvent() {
    }

    /// <summary>
    /// Sets all four required fields. The parameterless constructor leaves Member and Promoter null
    /// and both roles at the enum's zero value, and Write needs the references set before it runs.
    /// </summary>
    public MemberRoleChangedEvent(Dalrovik.Beast.Games.GameRef member, GroupMemberRole newRole, GroupMemberRole oldRole, Dalrovik.Beast.Games.GameRef promoter) : this() {
      this.Member = member;
      this.NewRole = newRole;
      this.OldRole = oldRole;
      this.Promoter = promoter;
    }

    public Dalrovik.Beast.Games.GameRef Member { get; set; }

    public GroupMemberRole NewRole { get; set; }

    public GroupMemberRole OldRole { get; set; }

    public Dalrovik.Beast.Games.GameRef Promoter { get; set; }

    /// <summary>
    /// Fields may arrive in any order. Each case checks the wire type before reading, and a known
    /// ID with the wrong type is skipped rather than read, so its isset flag stays false and the
    /// check after the loop throws. A repeated ID overwrites the earlier value.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
      bool isset_member = false;
      bool isset_newRole = false;
      bool isset_oldRole = false;
      bool isset_promoter = false;
      TField field;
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
              this.Member = new Dalrovik.Beast.Games.GameRef();
              this.Member.Read(iprot);
              isset_member = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any 32-bit value, including ones GroupMemberRole does not define,
              // because no range check is made here.
              this.NewRole = (GroupMemberRole)iprot.ReadI32();
              isset_newRole = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              this.OldRole = (GroupMemberRole)iprot.ReadI32();
              isset_oldRole = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              this.Promoter = new Dalrovik.Beast.Games.GameRef();
              this.Promoter.Read(iprot);
              isset_promoter = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // A field with an unknown ID is skipped whole, so a stream carrying extra fields still
          // reads.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so a missing field is reported once the whole
      // struct has been consumed. Every failure throws the same INVALID_DATA without naming the
      // field.
      if (!isset_member)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_newRole)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_oldRole)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_promoter)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// All four fields are written unconditionally. A null Member or Promoter throws
    /// NullReferenceException partway through, after earlier fields have already gone to the
    /// protocol.
    /// </summary>
    public void Write (Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new Thrift.Protocol.TStruct("MemberRoleChangedEvent");
      oprot.WriteStructBegin(struc);
      TField field = new Thrift.Protocol.TField();
      field.Name = "member";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.Member.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "newRole";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)this.NewRole);
      oprot.WriteFieldEnd();
      field.Name = "oldRole";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)this.OldRole);
      oprot.WriteFieldEnd();
      field.Name = "promoter";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      this.Promoter.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The roles are compared as boxed enum values, which compares their numbers. The GameRef
    /// comparison is whatever GameRef.Equals does.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MemberRoleChangedEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(this.Member, other.Member)
        && System.Object.Equals(this.NewRole, other.NewRole)
        && System.Object.Equals(this.OldRole, other.OldRole)
        && System.Object.Equals(this.Promoter, other.Promoter);
    }

    /// <summary>
    /// Each step multiplies by 397 and XORs in the next value, and unchecked makes overflow wrap.
    /// Starting from 0, the first step leaves just Member's hash; for example a hash of 5 gives 5,
    /// and then 5*397 = 1985 is XORed with NewRole's hash. A null Member or Promoter throws here.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ this.Member.GetHashCode();
        hashcode = (hashcode * 397) ^ NewRole.GetHashCode();
        hashcode = (hashcode * 397) ^ OldRole.GetHashCode();
        hashcode = (hashcode * 397) ^ this.Promoter.GetHashCode();
      }
      return hashcode;
    }

    /// <summary>
    /// Null references print as &lt;null&gt;. Roles print as their enum names, or as a plain number
    /// when the value is not defined in the enum.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MemberRoleChangedEvent(");
      __sb.Append(", Member: ");
      __sb.Append(this.Member== null ? "<null>" : this.Member.ToString());
      __sb.Append(", NewRole: ");
      __sb.Append(this.NewRole);
      __sb.Append(", OldRole: ");
      __sb.Append(this.OldRole);
      __sb.Append(", Promoter: ");
      __sb.Append(this.Promoter== null ? "<null>" : this.Promoter.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
