/*
 * Pairs a GameRef association with two string-to-int maps, AssociationSent and PrincipalSent, and
 * moves them through a Thrift protocol. Read dispatches fields by ID and fills each map pair by
 * pair from string keys and I32 values. It throws INVALID_DATA unless all three fields arrived.
 * Write emits only the non-null properties, each map preceded by a header of key type, value type
 * and count. Equals and GetHashCode treat the maps by content through TCollections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Gifting
{
  public class GiftHistory : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GiftHistory() {
    }

    public GiftHistory(Dalrovik.Beast.Games.GameRef association, System.Collections.Generic.Dictionary<string, int> associationSent, System.Collections.Generic.Dictionary<string, int> principalSent) : this() {
      this.Association = association;
      this.AssociationSent = associationSent;
      this.PrincipalSent = principalSent;
    }

    public Dalrovik.Beast.Games.GameRef Association { get; set; }

    public System.Collections.Generic.Dictionary<string, int> AssociationSent { get; set; }

    public System.Collections.Generic.Dictionary<string, int> PrincipalSent { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // All three fields are required, and a map with zero entries still sets its flag.
      bool isset_association = false;
      bool isset_associationSent = false;
      bool isset_principalSent = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        // Dispatch by ID lets fields arrive in any order, and unknown IDs or mistyped fields are
        // skipped by wire type.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Association = new Dalrovik.Beast.Games.GameRef();
              Association.Read(iprot);
              isset_association = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Map) {
              // A new dictionary replaces any earlier one on a repeated field 2. Keys are read
              // before values, matching Write's order. A duplicate key overwrites silently: pairs
              // ("a",1) then ("a",4) leave one entry, a=4.
              AssociationSent = new System.Collections.Generic.Dictionary<string, int>();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                string _key2;
                int _val3;
                _key2 = iprot.ReadString();
                _val3 = iprot.ReadI32();
                AssociationSent[_key2] = _val3;
              }
              iprot.ReadMapEnd();
              isset_associationSent = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Map) {
              // This follows the same pattern as field 2 with separately numbered locals. The two
              // maps are independent and may share keys.
              PrincipalSent = new System.Collections.Generic.Dictionary<string, int>();
              Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
              for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
              {
                string _key6;
                int _val7;
                _key6 = iprot.ReadString();
                _val7 = iprot.ReadI32();
                PrincipalSent[_key6] = _val7;
              }
              iprot.ReadMapEnd();
              isset_principalSent = true;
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
      // Checks run after ReadStructEnd, so the whole struct is consumed before a missing field
      // raises INVALID_DATA. Properties read so far remain set.
      if (!isset_association)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_associationSent)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_principalSent)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftHistory");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null property is left out of the stream, and since Read requires all three fields,
      // reading such output back throws INVALID_DATA.
      if (Association != null) {
        field.Name = "association";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Association.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AssociationSent != null) {
        field.Name = "associationSent";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header declares String keys, I32 values and AssociationSent.Count entries, and the
        // loop writes exactly Count pairs. Pairs go out in the dictionary's enumeration order, so
        // two equal maps may serialize their pairs in different orders.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.I32, AssociationSent.Count));
        foreach (string _iter8 in AssociationSent.Keys)
        {
          oprot.WriteString(_iter8);
          oprot.WriteI32(AssociationSent[_iter8]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (PrincipalSent != null) {
        field.Name = "principalSent";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.I32, PrincipalSent.Count));
        foreach (string _iter9 in PrincipalSent.Keys)
        {
          oprot.WriteString(_iter9);
          oprot.WriteI32(PrincipalSent[_iter9]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GiftHistory;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals on Association handles nulls on either side. Each map must be null on both
      // sides or equal by content, so null and empty maps differ.
      return System.Object.Equals(Association, other.Association)
        && ((AssociationSent == null && other.AssociationSent == null) || (AssociationSent != null && other.AssociationSent != null && Thrift.Collections.TCollections.Equals(AssociationSent, other.AssociationSent)))
        && ((PrincipalSent == null && other.PrincipalSent == null) || (PrincipalSent != null && other.PrincipalSent != null && Thrift.Collections.TCollections.Equals(PrincipalSent, other.PrincipalSent)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // There are three 397-multiply-and-XOR steps, unchecked. With Association null and the
        // maps hashing to m1 and m2, the result is (m1*397) ^ m2.
        hash = (hash * 397) ^ (Association != null ? Association.GetHashCode() : 0);
        hash = (hash * 397) ^ (AssociationSent != null ? Thrift.Collections.TCollections.GetHashCode(AssociationSent) : 0);
        hash = (hash * 397) ^ (PrincipalSent != null ? Thrift.Collections.TCollections.GetHashCode(PrincipalSent) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GiftHistory(");
      bool __first = true;
      // Null properties are skipped, and __first puts ", " only between printed ones. The maps
      // print through Dictionary's own ToString.
      if (Association != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Association: ");
        __sb.Append(Association);
      }
      if (AssociationSent != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AssociationSent: ");
        __sb.Append(AssociationSent);
      }
      if (PrincipalSent != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrincipalSent: ");
        __sb.Append(PrincipalSent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
