/*
 * Identifies an item by a string id carried as required field 1. Read throws INVALID_DATA when the
 * struct ends without that field. Write sends the field only when Id is non-null. Equality and
 * hashing follow Id alone.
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
  public class ItemRef : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ItemRef() {
    }

    public ItemRef(string id) : this() {
      this.Id = id;
    }

    /// <summary>
    /// Must be non-null before Write, because a missing field 1 makes Read on the receiving side
    /// throw.
    /// </summary>
    public string Id { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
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
            // A field 1 of any other type is skipped and does not set the flag, so it ends in the
            // same exception as a missing id.
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
              isset_id = true;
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
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ItemRef");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ItemRef;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares by string value, so two distinct ItemRef instances with the same text are equal.
      return System.Object.Equals(Id, other.Id);
    }

    /// <summary>
    /// The hash is the string's hash, or 0 for a null Id.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Id != null ? Id.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// An Id of "a" prints as ItemRef(Id: a), and a null Id prints as ItemRef().
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ItemRef(");
      bool __first = true;
      if (Id != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
