/*
 * Wraps a market in a Thrift struct whose only field, id 1, is an optional struct. Read fills
 * Market from the stream and skips mismatched types and unknown ids. Write emits field 1 only when
 * Market is non-null, so an empty response round-trips as an absent market.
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
  public class GetMarketResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetMarketResponse() {
    }

    /// <summary>
    /// Nothing checks that this field arrived. A stream without field 1 leaves Market null, or at
    /// its previous value on a reused instance.
    /// </summary>
    public Dalrovik.Beast.TradeMarket.Market Market { get; set; }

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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each occurrence builds a new Market and reads into it, so a second field 1
              // replaces the first.
              Market = new Dalrovik.Beast.TradeMarket.Market();
              Market.Read(iprot);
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetMarketResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Market != null) {
        field.Name = "market";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Market.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetMarketResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Market, other.Market);
    }

    /// <summary>
    /// With a single field, the hash equals Market's hash, or 0 when Market is null.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Market != null ? Market.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// A null Market prints as GetMarketResponse().
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetMarketResponse(");
      bool __first = true;
      if (Market != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Market: ");
        __sb.Append(Market);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
