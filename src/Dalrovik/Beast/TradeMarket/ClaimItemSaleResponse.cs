/*
 * Holds the reply to claiming an item sale as a Thrift struct with one optional struct field, id
 * 1, holding an ActionFuture. Read rebuilds it from a protocol stream and Write emits it, so a
 * value written on one side round-trips through Read on the other. Equals, GetHashCode and
 * ToString all work off that single field.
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
  public class ClaimItemSaleResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ClaimItemSaleResponse() {
    }

    /// <summary>
    /// Null means the field was absent on the wire, and Write then leaves field 1 out instead of
    /// writing an empty struct.
    /// </summary>
    public Dalrovik.Beast.Future.Future ActionFuture { get; set; }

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
        // Only id 1 with struct type is taken. A wrong type or any other id is skipped, so a
        // sender with extra fields still parses.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh Future is built each time, so a repeated field 1 replaces the earlier
              // value instead of merging into it.
              ActionFuture = new Dalrovik.Beast.Future.Future();
              ActionFuture.Read(iprot);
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
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ClaimItemSaleResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ActionFuture != null) {
        field.Name = "actionFuture";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ActionFuture.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ClaimItemSaleResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(ActionFuture, other.ActionFuture);
    }

    /// <summary>
    /// Starting from 0, (0 * 397) ^ h leaves h, so the hash is the future's own hash, or 0 when it
    /// is null.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (ActionFuture != null ? ActionFuture.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ClaimItemSaleResponse(");
      bool __first = true;
      if (ActionFuture != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActionFuture: ");
        __sb.Append(ActionFuture);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
