/*
 * Holds seven required fields and two optional ones, and carries them across a Thrift protocol
 * stream. The required fields are a version, a list of logged-in account references, a token, a
 * game reference, a purchase type, a product id and receipt bytes. The optional ones are a string
 * map and a validation status. Read rebuilds every property, hands nested account and game structs
 * to their own Read, and fails when any of fields 1 to 7 is absent. Write emits fields 1 to 9 in
 * ID order, skips null references, and delegates nested structs to their Write. Equals,
 * GetHashCode and ToString cover all nine properties, with lists, maps and bytes compared by
 * content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.IAP
{
  public class PurchaseRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public PurchaseRequest() {
    }

    /// <summary>
    /// Sets the seven required fields. Metadata and PlatformValidation stay null until they are
    /// assigned.
    /// </summary>
    public PurchaseRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef gameRef, Dalrovik.Beast.IAP.PurchaseType type, string productId, byte[] receipt) : this() {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.GameRef = gameRef;
      this.Type = type;
      this.ProductId = productId;
      this.Receipt = receipt;
    }

    /// <summary>
    /// Version and Type are value types, so they have no absent state: Write always emits them, and
    /// they are zero on a new instance.
    /// </summary>
    public int Version { get; set; }

    /// <summary>
    /// Required field 2, sent as a list of structs.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public Dalrovik.Beast.IAP.PurchaseType Type { get; set; }

    public string ProductId { get; set; }

    /// <summary>
    /// Required field 7, raw bytes sent with the String wire type through WriteBinary.
    /// </summary>
    public byte[] Receipt { get; set; }

    /// <summary>
    /// Optional field 8: when null, the map is not written.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> Metadata { get; set; }

    /// <summary>
    /// Optional field 9: a nullable enum, where null keeps the field out of Write.
    /// </summary>
    public Dalrovik.Beast.IAP.ValidationStatus? PlatformValidation { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // There is one flag per required field. Metadata and PlatformValidation have none, so their
      // absence is accepted.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_gameRef = false;
      bool isset_type = false;
      bool isset_productId = false;
      bool isset_receipt = false;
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
            // Version counts only when it arrives as I32. Any other wire type is skipped and
            // leaves it missing.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list replaces any earlier one. Its length comes from the list header, and
              // each element is a fresh AccountRefLoggedIn filled by its own Read. An empty list
              // still marks the field as present.
              Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                _elem2.Read(iprot);
                Auth.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh GameRef is created and filled from the nested struct on the stream.
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw integer is cast directly to PurchaseType. C# enum casts do not check the
              // value, so an integer with no named member still lands in Type.
              Type = (Dalrovik.Beast.IAP.PurchaseType)iprot.ReadI32();
              isset_type = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              ProductId = iprot.ReadString();
              isset_productId = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.String) {
              Receipt = iprot.ReadBinary();
              isset_receipt = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Map) {
              // Entries are stored through the indexer, so a key repeated in the stream keeps its
              // last value instead of throwing.
              Metadata = new System.Collections.Generic.Dictionary<string, string>();
              Thrift.Protocol.TMap _map3 = iprot.ReadMapBegin();
              for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
              {
                string _key5;
                string _val6;
                _key5 = iprot.ReadString();
                _val6 = iprot.ReadString();
                Metadata[_key5] = _val6;
              }
              iprot.ReadMapEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Field 9 sets no flag. When it is absent, PlatformValidation keeps its prior value,
              // which is null on a new instance.
              PlatformValidation = (Dalrovik.Beast.IAP.ValidationStatus)iprot.ReadI32();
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
      // These checks run after ReadStructEnd, so the whole struct is consumed before a missing
      // required field raises INVALID_DATA. Every missing field gives the same error.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_gameRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_productId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_receipt)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PurchaseRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Version is written unconditionally, ahead of the null checks used for the reference
      // fields.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The list header records the element type Struct and Auth.Count, which tells a reader how
        // many elements follow.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter7 in Auth)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (AuthToken != null) {
        field.Name = "authToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      // GameRef writes its own nested struct between this field's begin and end markers.
      if (GameRef != null) {
        field.Name = "gameRef";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        GameRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Type has no null check and is written as its underlying integer, matching the cast in
      // Read.
      field.Name = "type";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      if (ProductId != null) {
        field.Name = "productId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProductId);
        oprot.WriteFieldEnd();
      }
      if (Receipt != null) {
        field.Name = "receipt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Receipt);
        oprot.WriteFieldEnd();
      }
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        // The map header declares string keys, string values and the entry count. Each key is then
        // written, followed by the value looked up for it, in the dictionary's enumeration order.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, Metadata.Count));
        foreach (string _iter8 in Metadata.Keys)
        {
          oprot.WriteString(_iter8);
          oprot.WriteString(Metadata[_iter8]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (PlatformValidation != null) {
        field.Name = "platformValidation";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        // Value is read only after the null check, because PlatformValidation is nullable.
        oprot.WriteI32((int)PlatformValidation.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Auth and Metadata must be both null, or both non-null with equal contents. Receipt is
      // compared by content through TCollections, and the value-typed fields are boxed through
      // Object.Equals.
      return System.Object.Equals(Version, other.Version)
        && ((Auth == null && other.Auth == null) || (Auth != null && other.Auth != null && Thrift.Collections.TCollections.Equals(Auth, other.Auth)))
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(GameRef, other.GameRef)
        && System.Object.Equals(Type, other.Type)
        && System.Object.Equals(ProductId, other.ProductId)
        && Thrift.Collections.TCollections.Equals(Receipt, other.Receipt)
        && ((Metadata == null && other.Metadata == null) || (Metadata != null && other.Metadata != null && Thrift.Collections.TCollections.Equals(Metadata, other.Metadata)))
        && System.Object.Equals(PlatformValidation, other.PlatformValidation);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each property is mixed in by multiplying by 397 and XORing, and a null reference
        // contributes 0. Example: with Version 1 and Auth and AuthToken null, the hash goes 1,
        // then 1*397^0 = 397, then 397*397^0 = 157609.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Auth != null ? Thrift.Collections.TCollections.GetHashCode(Auth) : 0);
        hash = (hash * 397) ^ (AuthToken != null ? AuthToken.GetHashCode() : 0);
        hash = (hash * 397) ^ (GameRef != null ? GameRef.GetHashCode() : 0);
        hash = (hash * 397) ^ Type.GetHashCode();
        hash = (hash * 397) ^ (ProductId != null ? ProductId.GetHashCode() : 0);
        hash = (hash * 397) ^ (Receipt != null ? Thrift.Collections.TCollections.GetHashCode(Receipt) : 0);
        hash = (hash * 397) ^ (Metadata != null ? Thrift.Collections.TCollections.GetHashCode(Metadata) : 0);
        hash = (hash * 397) ^ (PlatformValidation != null ? PlatformValidation.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("PurchaseRequest(");
      bool __first = true;
      // __first is still true here, so no separator is added and Version always opens the output.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        // Auth, Metadata and Receipt go through Append(object), which prints the collection's type
        // name rather than its entries.
        __sb.Append(Auth);
      }
      if (AuthToken != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AuthToken: ");
        __sb.Append(AuthToken);
      }
      if (GameRef != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameRef: ");
        __sb.Append(GameRef);
      }
      // Type is appended every time. Version has already cleared __first, so Type is always
      // preceded by a comma.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Type: ");
      __sb.Append(Type);
      if (ProductId != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductId: ");
        __sb.Append(ProductId);
      }
      if (Receipt != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Receipt: ");
        __sb.Append(Receipt);
      }
      if (Metadata != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Metadata: ");
        __sb.Append(Metadata);
      }
      if (PlatformValidation != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlatformValidation: ");
        __sb.Append(PlatformValidation);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
