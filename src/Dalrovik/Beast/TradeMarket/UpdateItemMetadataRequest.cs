/*
 * Carries a request to replace an item's metadata on a trade market, and converts it to and from
 * the Thrift wire format. Read accepts fields in any order by numeric id and skips unknown or
 * mistyped ones. Once the struct ends, it throws if any of the five required fields was not seen;
 * MarketName is the only optional one. Write emits the fields in id order and leaves out
 * MarketName when it is null. Equals, GetHashCode and ToString cover all six properties.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.TradeMarket {
  /// <summary>
  /// 
  /// Arguments:
  /// - Version
  /// - Seller
  /// - Auth
  /// - Item
  /// - MarketName
  /// - Metadata
  /// </summary>
  public class UpdateItemMetadataRequest : TAbstractBase, TBase {
    public UpdateItemMetadataRequest() {
    }

    /// <summary>
    /// This constructor leaves MarketName null, so a request built with it is written without field
    /// 5.
    /// </summary>
    public UpdateItemMetadataRequest(int version, Dalrovik.Beast.Games.GameRef seller, Auth auth, ItemRef item, byte[] metadata) : this() {
      this.Version = version;
      this.Seller = seller;
      this.Auth = auth;
      this.Item = item;
      this.Metadata = metadata;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Games.GameRef Seller { get; set; }

    public Auth Auth { get; set; }

    public ItemRef Item { get; set; }

    public string MarketName { get; set; }

    public byte[] Metadata { get; set; }

    public void Read (TProtocol iprot)
    {
      // The flags track only the required fields. A field that arrives with the wrong wire type is
      // skipped and its flag stays false, so it ends in the exception after the loop.
      bool isset_version = false;
      bool isset_seller = false;
      bool isset_auth = false;
      bool isset_item = false;
      bool isset_metadata = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh GameRef is made each time, so if id 2 appears twice the later value
              // replaces the earlier one.
              Seller = new Dalrovik.Beast.Games.GameRef();
              Seller.Read(iprot);
              isset_seller = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Auth = new Auth();
              Auth.Read(iprot);
              isset_auth = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Item = new ItemRef();
              Item.Read(iprot);
              isset_item = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              MarketName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              // Thrift carries binary under the String wire type, which is why this case tests
              // TType.String.
              Metadata = iprot.ReadBinary();
              isset_metadata = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so extra fields from a sender with a wider schema do not stop
          // decoding.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run after ReadStructEnd, so the whole struct is consumed before a missing
      // field is reported as INVALID_DATA. Properties read before the throw keep their values.
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_seller)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_item)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_metadata)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpdateItemMetadataRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "version";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      field.Name = "seller";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Seller, Auth, Item and Metadata are written without null checks, so they must be set
      // before Write is called; MarketName is the only guarded field.
      Seller.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      Auth.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "item";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      Item.Write(oprot);
      oprot.WriteFieldEnd();
      if (MarketName != null) {
        field.Name = "marketName";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketName);
        oprot.WriteFieldEnd();
      }
      field.Name = "metadata";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Metadata);
      oprot.WriteFieldEnd();
      // The stop marker ends the field list, and Read's loop exits on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      // The as-cast yields null both for null and for other types, so either compares unequal.
      var other = that as UpdateItemMetadataRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // TCollections.Equals compares the Metadata arrays by content, not by reference, so two
      // separately built arrays with the same bytes match.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Seller, other.Seller)
        && System.Object.Equals(Auth, other.Auth)
        && System.Object.Equals(Item, other.Item)
        && System.Object.Equals(MarketName, other.MarketName)
        && TCollections.Equals(Metadata, other.Metadata);
    }

    /// <summary>
    /// The hash starts at 0, multiplies by 397 and XORs each field in turn. For example, the first
    /// step gives 0 * 397 ^ Version, and an int hashes to itself, so Version 2 gives 2. Seller,
    /// Auth and Item are dereferenced directly, so they must be non-null here.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the multiplication wrap around instead of throwing on overflow.
      unchecked {
        hashcode = (hashcode * 397) ^ Version.GetHashCode();
        hashcode = (hashcode * 397) ^ Seller.GetHashCode();
        hashcode = (hashcode * 397) ^ Auth.GetHashCode();
        hashcode = (hashcode * 397) ^ Item.GetHashCode();
        hashcode = (hashcode * 397) ^ ((MarketName == null) ? 0 : MarketName.GetHashCode());
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Metadata);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("UpdateItemMetadataRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Seller: ");
      __sb.Append(Seller== null ? "<null>" : Seller.ToString());
      __sb.Append(", Auth: ");
      __sb.Append(Auth== null ? "<null>" : Auth.ToString());
      __sb.Append(", Item: ");
      __sb.Append(Item== null ? "<null>" : Item.ToString());
      // MarketName appears only when set, matching what Write emits.
      if (MarketName != null) {
        __sb.Append(", MarketName: ");
        __sb.Append(MarketName);
      }
      __sb.Append(", Metadata: ");
      // A byte array goes through Append(object), so the text shows the array's type name rather
      // than its bytes.
      __sb.Append(Metadata);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
