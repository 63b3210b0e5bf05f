/*
 * Holds a request for a seller's market with three fields: a required version (id 1, i32), a
 * required seller reference (id 2, struct) and an optional change sequence (id 3, i64). Read walks
 * the fields in any order and records which required ones arrived. After the struct ends it throws
 * INVALID_DATA if one is missing. Write always emits version but emits the other two only when
 * set, so Seller must be non-null before writing for the output to pass Read.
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
  public class GetMarketRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetMarketRequest() {
    }

    /// <summary>
    /// Sets both required fields. ChangeSequence stays null, so a request built this way is sent
    /// without field 3.
    /// </summary>
    public GetMarketRequest(int version, Dalrovik.Beast.Games.GameRef seller) : this() {
      this.Version = version;
      this.Seller = seller;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Games.GameRef Seller { get; set; }

    /// <summary>
    /// Nullable so that absence can be told apart from 0. Write sends field 3 only when it has a
    /// value.
    /// </summary>
    public long? ChangeSequence { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Flags exist only for the required fields. ChangeSequence has none because it may be
      // absent.
      bool isset_version = false;
      bool isset_seller = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Seller = new Dalrovik.Beast.Games.GameRef();
              Seller.Read(iprot);
              isset_seller = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I64) {
              ChangeSequence = iprot.ReadI64();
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
      // The checks run after the whole struct is consumed, so the stream is already past the stop
      // marker when the exception is thrown. Fields absent from the input keep whatever the
      // instance held before, so a reused instance can carry over an old ChangeSequence.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_seller)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetMarketRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Version is a plain int, so it is always written, as 0 if never set.
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (Seller != null) {
        field.Name = "seller";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Seller.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ChangeSequence != null) {
        field.Name = "changeSequence";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ChangeSequence.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetMarketRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // object.Equals on the boxed values compares by value, and two null ChangeSequence values
      // count as equal.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Seller, other.Seller)
        && System.Object.Equals(ChangeSequence, other.ChangeSequence);
    }

    /// <summary>
    /// Each step multiplies by 397 and XORs in the next field's hash in unchecked arithmetic, so
    /// overflow wraps. For Version 2 with Seller and ChangeSequence null, the hash goes 2, then
    /// 2*397 ^ 0 = 794, then 794*397 ^ 0 = 315218.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Seller != null ? Seller.GetHashCode() : 0);
        hash = (hash * 397) ^ (ChangeSequence != null ? ChangeSequence.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// Null optional fields are left out. Version 3 with no seller or sequence prints
    /// GetMarketRequest(Version: 3).
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetMarketRequest(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Seller != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Seller: ");
        __sb.Append(Seller);
      }
      if (ChangeSequence != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ChangeSequence: ");
        __sb.Append(ChangeSequence);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
