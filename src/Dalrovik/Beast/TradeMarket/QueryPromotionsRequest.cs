/*
 * Carries a promotions query over a Thrift protocol: a protocol version, a client version struct,
 * a buyer reference, the number of items wanted and a preferred per-type cap, plus an optional
 * list of type strings and optional opaque filter bytes. Read consumes fields by ID until the stop
 * marker, skipping unknown IDs and mistyped fields, then throws INVALID_DATA unless all five
 * required fields arrived. Write emits the three integers unconditionally and the struct, list and
 * binary fields only when non-null. Equals, GetHashCode and ToString each walk the same seven
 * values in field-ID order.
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
  /// <summary>
  /// No check ties NumItems to PreferredMaxItemsPerType or requires either to be positive; zero and
  /// negative values are read and written as given.
  /// </summary>
  public class QueryPromotionsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public QueryPromotionsRequest() {
    }

    /// <summary>
    /// Covers the five required fields; Types and FilterData stay null and are left off the wire
    /// unless assigned later.
    /// </summary>
    public QueryPromotionsRequest(int version, Dalrovik.Beast.Core.Version clientVersion, Dalrovik.Beast.Games.GameRef buyer, int numItems, int preferredMaxItemsPerType) : this() {
      this.Version = version;
      this.ClientVersion = clientVersion;
      this.Buyer = buyer;
      this.NumItems = numItems;
      this.PreferredMaxItemsPerType = preferredMaxItemsPerType;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public Dalrovik.Beast.Games.GameRef Buyer { get; set; }

    public int NumItems { get; set; }

    public int PreferredMaxItemsPerType { get; set; }

    public System.Collections.Generic.List<string> Types { get; set; }

    public byte[] FilterData { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // The integer fields need their own flags because a missing int and a received zero both
      // leave the property at 0.
      bool isset_version = false;
      bool isset_clientVersion = false;
      bool isset_buyer = false;
      bool isset_numItems = false;
      bool isset_preferredMaxItemsPerType = false;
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
            // A known ID with another wire type is skipped and leaves its flag false, so a
            // required field sent with the wrong type fails like a missing one.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Buyer = new Dalrovik.Beast.Games.GameRef();
              Buyer.Read(iprot);
              isset_buyer = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              NumItems = iprot.ReadI32();
              isset_numItems = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              PreferredMaxItemsPerType = iprot.ReadI32();
              isset_preferredMaxItemsPerType = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              // The list is replaced, not appended to, so a repeated field 6 keeps only its last
              // contents.
              Types = new System.Collections.Generic.List<string>();
              // The header's count drives the loop, so a count of zero yields an empty, non-null
              // list, which Equals treats as different from a null one.
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                string _elem2;
                _elem2 = iprot.ReadString();
                Types.Add(_elem2);
              }
              iprot.ReadListEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              // Filter bytes share the String wire type with text, hence the String check before
              // ReadBinary.
              FilterData = iprot.ReadBinary();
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
      // The required-field checks run after the whole struct, stop marker included, has been
      // consumed, so the stream is past this struct even when one of them throws.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_buyer)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_numItems)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_preferredMaxItemsPerType)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryPromotionsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Version, NumItems and PreferredMaxItemsPerType are always written, so a
      // default-constructed request still carries them as 0.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // A null ClientVersion or Buyer is omitted, and the result then fails Read's required
      // checks; set both before sending.
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Buyer != null) {
        field.Name = "buyer";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Buyer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "numItems";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NumItems);
      oprot.WriteFieldEnd();
      field.Name = "preferredMaxItemsPerType";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PreferredMaxItemsPerType);
      oprot.WriteFieldEnd();
      if (Types != null) {
        field.Name = "types";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The header carries the String element type and Types.Count, which Read uses to know how
        // many strings follow.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Types.Count));
        foreach (string _iter3 in Types)
        {
          oprot.WriteString(_iter3);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (FilterData != null) {
        field.Name = "filterData";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(FilterData);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends Read's field loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as QueryPromotionsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Integers and structs compare through Object.Equals, which boxes the ints and calls the
      // structs' own Equals. Types must be both null or both present with equal elements, so null
      // and an empty list differ.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && System.Object.Equals(Buyer, other.Buyer)
        && System.Object.Equals(NumItems, other.NumItems)
        && System.Object.Equals(PreferredMaxItemsPerType, other.PreferredMaxItemsPerType)
        && ((Types == null && other.Types == null) || (Types != null && other.Types != null && Thrift.Collections.TCollections.Equals(Types, other.Types)))
        && Thrift.Collections.TCollections.Equals(FilterData, other.FilterData);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // This is the same multiply-by-397-and-XOR chain as the other records, unchecked so it
        // wraps. An int's hash is the int itself, so with Version 1 and every later field 0 or
        // null, the result is 397 to the sixth power reduced modulo 2^32.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (Buyer != null ? Buyer.GetHashCode() : 0);
        hash = (hash * 397) ^ NumItems.GetHashCode();
        hash = (hash * 397) ^ PreferredMaxItemsPerType.GetHashCode();
        hash = (hash * 397) ^ (Types != null ? Thrift.Collections.TCollections.GetHashCode(Types) : 0);
        hash = (hash * 397) ^ (FilterData != null ? Thrift.Collections.TCollections.GetHashCode(FilterData) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("QueryPromotionsRequest(");
      bool __first = true;
      // __first starts true and is cleared before Version, so this separator check never adds a
      // comma; each later field adds ", " first.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      if (Buyer != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Buyer: ");
        __sb.Append(Buyer);
      }
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("NumItems: ");
      __sb.Append(NumItems);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("PreferredMaxItemsPerType: ");
      __sb.Append(PreferredMaxItemsPerType);
      if (Types != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Types: ");
        // Types and FilterData print their runtime type names, not their elements or bytes.
        __sb.Append(Types);
      }
      if (FilterData != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FilterData: ");
        __sb.Append(FilterData);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
