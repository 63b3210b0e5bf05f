/*
 * Links an item reference to a promotion id as a Thrift struct with two required fields: id 1, an
 * ItemRef struct, and id 2, a string. Read takes the fields in either order and hands field 1 to
 * ItemRef.Read. After the struct ends it throws INVALID_DATA if either field did not arrive. Write
 * omits any null field, so both must be set before writing for the output to pass Read. Equality,
 * hashing and text all use both fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.TradeMarket
{
  public class PromotedItemRef : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public PromotedItemRef() {
    }

    /// <summary>
    /// Fills both required fields. Passing null for either gives an instance whose serialized form
    /// Read will refuse.
    /// </summary>
    public PromotedItemRef(Dalrovik.Beast.TradeMarket.ItemRef itemRef, string promotionId) : this() {
      this.ItemRef = itemRef;
      this.PromotionId = promotionId;
    }

    public Dalrovik.Beast.TradeMarket.ItemRef ItemRef { get; set; }

    public string PromotionId { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_itemRef = false;
      bool isset_promotionId = false;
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
              // The fully qualified type name keeps the constructor call distinct from the ItemRef
              // property of the same name. A nested ItemRef missing its own id throws from
              // ItemRef.Read before this struct's checks are reached.
              ItemRef = new Dalrovik.Beast.TradeMarket.ItemRef();
              ItemRef.Read(iprot);
              isset_itemRef = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              PromotionId = iprot.ReadString();
              isset_promotionId = true;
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
      // The item check comes first, so when both fields are absent the exception arises from the
      // item check.
      if (!isset_itemRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_promotionId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PromotedItemRef");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ItemRef != null) {
        field.Name = "itemRef";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ItemRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PromotionId != null) {
        field.Name = "promotionId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PromotionId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PromotedItemRef;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both parts must match: the same ItemRef by its Id, and the same promotion id text.
      return System.Object.Equals(ItemRef, other.ItemRef)
        && System.Object.Equals(PromotionId, other.PromotionId);
    }

    /// <summary>
    /// The ItemRef hash is folded with 397 before the promotion id's. With a null ItemRef the
    /// result is just the promotion id's hash, since 0*397 ^ h is h.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (ItemRef != null ? ItemRef.GetHashCode() : 0);
        hash = (hash * 397) ^ (PromotionId != null ? PromotionId.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// Each present field after the first is preceded by a comma. An item with Id a and promotion p
    /// prints PromotedItemRef(ItemRef: ItemRef(Id: a), PromotionId: p).
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("PromotedItemRef(");
      bool __first = true;
      if (ItemRef != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemRef: ");
        __sb.Append(ItemRef);
      }
      if (PromotionId != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionId: ");
        __sb.Append(PromotionId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
