/*
 * Carries a sell request over a Thrift protocol: a protocol version, a seller reference, an
 * authorization struct and an item type string, plus optional opaque metadata bytes. Read loops
 * over fields by ID until the stop marker, skipping unknown or mistyped ones, and throws
 * INVALID_DATA if the version, seller, auth or type never arrived. Write always emits the version
 * but emits each reference field only when non-null. A payload that Read will accept therefore
 * needs the four-argument constructor or equivalent assignments. Equals, GetHashCode and ToString
 * cover the same five values.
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
  public class SellItemRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public SellItemRequest() {
    }

    /// <summary>
    /// Sets the four fields that Read requires; Metadata is optional and stays null.
    /// </summary>
    public SellItemRequest(int version, Dalrovik.Beast.Games.GameRef seller, Dalrovik.Beast.TradeMarket.Auth auth, string type) : this() {
      this.Version = version;
      this.Seller = seller;
      this.Auth = auth;
      this.Type = type;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Games.GameRef Seller { get; set; }

    public Dalrovik.Beast.TradeMarket.Auth Auth { get; set; }

    public string Type { get; set; }

    public byte[] Metadata { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // isset_version is what tells a sent 0 from an absent version, since both leave Version at
      // 0.
      bool isset_version = false;
      bool isset_seller = false;
      bool isset_auth = false;
      bool isset_type = false;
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
              // Seller and Auth are rebuilt each time their IDs occur, so a repeated field
              // overwrites the earlier value.
              Seller = new Dalrovik.Beast.Games.GameRef();
              Seller.Read(iprot);
              isset_seller = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Auth = new Dalrovik.Beast.TradeMarket.Auth();
              Auth.Read(iprot);
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Text and the binary Metadata both arrive with the String wire type; the field IDs,
            // not the types, tell them apart.
            if (field.Type == Thrift.Protocol.TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Metadata = iprot.ReadBinary();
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
      // Each thrown exception is built with only the INVALID_DATA type, not the name of the field
      // that was missing.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_seller)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SellItemRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // Omitting a null Seller, Auth or Type yields bytes that Read rejects, so all three must be
      // set before writing.
      if (Seller != null) {
        field.Name = "seller";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Seller.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Auth.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Type != null) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Metadata);
        oprot.WriteFieldEnd();
      }
      // Ends the field list; Read stops looping when it sees this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SellItemRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Seller and Auth compare through their own Equals via Object.Equals, so a null on only one
      // side makes the requests unequal; Metadata compares element by element through
      // TCollections.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Seller, other.Seller)
        && System.Object.Equals(Auth, other.Auth)
        && System.Object.Equals(Type, other.Type)
        && TCollections.Equals(Metadata, other.Metadata);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // The hash starts at 0, then multiplies by 397 and XORs in each field in ID order,
        // wrapping on overflow. Nulls contribute 0, so a request with only Version 5 set hashes to
        // 5 times 397 to the fourth power, modulo 2^32.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Seller != null ? Seller.GetHashCode() : 0);
        hash = (hash * 397) ^ (Auth != null ? Auth.GetHashCode() : 0);
        hash = (hash * 397) ^ (Type != null ? Type.GetHashCode() : 0);
        hash = (hash * 397) ^ (Metadata != null ? TCollections.GetHashCode(Metadata) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SellItemRequest(");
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
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        __sb.Append(Auth);
      }
      if (Type != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Metadata != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Metadata: ");
        // Metadata prints as the array's type name rather than its bytes.
        __sb.Append(Metadata);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
