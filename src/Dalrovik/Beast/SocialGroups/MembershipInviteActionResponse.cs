/*
 * Carries the result of a membership-invite action as an optional single PendingMembershipInvite
 * and an optional list of them, and moves it through a Thrift protocol. Neither field is required,
 * so Read accepts an empty struct. Write emits only the non-null fields, which gives an empty
 * struct when both are null. Equals and GetHashCode compare the list by its contents through
 * TCollections.
 */
using Thrift.Collections;
using Thrift.Protocol;

namespace Dalrovik.Beast.SocialGroups {
  public class MembershipInviteActionResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public MembershipInviteActionResponse() {
    }

    /// <summary>
    /// Null means absent. Both fields may be set at once, or neither.
    /// </summary>
    public PendingMembershipInvite Invite { get; set; }

    public System.Collections.Generic.List<PendingMembershipInvite> Pending { get; set; }

    /// <summary>
    /// There are no isset checks, so any fields present are taken and the rest keep their current
    /// values. A field 1 or 2 with the wrong wire type is skipped without error.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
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
              this.Invite = new PendingMembershipInvite();
              this.Invite.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                this.Pending = new System.Collections.Generic.List<PendingMembershipInvite>();
                // Reads exactly the header's count of structs. For example, a count of 3 adds
                // three invites in order, and a count of 0 gives an empty, non-null list.
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  PendingMembershipInvite _elem6;
                  _elem6 = new PendingMembershipInvite();
                  _elem6.Read(iprot);
                  this.Pending.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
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

    public void Write (Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new Thrift.Protocol.TStruct("MembershipInviteActionResponse");
      oprot.WriteStructBegin(struc);
      TField field = new Thrift.Protocol.TField();
      if (Invite != null) {
        field.Name = "invite";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        this.Invite.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // An empty list is non-null, so it is written with count 0 and reads back as an empty list
      // rather than as null.
      if (Pending != null) {
        field.Name = "pending";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Pending.Count));
          foreach (PendingMembershipInvite _iter7 in Pending)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MembershipInviteActionResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(this.Invite, other.Invite)
        && TCollections.Equals(this.Pending, other.Pending);
    }

    /// <summary>
    /// A null field contributes 0 before the next multiply, so with both fields null the result is
    /// 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Invite != null ? Invite.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (Pending != null ? TCollections.GetHashCode(Pending) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MembershipInviteActionResponse(");
      // __first keeps the separator off the first printed part. With only Pending set the output
      // starts MembershipInviteActionResponse(Pending: , and with both null it is
      // MembershipInviteActionResponse().
      bool __first = true;
      if (Invite != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("Invite: ");
        __sb.Append(this.Invite== null ? "<null>" : this.Invite.ToString());
      }
      if (Pending != null) {
      if(!__first) { __sb.Append(", "); }
      __first = false;
        __sb.Append("Pending: ");
        // The list is appended through List's own ToString, so the invites themselves are not
        // printed.
        __sb.Append(this.Pending);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
