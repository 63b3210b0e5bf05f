/*
 * Carries a member's change between two GroupMemberStatus values, together with the member's
 * GameRef and a Member record, and optionally who made the change and whether it was a kick. It
 * moves this through a Thrift protocol. Fields 1 to 4 are required: Read throws if any is absent,
 * and Write writes them unconditionally. For Changer and Kicked, null stands for absent: Write and
 * ToString leave them out when null, and GetHashCode folds in 0 for them.
 */
using Thrift.Protocol;

namespace Dalrovik.Beast.SocialGroups {
  public class MemberStatusChangedEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public MemberStatusChangedEvent() {
    }

    /// <summary>
    /// Takes only the required fields. Changer and Kicked stay null, meaning absent, until they are
    /// assigned.
    /// </summary>
    public MemberStatusChangedEvent(Dalrovik.Beast.Games.GameRef member, GroupMemberStatus newStatus, GroupMemberStatus oldStatus, Member memberInfo) : this() {
      this.Member = member;
      this.NewStatus = newStatus;
      this.OldStatus = oldStatus;
      this.MemberInfo = memberInfo;
    }

    public Dalrovik.Beast.Games.GameRef Member { get; set; }

    public GroupMemberStatus NewStatus { get; set; }

    public GroupMemberStatus OldStatus { get; set; }

    public Member MemberInfo { get; set; }

    /// <summary>
    /// Optional: when null, field 5 is not sent.
    /// </summary>
    public Dalrovik.Beast.Games.GameRef Changer { get; set; }

    /// <summary>
    /// Nullable so that absent differs from false. A false value is still written as field 6.
    /// </summary>
    public bool? Kicked { get; set; }

    /// <summary>
    /// Changer and Kicked have no isset flags, so their absence never fails the read. Read does not
    /// reset them first, so reading into an instance that already holds them keeps the old values
    /// when the stream lacks fields 5 and 6.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
      bool isset_member = false;
      bool isset_newStatus = false;
      bool isset_oldStatus = false;
      bool isset_memberInfo = false;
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
              // The cast accepts any 32-bit value, including ones GroupMemberStatus does not
              // define.
              this.NewStatus = (GroupMemberStatus)iprot.ReadI32();
              isset_newStatus = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              this.OldStatus = (GroupMemberStatus)iprot.ReadI32();
              isset_oldStatus = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Member here is the type, not the GameRef property of the same name that case 1
              // fills.
              this.MemberInfo = new Member();
              this.MemberInfo.Read(iprot);
              isset_memberInfo = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              this.Changer = new Dalrovik.Beast.Games.GameRef();
              this.Changer.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // A field 6 with another wire type is skipped, and Kicked keeps whatever value it had
            // before.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              this.Kicked = iprot.ReadBool();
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
      // Only fields 1 to 4 are checked, so a stream holding just those and a stop marker reads
      // successfully.
      if (!isset_member)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_newStatus)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_oldStatus)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_memberInfo)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// The required fields go out first and unconditionally, so a null Member or MemberInfo throws
    /// partway through the write.
    /// </summary>
    public void Write (Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new Thrift.Protocol.TStruct("MemberStatusChangedEvent");
      oprot.WriteStructBegin(struc);
      TField field = new Thrift.Protocol.TField();
      field.Name = "member";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.Member.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "newStatus";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)this.NewStatus);
      oprot.WriteFieldEnd();
      field.Name = "oldStatus";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)this.OldStatus);
      oprot.WriteFieldEnd();
      field.Name = "memberInfo";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      this.MemberInfo.Write(oprot);
      oprot.WriteFieldEnd();
      if (Changer != null) {
        field.Name = "changer";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        this.Changer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Kicked set to false is non-null and is written. Only null leaves field 6 out.
      if (Kicked != null) {
        field.Name = "kicked";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool((bool)this.Kicked);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Object.Equals on two nullable bools treats null as equal to null and as different from
    /// false.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MemberStatusChangedEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(this.Member, other.Member)
        && System.Object.Equals(this.NewStatus, other.NewStatus)
        && System.Object.Equals(this.OldStatus, other.OldStatus)
        && System.Object.Equals(this.MemberInfo, other.MemberInfo)
        && System.Object.Equals(this.Changer, other.Changer)
        && System.Object.Equals(this.Kicked, other.Kicked);
    }

    /// <summary>
    /// Uses the same multiply-by-397 and XOR fold. An absent optional field contributes 0, so that
    /// step only multiplies the running value. Member and MemberInfo must be non-null or this
    /// throws.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ this.Member.GetHashCode();
        hashcode = (hashcode * 397) ^ NewStatus.GetHashCode();
        hashcode = (hashcode * 397) ^ OldStatus.GetHashCode();
        hashcode = (hashcode * 397) ^ this.MemberInfo.GetHashCode();
        hashcode = (hashcode * 397) ^ (Changer != null ? Changer.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (Kicked != null ? Kicked.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MemberStatusChangedEvent(");
      __sb.Append(", Member: ");
      __sb.Append(this.Member== null ? "<null>" : this.Member.ToString());
      __sb.Append(", NewStatus: ");
      __sb.Append(this.NewStatus);
      __sb.Append(", OldStatus: ");
      __sb.Append(this.OldStatus);
      __sb.Append(", MemberInfo: ");
      __sb.Append(this.MemberInfo== null ? "<null>" : this.MemberInfo.ToString());
      // The optional parts are appended only when set, so a bare instance prints just the four
      // required values.
      if (Changer != null) {
        __sb.Append(", Changer: ");
        __sb.Append(this.Changer== null ? "<null>" : this.Changer.ToString());
      }
      if (Kicked != null) {
        __sb.Append(", Kicked: ");
        __sb.Append(this.Kicked);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
