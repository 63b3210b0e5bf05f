/*
 * Represents one group as a Thrift struct with eight fields. They are a required SocialGroupRef
 * under Ref, two optional strings, an optional accessibility enum, an optional member cap, and
 * three optional lists of Member, PendingMembershipInvite and PendingMembershipRequest structs.
 * Read fills only the fields present with the right wire type and throws INVALID_DATA after the
 * struct ends if Ref never arrived. Write emits each field only when it is non-null; the nullable
 * types let an unset enum or cap be told apart from 0. Equality and hashing cover all eight
 * fields, and the three lists are compared by TCollections, with a null list kept distinct from an
 * empty one.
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
  public class Group : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Group() {
    }

    /// <summary>
    /// This constructor sets only the required Ref. Every optional field stays null until assigned.
    /// </summary>
    public Group(Dalrovik.Beast.SocialGroups.SocialGroupRef @ref) : this() {
      this.Ref = @ref;
    }

    public Dalrovik.Beast.SocialGroups.SocialGroupRef Ref { get; set; }

    public string DisplayName { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Null means the field is not on the wire: Write skips it, and a fresh instance keeps it null
    /// when field 4 is absent.
    /// </summary>
    public Dalrovik.Beast.SocialGroups.GroupMembershipAccessibility? Accessibility { get; set; }

    /// <summary>
    /// Nullable so that a cap of 0 is still written. Only null leaves field 5 out.
    /// </summary>
    public int? MaxMemberCount { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Member> Members { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.PendingMembershipInvite> PendingInvites { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.PendingMembershipRequest> PendingRequests { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Only Ref is tracked, because it is the sole field whose absence makes Read throw.
      bool isset_ref = false;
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
              Ref = new Dalrovik.Beast.SocialGroups.SocialGroupRef();
              Ref.Read(iprot);
              isset_ref = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              DisplayName = iprot.ReadString();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Description = iprot.ReadString();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw I32 is cast straight to the enum, so a number with no named member is
              // accepted and stored as it is.
              Accessibility = (Dalrovik.Beast.SocialGroups.GroupMembershipAccessibility)iprot.ReadI32();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              MaxMemberCount = iprot.ReadI32();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Each list field builds a new list that replaces any earlier one, and each element
              // reads itself. An exception from any element's Read aborts the whole Group read.
              Members = new System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Member>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.SocialGroups.Member _elem2;
                _elem2 = new Dalrovik.Beast.SocialGroups.Member();
                _elem2.Read(iprot);
                Members.Add(_elem2);
              }
              iprot.ReadListEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.List) {
              PendingInvites = new System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.PendingMembershipInvite>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                Dalrovik.Beast.SocialGroups.PendingMembershipInvite _elem5;
                _elem5 = new Dalrovik.Beast.SocialGroups.PendingMembershipInvite();
                _elem5.Read(iprot);
                PendingInvites.Add(_elem5);
              }
              iprot.ReadListEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.List) {
              PendingRequests = new System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.PendingMembershipRequest>();
              Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
              for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
              {
                Dalrovik.Beast.SocialGroups.PendingMembershipRequest _elem8;
                _elem8 = new Dalrovik.Beast.SocialGroups.PendingMembershipRequest();
                _elem8.Read(iprot);
                PendingRequests.Add(_elem8);
              }
              iprot.ReadListEnd();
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
      // Checked after ReadStructEnd, so the full struct, skipped fields included, is consumed
      // before the error is raised.
      if (!isset_ref)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Group");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Ref must be set before writing for the output to pass Read, because a null Ref is omitted
      // here just like an optional field.
      if (Ref != null) {
        field.Name = "ref";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ref.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DisplayName != null) {
        field.Name = "displayName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DisplayName);
        oprot.WriteFieldEnd();
      }
      if (Description != null) {
        field.Name = "description";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (Accessibility != null) {
        field.Name = "accessibility";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The enum is written as its underlying int, the same number Read casts back.
        oprot.WriteI32((int)Accessibility.Value);
        oprot.WriteFieldEnd();
      }
      if (MaxMemberCount != null) {
        field.Name = "maxMemberCount";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxMemberCount.Value);
        oprot.WriteFieldEnd();
      }
      if (Members != null) {
        field.Name = "members";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The header holds Struct as the element type and the count read here. The elements then
        // follow in list order.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Members.Count));
        foreach (Dalrovik.Beast.SocialGroups.Member _iter9 in Members)
        {
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (PendingInvites != null) {
        field.Name = "pendingInvites";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PendingInvites.Count));
        foreach (Dalrovik.Beast.SocialGroups.PendingMembershipInvite _iter10 in PendingInvites)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (PendingRequests != null) {
        field.Name = "pendingRequests";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PendingRequests.Count));
        foreach (Dalrovik.Beast.SocialGroups.PendingMembershipRequest _iter11 in PendingRequests)
        {
          _iter11.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Group;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Strings compare by value. The nullable enum and cap compare through boxing, so null equals
      // only null and a set value equals only the same value.
      return System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(DisplayName, other.DisplayName)
        && System.Object.Equals(Description, other.Description)
        && System.Object.Equals(Accessibility, other.Accessibility)
        && System.Object.Equals(MaxMemberCount, other.MaxMemberCount)
        && ((Members == null && other.Members == null) || (Members != null && other.Members != null && Thrift.Collections.TCollections.Equals(Members, other.Members)))
        && ((PendingInvites == null && other.PendingInvites == null) || (PendingInvites != null && other.PendingInvites != null && Thrift.Collections.TCollections.Equals(PendingInvites, other.PendingInvites)))
        && ((PendingRequests == null && other.PendingRequests == null) || (PendingRequests != null && other.PendingRequests != null && Thrift.Collections.TCollections.Equals(PendingRequests, other.PendingRequests)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Worked example: with only Ref set and hashing to r, each of the seven later steps
        // multiplies by 397 and XORs in 0. The result is r * 397^7 with unchecked wraparound.
        hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        hash = (hash * 397) ^ (DisplayName != null ? DisplayName.GetHashCode() : 0);
        hash = (hash * 397) ^ (Description != null ? Description.GetHashCode() : 0);
        // A null Accessibility or MaxMemberCount contributes 0, the same as a set value whose own
        // hash is 0. An unset cap and a cap of 0 therefore hash alike, even though Equals finds
        // them unequal.
        hash = (hash * 397) ^ (Accessibility != null ? Accessibility.GetHashCode() : 0);
        hash = (hash * 397) ^ (MaxMemberCount != null ? MaxMemberCount.GetHashCode() : 0);
        hash = (hash * 397) ^ (Members != null ? Thrift.Collections.TCollections.GetHashCode(Members) : 0);
        hash = (hash * 397) ^ (PendingInvites != null ? Thrift.Collections.TCollections.GetHashCode(PendingInvites) : 0);
        hash = (hash * 397) ^ (PendingRequests != null ? Thrift.Collections.TCollections.GetHashCode(PendingRequests) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Group(");
      bool __first = true;
      // Fields print in declaration order, and null fields are skipped entirely. Each printed
      // field gets a leading comma except the first one printed, and lists print through their own
      // ToString.
      if (Ref != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ref: ");
        __sb.Append(Ref);
      }
      if (DisplayName != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayName: ");
        __sb.Append(DisplayName);
      }
      if (Description != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Description: ");
        __sb.Append(Description);
      }
      if (Accessibility != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Accessibility: ");
        __sb.Append(Accessibility);
      }
      if (MaxMemberCount != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxMemberCount: ");
        __sb.Append(MaxMemberCount);
      }
      if (Members != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Members: ");
        __sb.Append(Members);
      }
      if (PendingInvites != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PendingInvites: ");
        __sb.Append(PendingInvites);
      }
      if (PendingRequests != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PendingRequests: ");
        __sb.Append(PendingRequests);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
