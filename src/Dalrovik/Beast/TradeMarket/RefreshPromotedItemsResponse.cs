/*
 * Holds a reply that lists ItemState values (field 1) and maps it to and from the Thrift wire
 * form. On the wire each state travels as a bare i32, not as a struct. Read requires the field and
 * throws INVALID_DATA after the struct when it is missing or not a list; Write omits it when null.
 * Equals and GetHashCode work on the list contents.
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
  public class RefreshPromotedItemsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public RefreshPromotedItemsResponse() {
    }

    public RefreshPromotedItemsResponse(System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.ItemState> itemStates) : this() {
      this.ItemStates = itemStates;
    }

    /// <summary>
    /// Required on read. Set it before Write; otherwise the written struct has no field 1 and a
    /// reader of this type rejects it.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.ItemState> ItemStates { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_itemStates = false;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list is created per occurrence of field 1, so a repeated field keeps only
              // the last list.
              ItemStates = new System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.ItemState>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.TradeMarket.ItemState _elem2;
                // The i32 is cast straight to the enum. C# does not check such casts, so an
                // integer with no matching ItemState member is kept as that raw number.
                _elem2 = (Dalrovik.Beast.TradeMarket.ItemState)iprot.ReadI32();
                ItemStates.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_itemStates = true;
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
      if (!isset_itemStates)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RefreshPromotedItemsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ItemStates != null) {
        field.Name = "itemStates";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header names I32 as the element type, matching the (int) cast below. For example,
        // two states give TList(I32, 2) followed by two i32 values.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, ItemStates.Count));
        foreach (Dalrovik.Beast.TradeMarket.ItemState _iter3 in ItemStates)
        {
          oprot.WriteI32((int)_iter3);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RefreshPromotedItemsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two null lists count as equal; a null list and a non-null one never do.
      return ((ItemStates == null && other.ItemStates == null) || (ItemStates != null && other.ItemStates != null && Thrift.Collections.TCollections.Equals(ItemStates, other.ItemStates)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With one field, the hash is just the list hash, since 0*397 ^ h = h. An absent list
        // hashes to 0.
        hash = (hash * 397) ^ (ItemStates != null ? Thrift.Collections.TCollections.GetHashCode(ItemStates) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("RefreshPromotedItemsResponse(");
      bool __first = true;
      // When ItemStates is null the output is RefreshPromotedItemsResponse() with nothing inside.
      if (ItemStates != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemStates: ");
        __sb.Append(ItemStates);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
