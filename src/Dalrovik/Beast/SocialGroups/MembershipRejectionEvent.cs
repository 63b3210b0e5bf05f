/*
 * Carries two required GameRef structs over Thrift: the rejector as field 1 and the requestor as
 * field 2. Read builds each nested GameRef by delegating to GameRef.Read, and Write delegates back
 * to GameRef.Write, so the wire layout of each reference is defined by GameRef. Equality and
 * hashing combine both references in a fixed order, so swapping them generally yields a different
 * hash.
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
  public class MembershipRejectionEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public MembershipRejectionEvent() {
    }

    /// <summary>
    /// Either argument may be null; Write then leaves that field out.
    /// </summary>
    public MembershipRejectionEvent(Dalrovik.Beast.Games.GameRef rejector, Dalrovik.Beast.Games.GameRef requestor) : this() {
      this.Rejector = rejector;
      this.Requestor = requestor;
    }

    public Dalrovik.Beast.Games.GameRef Rejector { get; set; }

    public Dalrovik.Beast.Games.GameRef Requestor { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Both flags start false and are set only when the matching ID arrives with the Struct type.
      // After ReadStructEnd, a missing or mistyped field throws INVALID_DATA, with the rejector
      // checked first.
      bool isset_rejector = false;
      bool isset_requestor = false;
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
              // A fresh GameRef is allocated for each occurrence, so a repeated field 1 replaces
              // the earlier value instead of merging into it.
              Rejector = new Dalrovik.Beast.Games.GameRef();
              Rejector.Read(iprot);
              isset_rejector = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Requestor = new Dalrovik.Beast.Games.GameRef();
              Requestor.Read(iprot);
              isset_requestor = true;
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
      if (!isset_rejector)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_requestor)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipRejectionEvent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Null references are left out of the output rather than written. A Read of such output then
      // throws, because both fields are required there.
      if (Rejector != null) {
        field.Name = "rejector";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Rejector.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Requestor != null) {
        field.Name = "requestor";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Requestor.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MembershipRejectionEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Rejector, other.Rejector)
        && System.Object.Equals(Requestor, other.Requestor);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies the running hash by 397 inside unchecked, so overflow wraps. A null
        // reference contributes 0, so when both are null the result is (0 * 397 ^ 0) * 397 ^ 0 =
        // 0.
        hash = (hash * 397) ^ (Rejector != null ? Rejector.GetHashCode() : 0);
        hash = (hash * 397) ^ (Requestor != null ? Requestor.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MembershipRejectionEvent(");
      // __first decides whether a separator precedes each part. With only Requestor set, the text
      // is MembershipRejectionEvent(Requestor: ...) with no leading comma.
      bool __first = true;
      if (Rejector != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rejector: ");
        __sb.Append(Rejector);
      }
      if (Requestor != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Requestor: ");
        __sb.Append(Requestor);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
