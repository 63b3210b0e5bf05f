/*
 * Describes one trade-market item and converts it to and from a Thrift protocol stream. Read loops
 * over incoming fields by ID, keeping those with the expected wire type. It then insists that Ref,
 * type, seller, state and created were all seen. Write emits the properties in ID order and skips
 * nulls. Equals, GetHashCode and ToString apply value semantics over the same eight properties,
 * with Metadata compared by content.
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
  public class Item : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Item() {
    }

    /// <summary>
    /// Takes the five required fields, while Metadata, PromotionEnds and PromotionId stay null. The
    /// parameter named Ref shadows the property, hence the explicit this.
    /// </summary>
    public Item(Dalrovik.Beast.TradeMarket.ItemRef Ref, string type, Dalrovik.Beast.Games.GameRef seller, Dalrovik.Beast.TradeMarket.ItemState state, Dalrovik.Beast.Core.Timestamp created) : this() {
      this.Ref = Ref;
      this.Type = type;
      this.Seller = seller;
      this.State = state;
      this.Created = created;
    }

    public Dalrovik.Beast.TradeMarket.ItemRef Ref { get; set; }

    public string Type { get; set; }

    public Dalrovik.Beast.Games.GameRef Seller { get; set; }

    public Dalrovik.Beast.TradeMarket.ItemState State { get; set; }

    /// <summary>
    /// Opaque bytes travelling with the String wire type, as Thrift binary values do.
    /// </summary>
    public byte[] Metadata { get; set; }

    public Dalrovik.Beast.Core.Timestamp Created { get; set; }

    public Dalrovik.Beast.Core.Timestamp PromotionEnds { get; set; }

    public string PromotionId { get; set; }

    /// <summary>
    /// Fields may arrive in any order. Each required field sets its isset_ flag only if its wire
    /// type matched; otherwise it is skipped, and the final checks throw INVALID_DATA.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_Ref = false;
      bool isset_type = false;
      bool isset_seller = false;
      bool isset_state = false;
      bool isset_created = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        // Unknown IDs fall to default and are skipped, so a stream carrying extra fields still
        // reads.
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Ref = new Dalrovik.Beast.TradeMarket.ItemRef();
              Ref.Read(iprot);
              isset_Ref = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Seller = new Dalrovik.Beast.Games.GameRef();
              Seller.Read(iprot);
              isset_seller = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw int is cast to ItemState without a range check. C# allows any int in an
              // enum, so an unknown state number is kept as it is rather than rejected.
              State = (Dalrovik.Beast.TradeMarket.ItemState)iprot.ReadI32();
              isset_state = true;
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
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each nested Timestamp reads itself from the same protocol before this loop moves
              // on to the next field header.
              Created = new Dalrovik.Beast.Core.Timestamp();
              Created.Read(iprot);
              isset_created = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // PromotionEnds and PromotionId are optional and set no flag, so when they are
              // absent the properties stay null on a new instance.
              PromotionEnds = new Dalrovik.Beast.Core.Timestamp();
              PromotionEnds.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.String) {
              PromotionId = iprot.ReadString();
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
      // Required-field checks run after ReadStructEnd, so the whole struct is consumed before any
      // exception is thrown.
      if (!isset_Ref)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_seller)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_state)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_created)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Reuses one TField for every header. Null reference fields are left out, even required ones,
    /// so only an Item with Ref, Type, Seller and Created set produces output that Read accepts.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Item");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Ref != null) {
        field.Name = "Ref";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Ref.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Type != null) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (Seller != null) {
        field.Name = "seller";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Seller.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // State is an enum with no null case, so it is always written as its int value. An unset
      // State writes the enum's zero value.
      field.Name = "state";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Metadata);
        oprot.WriteFieldEnd();
      }
      if (Created != null) {
        field.Name = "created";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Created.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PromotionEnds != null) {
        field.Name = "promotionEnds";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        PromotionEnds.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PromotionId != null) {
        field.Name = "promotionId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PromotionId);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends Read's field loop. Without it, the reader would take the following
      // bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Metadata compares by byte content through TCollections. The other properties use
    /// Object.Equals, so nested structs compare through their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Item;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(Type, other.Type)
        && System.Object.Equals(Seller, other.Seller)
        && System.Object.Equals(State, other.State)
        && TCollections.Equals(Metadata, other.Metadata)
        && System.Object.Equals(Created, other.Created)
        && System.Object.Equals(PromotionEnds, other.PromotionEnds)
        && System.Object.Equals(PromotionId, other.PromotionId);
    }

    /// <summary>
    /// Same multiply-by-397-then-XOR scheme, in ID order, wrapping on overflow inside unchecked. A
    /// null adds 0 but is still multiplied. For example, with only a State whose underlying value
    /// is 2, hash stays 0 through Ref, Type and Seller, becomes 2 at State, 794 after Metadata and
    /// 315218 after Created.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        hash = (hash * 397) ^ (Type != null ? Type.GetHashCode() : 0);
        hash = (hash * 397) ^ (Seller != null ? Seller.GetHashCode() : 0);
        hash = (hash * 397) ^ State.GetHashCode();
        hash = (hash * 397) ^ (Metadata != null ? TCollections.GetHashCode(Metadata) : 0);
        hash = (hash * 397) ^ (Created != null ? Created.GetHashCode() : 0);
        hash = (hash * 397) ^ (PromotionEnds != null ? PromotionEnds.GetHashCode() : 0);
        hash = (hash * 397) ^ (PromotionId != null ? PromotionId.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// State is always printed because it cannot be null, and Metadata prints as the byte array's
    /// type name rather than its bytes. The __first flag puts commas only between present fields.
    /// For example, an Item with only State set prints "Item(State: " followed by the enum name and
    /// ")".
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Item(");
      bool __first = true;
      if (Ref != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Ref: ");
        __sb.Append(Ref);
      }
      if (Type != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Seller != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Seller: ");
        __sb.Append(Seller);
      }
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("State: ");
      __sb.Append(State);
      if (Metadata != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Metadata: ");
        __sb.Append(Metadata);
      }
      if (Created != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Created: ");
        __sb.Append(Created);
      }
      if (PromotionEnds != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionEnds: ");
        __sb.Append(PromotionEnds);
      }
      if (PromotionId != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionId: ");
        __sb.Append(PromotionId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
