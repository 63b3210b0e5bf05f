/*
 * Holds twelve required boolean flags and maps them to Thrift fields 1 to 12 in declaration order,
 * with AssignLeader as 1 and AskForHelp as 12. Read sets each flag from a Bool-typed field with
 * the matching ID. After the struct ends, it throws TProtocolException with INVALID_DATA if any
 * flag never arrived. Write always sends all twelve. Equals compares every flag, GetHashCode folds
 * them into one int in the same order, and ToString lists them all. Member carries one instance as
 * its field 4.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class MemberPermissions : TAbstractBase, TBase
  {
    public MemberPermissions() {}

    /// <summary>
    /// The parameters share the property names, so each assignment needs this. to reach the
    /// property. Without it, the parameter would be assigned to itself and the property would stay
    /// false.
    /// </summary>
    public MemberPermissions(bool AssignLeader, bool PromoteMember, bool DemoteOfficer, bool KickOfficer, bool AcceptMember, bool KickMember, bool ChangeGroupDescription, bool ChangeGroupAccessibility, bool SendInvite, bool ModerateChat, bool SendChat, bool AskForHelp) : this() {
      this.AssignLeader = AssignLeader;
      this.PromoteMember = PromoteMember;
      this.DemoteOfficer = DemoteOfficer;
      this.KickOfficer = KickOfficer;
      this.AcceptMember = AcceptMember;
      this.KickMember = KickMember;
      this.ChangeGroupDescription = ChangeGroupDescription;
      this.ChangeGroupAccessibility = ChangeGroupAccessibility;
      this.SendInvite = SendInvite;
      this.ModerateChat = ModerateChat;
      this.SendChat = SendChat;
      this.AskForHelp = AskForHelp;
    }

    /// <summary>
    /// Every flag defaults to false on a new instance. Write sends false values as well instead of
    /// omitting them, because Read requires every flag.
    /// </summary>
    public bool AssignLeader { get; set; }

    public bool PromoteMember { get; set; }

    public bool DemoteOfficer { get; set; }

    public bool KickOfficer { get; set; }

    public bool AcceptMember { get; set; }

    public bool KickMember { get; set; }

    public bool ChangeGroupDescription { get; set; }

    public bool ChangeGroupAccessibility { get; set; }

    public bool SendInvite { get; set; }

    public bool ModerateChat { get; set; }

    public bool SendChat { get; set; }

    public bool AskForHelp { get; set; }

    public void Read (TProtocol iprot)
    {
      // One presence flag per field ID. A value counts as received only when its field carries the
      // Bool wire type. A false value still counts, because only presence is tested.
      bool isset_AssignLeader = false;
      bool isset_PromoteMember = false;
      bool isset_DemoteOfficer = false;
      bool isset_KickOfficer = false;
      bool isset_AcceptMember = false;
      bool isset_KickMember = false;
      bool isset_ChangeGroupDescription = false;
      bool isset_ChangeGroupAccessibility = false;
      bool isset_SendInvite = false;
      bool isset_ModerateChat = false;
      bool isset_SendChat = false;
      bool isset_AskForHelp = false;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // The field ID alone picks the property. For example, field 6 of type Bool sets
        // KickMember, while field 6 of type I32 is skipped, leaves isset_KickMember false and
        // makes Read throw at the end. If an ID repeats, the later value overwrites the earlier
        // one.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Bool) {
              AssignLeader = iprot.ReadBool();
              isset_AssignLeader = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              PromoteMember = iprot.ReadBool();
              isset_PromoteMember = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              DemoteOfficer = iprot.ReadBool();
              isset_DemoteOfficer = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              KickOfficer = iprot.ReadBool();
              isset_KickOfficer = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              AcceptMember = iprot.ReadBool();
              isset_AcceptMember = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              KickMember = iprot.ReadBool();
              isset_KickMember = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              ChangeGroupDescription = iprot.ReadBool();
              isset_ChangeGroupDescription = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              ChangeGroupAccessibility = iprot.ReadBool();
              isset_ChangeGroupAccessibility = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              SendInvite = iprot.ReadBool();
              isset_SendInvite = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Bool) {
              ModerateChat = iprot.ReadBool();
              isset_ModerateChat = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Bool) {
              SendChat = iprot.ReadBool();
              isset_SendChat = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Bool) {
              AskForHelp = iprot.ReadBool();
              isset_AskForHelp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 12 are skipped. They neither set a flag nor count toward the required
          // set.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run in ID order after ReadStructEnd, so the whole struct is consumed before any
      // exception. The first absent flag in that order is the one that triggers the throw.
      if (!isset_AssignLeader)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_PromoteMember)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_DemoteOfficer)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_KickOfficer)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_AcceptMember)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_KickMember)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ChangeGroupDescription)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ChangeGroupAccessibility)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_SendInvite)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ModerateChat)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_SendChat)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_AskForHelp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MemberPermissions");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for all twelve fields. Its name, type and ID must be assigned
      // before each WriteFieldBegin, because that call reads them.
      TField field = new TField();
      field.Name = "AssignLeader";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Values go out in ID order from 1 to 12. Read matches on ID rather than position, so it
      // accepts them in any order.
      oprot.WriteBool(AssignLeader);
      oprot.WriteFieldEnd();
      field.Name = "PromoteMember";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(PromoteMember);
      oprot.WriteFieldEnd();
      field.Name = "DemoteOfficer";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(DemoteOfficer);
      oprot.WriteFieldEnd();
      field.Name = "KickOfficer";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(KickOfficer);
      oprot.WriteFieldEnd();
      field.Name = "AcceptMember";
      field.Type = TType.Bool;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(AcceptMember);
      oprot.WriteFieldEnd();
      field.Name = "KickMember";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(KickMember);
      oprot.WriteFieldEnd();
      field.Name = "ChangeGroupDescription";
      field.Type = TType.Bool;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ChangeGroupDescription);
      oprot.WriteFieldEnd();
      field.Name = "ChangeGroupAccessibility";
      field.Type = TType.Bool;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ChangeGroupAccessibility);
      oprot.WriteFieldEnd();
      field.Name = "SendInvite";
      field.Type = TType.Bool;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(SendInvite);
      oprot.WriteFieldEnd();
      field.Name = "ModerateChat";
      field.Type = TType.Bool;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(ModerateChat);
      oprot.WriteFieldEnd();
      field.Name = "SendChat";
      field.Type = TType.Bool;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(SendChat);
      oprot.WriteFieldEnd();
      field.Name = "AskForHelp";
      field.Type = TType.Bool;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(AskForHelp);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MemberPermissions;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals boxes each bool and compares values. The && chain stops at the first flag
      // that differs.
      return System.Object.Equals(AssignLeader, other.AssignLeader) && System.Object.Equals(PromoteMember, other.PromoteMember)
        && System.Object.Equals(DemoteOfficer, other.DemoteOfficer) && System.Object.Equals(KickOfficer, other.KickOfficer)
        && System.Object.Equals(AcceptMember, other.AcceptMember) && System.Object.Equals(KickMember, other.KickMember)
        && System.Object.Equals(ChangeGroupDescription, other.ChangeGroupDescription) && System.Object.Equals(ChangeGroupAccessibility, other.ChangeGroupAccessibility)
        && System.Object.Equals(SendInvite, other.SendInvite) && System.Object.Equals(ModerateChat, other.ModerateChat)
        && System.Object.Equals(SendChat, other.SendChat) && System.Object.Equals(AskForHelp, other.AskForHelp);
    }

    public override int GetHashCode() {
      int hash = 0;
      // Each step computes hash * 397 ^ flag, where a bool hashes to 1 for true and 0 for false.
      // With only AskForHelp true, every earlier step yields 0 and the last step yields 1. With
      // only SendChat true, SendChat gives 1 and AskForHelp turns it into 1 * 397 ^ 0 = 397. With
      // both true, the result is 397 ^ 1 = 396. A true flag earlier in the list goes through more
      // multiplications by 397, so flag order changes the hash.
      hash = hash * 397 ^ AssignLeader.GetHashCode();
      hash = hash * 397 ^ PromoteMember.GetHashCode();
      hash = hash * 397 ^ DemoteOfficer.GetHashCode();
      hash = hash * 397 ^ KickOfficer.GetHashCode();
      hash = hash * 397 ^ AcceptMember.GetHashCode();
      hash = hash * 397 ^ KickMember.GetHashCode();
      hash = hash * 397 ^ ChangeGroupDescription.GetHashCode();
      hash = hash * 397 ^ ChangeGroupAccessibility.GetHashCode();
      hash = hash * 397 ^ SendInvite.GetHashCode();
      hash = hash * 397 ^ ModerateChat.GetHashCode();
      hash = hash * 397 ^ SendChat.GetHashCode();
      hash = hash * 397 ^ AskForHelp.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("MemberPermissions(");
      // Each bool is appended through StringBuilder.Append(bool), which writes True or False. All
      // twelve are listed whatever their values, since none can be absent.
      __sb.Append(", AssignLeader: ");
      __sb.Append(AssignLeader);
      __sb.Append(", PromoteMember: ");
      __sb.Append(PromoteMember);
      __sb.Append(", DemoteOfficer: ");
      __sb.Append(DemoteOfficer);
      __sb.Append(", KickOfficer: ");
      __sb.Append(KickOfficer);
      __sb.Append(", AcceptMember: ");
      __sb.Append(AcceptMember);
      __sb.Append(", KickMember: ");
      __sb.Append(KickMember);
      __sb.Append(", ChangeGroupDescription: ");
      __sb.Append(ChangeGroupDescription);
      __sb.Append(", ChangeGroupAccessibility: ");
      __sb.Append(ChangeGroupAccessibility);
      __sb.Append(", SendInvite: ");
      __sb.Append(SendInvite);
      __sb.Append(", ModerateChat: ");
      __sb.Append(ModerateChat);
      __sb.Append(", SendChat: ");
      __sb.Append(SendChat);
      __sb.Append(", AskForHelp: ");
      __sb.Append(AskForHelp);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
