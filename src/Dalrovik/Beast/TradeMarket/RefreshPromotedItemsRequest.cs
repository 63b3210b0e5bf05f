/*
 * Holds a request with a version number (field 1, i32) and a list of promoted item references
 * (field 2), both required when read from the wire. Read collects fields in any order and rebuilds
 * each PromotedItemRef through its own Read. After the struct it throws INVALID_DATA if either
 * field was missing or arrived with the wrong type. Write always emits Version, because an int
 * cannot be null, but emits ItemRefs only when it is non-null.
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
  public class RefreshPromotedItemsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public RefreshPromotedItemsRequest() {
    }

    public RefreshPromotedItemsRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.PromotedItemRef> itemRefs) : this() {
      this.Version = version;
      this.ItemRefs = itemRefs;
    }

    /// <summary>
    /// A plain int that defaults to 0. Since a 0 looks like a real value, Read uses isset_version,
    /// not the value, to record whether field 1 arrived.
    /// </summary>
    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.PromotedItemRef> ItemRefs { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_itemRefs = false;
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
            // Field 1 is accepted only as I32. Any other wire type is skipped and leaves
            // isset_version false, which then fails the check after the loop.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list is made on every occurrence of field 2, so a repeated field keeps only
              // the last list read.
              ItemRefs = new System.Collections.Generic.List<Dalrovik.Beast.TradeMarket.PromotedItemRef>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.TradeMarket.PromotedItemRef _elem2;
                _elem2 = new Dalrovik.Beast.TradeMarket.PromotedItemRef();
                _elem2.Read(iprot);
                ItemRefs.Add(_elem2);
              }
              iprot.ReadListEnd();
              // Set after the whole list has been read, so an empty list with count 0 still counts
              // as present.
              isset_itemRefs = true;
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
      // Version is checked before ItemRefs, so a message missing both fails on the version check.
      // Both checks throw the same INVALID_DATA, which does not say which field was absent.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_itemRefs)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RefreshPromotedItemsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Written unconditionally, so a request built with the empty constructor sends version 0.
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // A null ItemRefs leaves field 2 out, and Read then rejects the message. An empty list is
      // written as a header with count 0 and is accepted.
      if (ItemRefs != null) {
        field.Name = "itemRefs";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ItemRefs.Count));
        foreach (Dalrovik.Beast.TradeMarket.PromotedItemRef _iter3 in ItemRefs)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RefreshPromotedItemsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals boxes the two ints and compares their values. ItemRefs must be either both
      // null, or both non-null with equal contents.
      return System.Object.Equals(Version, other.Version)
        && ((ItemRefs == null && other.ItemRefs == null) || (ItemRefs != null && other.ItemRefs != null && Thrift.Collections.TCollections.Equals(ItemRefs, other.ItemRefs)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: Version 1 and an ItemRefs hash of 10 give 0*397^1 = 1, then 1*397^10 = 397^10 =
        // 391.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (ItemRefs != null ? Thrift.Collections.TCollections.GetHashCode(ItemRefs) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("RefreshPromotedItemsRequest(");
      bool __first = true;
      // __first is still true here, so no comma comes before Version. Version is printed even when
      // it is 0; ItemRefs is printed only when set.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (ItemRefs != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemRefs: ");
        __sb.Append(ItemRefs);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
