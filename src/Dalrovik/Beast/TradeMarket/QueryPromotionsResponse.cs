/*
 * Carries the reply to a promotions query as two lists and converts it to and from the Thrift wire
 * form. The Items list (field 1) is required and the PlaceholderItems list (field 2) is optional.
 * Read walks whatever fields the protocol delivers, builds each list element through that
 * element's own Read, and fails after the struct if field 1 never arrived as a list. Write emits
 * only non-null lists, each headed by its element count. Equals and GetHashCode work on list
 * contents through TCollections instead of on list references.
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
  public class QueryPromotionsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public QueryPromotionsResponse() {
    }

    public QueryPromotionsResponse(System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.Item> items) : this() {
      this.Items = items;
    }

    /// <summary>
    /// Required on read: a message without field 1 as a list makes Read throw. Write still leaves
    /// the field out when it is null, so set it before sending or the receiver rejects the struct.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.Item> Items { get; set; }

    /// <summary>
    /// Optional. It stays null after Read when field 2 is absent. A null value is skipped by Write
    /// and ToString, and it counts as equal only to another null.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.PlaceholderItem> PlaceholderItems { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Becomes true only when field 1 arrives with list type. A field 1 of any other wire type is
      // skipped and still counts as missing.
      bool isset_items = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop ends the struct's field sequence. Every field before it is handled by ID, in
        // whatever order the sender wrote it.
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list is made for each occurrence of field 1, so if the field appears twice
              // the later list replaces the earlier one rather than appending to it.
              Items = new System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.Item>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // _list0.Count is the element count the sender wrote in the list header. Each
              // element is read as a full Item struct by Item.Read.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.TradeMarket.Item _elem2;
                _elem2 = new Dalrovik.Beast.TradeMarket.Item();
                _elem2.Read(iprot);
                Items.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_items = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              PlaceholderItems = new System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.PlaceholderItem>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                Dalrovik.Beast.TradeMarket.PlaceholderItem _elem5;
                _elem5 = new Dalrovik.Beast.TradeMarket.PlaceholderItem();
                _elem5.Read(iprot);
                PlaceholderItems.Add(_elem5);
              }
              iprot.ReadListEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown field IDs are skipped whole, so a reader of this struct accepts messages
            // that carry extra fields.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Checked only after ReadStructEnd, so the whole struct is consumed from the input before
      // INVALID_DATA is thrown.
      if (!isset_items)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryPromotionsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Items != null) {
        field.Name = "items";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header records element type Struct and the count; for example, three items give
        // TList(Struct, 3), which tells a reader how many Item structs follow.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Items.Count));
        foreach (Dalrovik.Beast.TradeMarket.Item _iter6 in Items)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (PlaceholderItems != null) {
        field.Name = "placeholderItems";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, PlaceholderItems.Count));
        foreach (Dalrovik.Beast.TradeMarket.PlaceholderItem _iter7 in PlaceholderItems)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The stop marker is written even when both lists are null, so an empty response is still a
      // well-formed struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as QueryPromotionsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((Items == null && other.Items == null) || (Items != null && other.Items != null && Thrift.Collections.TCollections.Equals(Items, other.Items)))
        && ((PlaceholderItems == null && other.PlaceholderItems == null) || (PlaceholderItems != null && other.PlaceholderItems != null && Thrift.Collections.TCollections.Equals(PlaceholderItems, other.PlaceholderItems)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: with Items hashing to 2 and PlaceholderItems to 5, the first step gives 0*397^2
        // = 2 and the second gives 2*397^5 = 794^5 = 799. Because of unchecked, the multiply wraps
        // instead of throwing on overflow.
        hash = (hash * 397) ^ (Items != null ? Thrift.Collections.TCollections.GetHashCode(Items) : 0);
        hash = (hash * 397) ^ (PlaceholderItems != null ? Thrift.Collections.TCollections.GetHashCode(PlaceholderItems) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("QueryPromotionsResponse(");
      bool __first = true;
      if (Items != null) {
        // __first keeps a comma off the first printed field. Appending a List prints
        // List.ToString, which is the type name, not the elements.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items: ");
        __sb.Append(Items);
      }
      if (PlaceholderItems != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlaceholderItems: ");
        __sb.Append(PlaceholderItems);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
