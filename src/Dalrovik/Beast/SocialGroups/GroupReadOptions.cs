/*
 * Holds four optional yes/no switches and moves them to and from a Thrift protocol under field IDs
 * 1 to 4. Each switch is a nullable bool, where null means the field is absent: Write leaves it
 * out, and Read leaves the property untouched when the field is not on the wire. Equals,
 * GetHashCode and ToString all follow the same four properties, so a new switch has to be added to
 * every method with an unused field ID.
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
  public class GroupReadOptions : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GroupReadOptions() {
    }

    /// <summary>
    /// Null means unset, while false is a distinct value that is still written.
    /// </summary>
    public bool? IncludeInfo { get; set; }

    public bool? IncludeMembers { get; set; }

    public bool? IncludePendingInvites { get; set; }

    public bool? IncludePendingRequests { get; set; }

    /// <summary>
    /// Read assigns only the fields that arrive and never clears the others, so calling it on a
    /// reused instance keeps earlier values for any switch the stream omits.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
            // A field with ID 1 but a non-bool wire type is skipped rather than read, so
            // IncludeInfo keeps its previous value.
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IncludeInfo = iprot.ReadBool();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IncludeMembers = iprot.ReadBool();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IncludePendingInvites = iprot.ReadBool();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IncludePendingRequests = iprot.ReadBool();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by type, so fields a peer adds do not break parsing.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GroupReadOptions");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // The same TField object is reused for each field, and its name, type and ID are overwritten
      // before every WriteFieldBegin.
      if (IncludeInfo != null) {
        field.Name = "includeInfo";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IncludeInfo.Value);
        oprot.WriteFieldEnd();
      }
      if (IncludeMembers != null) {
        field.Name = "includeMembers";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IncludeMembers.Value);
        oprot.WriteFieldEnd();
      }
      if (IncludePendingInvites != null) {
        field.Name = "includePendingInvites";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IncludePendingInvites.Value);
        oprot.WriteFieldEnd();
      }
      if (IncludePendingRequests != null) {
        field.Name = "includePendingRequests";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IncludePendingRequests.Value);
        oprot.WriteFieldEnd();
      }
      // Read's loop depends on this stop marker to end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GroupReadOptions;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals on the nullable values treats two nulls as equal and treats null as
      // different from false.
      return System.Object.Equals(IncludeInfo, other.IncludeInfo)
        && System.Object.Equals(IncludeMembers, other.IncludeMembers)
        && System.Object.Equals(IncludePendingInvites, other.IncludePendingInvites)
        && System.Object.Equals(IncludePendingRequests, other.IncludePendingRequests);
    }

    public override int GetHashCode() {
      int hash = 0;
      // Each step multiplies by 397 and XORs in the next hash, and unchecked lets the product wrap
      // on overflow instead of throwing. For example, with only IncludeInfo = true the steps give
      // 0^1 = 1, then 1*397 = 397, then 397*397 = 157609, then 157609*397 = 62570773. A null and a
      // false both contribute 0, so they can share a hash even though Equals tells them apart.
      unchecked {
        hash = (hash * 397) ^ (IncludeInfo != null ? IncludeInfo.GetHashCode() : 0);
        hash = (hash * 397) ^ (IncludeMembers != null ? IncludeMembers.GetHashCode() : 0);
        hash = (hash * 397) ^ (IncludePendingInvites != null ? IncludePendingInvites.GetHashCode() : 0);
        hash = (hash * 397) ^ (IncludePendingRequests != null ? IncludePendingRequests.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GroupReadOptions(");
      bool __first = true;
      // Only set switches are printed, separated by commas. With only IncludeMembers = false the
      // result is GroupReadOptions(IncludeMembers: False).
      if (IncludeInfo != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludeInfo: ");
        __sb.Append(IncludeInfo);
      }
      if (IncludeMembers != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludeMembers: ");
        __sb.Append(IncludeMembers);
      }
      if (IncludePendingInvites != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludePendingInvites: ");
        __sb.Append(IncludePendingInvites);
      }
      if (IncludePendingRequests != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludePendingRequests: ");
        __sb.Append(IncludePendingRequests);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
