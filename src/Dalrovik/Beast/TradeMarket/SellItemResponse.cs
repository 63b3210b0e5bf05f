/*
 * Wraps the single Item returned after a sale (field 1, a nested struct) for Thrift transport.
 * Read requires field 1 as a struct, hands its bytes to Item.Read, and throws INVALID_DATA after
 * the struct otherwise. Write emits the field only when Item is non-null. Equality, hashing and
 * printing all defer to the Item itself.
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
  public class SellItemResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public SellItemResponse() {
    }

    public SellItemResponse(Dalrovik.Beast.TradeMarket.Item item) : this() {
      this.Item = item;
    }

    /// <summary>
    /// Required on read. Write drops a null Item, producing a struct that a reader of this type
    /// rejects.
    /// </summary>
    public Dalrovik.Beast.TradeMarket.Item Item { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_item = false;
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
              // A fresh Item is built for each occurrence of field 1. It reads its own fields up
              // to its own stop marker before this loop reads the next field.
              Item = new Dalrovik.Beast.TradeMarket.Item();
              Item.Read(iprot);
              isset_item = true;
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
      // Checked after the struct end has been consumed; a field 1 of non-struct type was skipped
      // and ends up here as missing.
      if (!isset_item)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SellItemResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Item != null) {
        field.Name = "item";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Item.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SellItemResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals handles a null on either side and otherwise calls Item.Equals, so equality
      // is whatever Item defines.
      return System.Object.Equals(Item, other.Item);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: an Item hashing to 7 gives 0*397 ^ 7 = 7; no Item gives 0.
        hash = (hash * 397) ^ (Item != null ? Item.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SellItemResponse(");
      bool __first = true;
      if (Item != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Item: ");
        // The Item is printed through its own ToString.
        __sb.Append(Item);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
