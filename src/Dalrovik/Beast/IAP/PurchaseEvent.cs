/*
 * Holds one purchase record and converts it to and from a Thrift protocol stream. Read fills the
 * properties by field ID and rejects a struct that lacks any of IDs 1 through 7. Write emits the
 * same IDs in ascending order and leaves out IDs 8 to 10 when their property is null. Equals,
 * GetHashCode and ToString all work from the same ten properties and treat the last three as
 * optional. The properties are the only state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.IAP
{
  /// <summary>
  /// Seven properties map to required Thrift fields and three (Metadata, PurchasingDevice,
  /// PlatformValidation) map to optional ones; the required ones are enforced only when reading,
  /// not when a property is set.
  /// </summary>
  public class PurchaseEvent : TAbstractBase, TBase
  {

    public PurchaseEvent()
    {
    }

    /// <summary>
    /// Sets the seven required properties; the optional ones stay null, so Write omits fields 8 to
    /// 10 until they are assigned.
    /// </summary>
    public PurchaseEvent(Dalrovik.Beast.Games.GameRef gameRef, PurchaseType type, string productId, byte[] receipt, int receiptSize, CompressionType compressionType, Dalrovik.Beast.Core.Timestamp timestamp) : this() {
      this.GameRef = gameRef;
      this.Type = type;
      this.ProductId = productId;
      this.Receipt = receipt;
      this.ReceiptSize = receiptSize;
      this.CompressionType = compressionType;
      this.Timestamp = timestamp;
    }

    public Dalrovik.Beast.Games.GameRef GameRef {get; set;}

    public PurchaseType Type {get; set;}

    public string ProductId {get; set;}

    public byte[] Receipt {get; set;}

    /// <summary>
    /// Nothing here checks that ReceiptSize matches Receipt.Length; both are stored and sent as
    /// given.
    /// </summary>
    public int ReceiptSize {get; set;}

    public CompressionType CompressionType {get; set;}

    public Dalrovik.Beast.Core.Timestamp Timestamp {get; set;}

    public Dictionary<string, string> Metadata {get; set;}

    public Dalrovik.Beast.Accounts.AccountRef PurchasingDevice {get; set;}

    /// <summary>
    /// Nullable so that null can mean the field is absent; Write skips ID 10 while this is null.
    /// </summary>
    public ValidationStatus? PlatformValidation {get; set;}

    public void Read (TProtocol iprot)
    {
      // One flag per required field; a field counts only when it arrives with the expected wire
      // type, because a mismatched type is skipped and leaves its flag false.
      bool isset_gameRef = false;
      bool isset_type = false;
      bool isset_productId = false;
      bool isset_receipt = false;
      bool isset_receiptSize = false;
      bool isset_compressionType = false;
      bool isset_timestamp = false;
      TField field;
      iprot.ReadStructBegin();
      // Loops until the Stop marker; fields may arrive in any order and each is dispatched by its
      // numeric ID, not its name.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast straight to the enum with no range check, so a value outside
              // the declared members is kept as an undefined enum value rather than rejected.
              Type = (PurchaseType)iprot.ReadI32();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              ProductId = iprot.ReadString();
              isset_productId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Thrift sends binary data under the String wire type, so the receipt is checked
            // against TType.String but read with ReadBinary.
            if (field.Type == TType.String) {
              Receipt = iprot.ReadBinary();
              isset_receipt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              ReceiptSize = iprot.ReadI32();
              isset_receiptSize = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              CompressionType = (CompressionType)iprot.ReadI32();
              isset_compressionType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any earlier one if ID 8 appears twice; within one map
                // a repeated key keeps its last value because the indexer overwrites.
                Metadata = new Dictionary<string, string>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  string _key2;
                  string _val3;
                  _key2 = iprot.ReadString();
                  _val3 = iprot.ReadString();
                  Metadata[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            // Optional fields have no isset flag, so when ID 9 or 10 is absent the property keeps
            // whatever it held before Read, which is null only on a fresh object.
            if (field.Type == TType.Struct) {
              PurchasingDevice = new Dalrovik.Beast.Accounts.AccountRef();
              PurchasingDevice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              PlatformValidation = (ValidationStatus)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so data written with extra fields can still be read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Checked only after ReadStructEnd, so the whole struct has been consumed from the stream
      // before the exception; for example, a message with fields 1 to 6 but no 7 fails at the
      // timestamp check with INVALID_DATA.
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_productId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_receipt)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_receiptSize)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_compressionType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Required fields are written without null checks; GameRef and Timestamp must be non-null
    /// because their Write is called directly.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseEvent");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field and is overwritten with the name, type and ID
      // before each WriteFieldBegin.
      TField field = new TField();
      field.Name = "gameRef";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      field.Name = "productId";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ProductId);
      oprot.WriteFieldEnd();
      field.Name = "receipt";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Receipt);
      oprot.WriteFieldEnd();
      field.Name = "receiptSize";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ReceiptSize);
      oprot.WriteFieldEnd();
      field.Name = "compressionType";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)CompressionType);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      Timestamp.Write(oprot);
      oprot.WriteFieldEnd();
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
          // Entries are written in the dictionary's enumeration order, so two maps with equal
          // contents may produce different bytes.
          foreach (string _iter4 in Metadata.Keys)
          {
            oprot.WriteString(_iter4);
            oprot.WriteString(Metadata[_iter4]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PurchasingDevice != null) {
        field.Name = "purchasingDevice";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        PurchasingDevice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlatformValidation != null) {
        field.Name = "platformValidation";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PlatformValidation);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reading loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      PurchaseEvent other = that as PurchaseEvent;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // The receipt array and the map go through TCollections.Equals so they are compared by
      // contents; the rest use Object.Equals, which treats two nulls as equal, including two
      // absent PlatformValidation values.
      return System.Object.Equals(GameRef, other.GameRef)
        && System.Object.Equals(Type, other.Type)
        && System.Object.Equals(ProductId, other.ProductId)
        && TCollections.Equals(Receipt, other.Receipt)
        && System.Object.Equals(ReceiptSize, other.ReceiptSize)
        && System.Object.Equals(CompressionType, other.CompressionType)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && TCollections.Equals(Metadata, other.Metadata)
        && System.Object.Equals(PurchasingDevice, other.PurchasingDevice)
        && System.Object.Equals(PlatformValidation, other.PlatformValidation);
    }

    public override int GetHashCode() {
      // Each step multiplies the running value by 397 and XORs in the next hash, wrapping on
      // overflow inside unchecked; with two fields hashing to 1 and 2, the result is (1*397)^2 =
      // 399. Optional fields contribute 0 when null.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
        hashcode = (hashcode * 397) ^ Type.GetHashCode();
        hashcode = (hashcode * 397) ^ ProductId.GetHashCode();
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Receipt);
        hashcode = (hashcode * 397) ^ ReceiptSize.GetHashCode();
        hashcode = (hashcode * 397) ^ CompressionType.GetHashCode();
        hashcode = (hashcode * 397) ^ Timestamp.GetHashCode();
        hashcode = (hashcode * 397) ^ (Metadata != null ? TCollections.GetHashCode(Metadata) : 0);
        hashcode = (hashcode * 397) ^ (PurchasingDevice != null ? PurchasingDevice.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (PlatformValidation != null ? PlatformValidation.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      // Properties are listed in ID order, and optional ones appear only when non-null; Receipt
      // and Metadata go through their own ToString, so they print as type names rather than
      // contents.
      StringBuilder __sb = new StringBuilder("PurchaseEvent(");
      __sb.Append(", GameRef: ");
      __sb.Append(GameRef== null ? "<null>" : GameRef.ToString());
      __sb.Append(", Type: ");
      __sb.Append(Type);
      __sb.Append(", ProductId: ");
      __sb.Append(ProductId);
      __sb.Append(", Receipt: ");
      __sb.Append(Receipt);
      __sb.Append(", ReceiptSize: ");
      __sb.Append(ReceiptSize);
      __sb.Append(", CompressionType: ");
      __sb.Append(CompressionType);
      __sb.Append(", Timestamp: ");
      __sb.Append(Timestamp== null ? "<null>" : Timestamp.ToString());
      if (Metadata != null) {
        __sb.Append(", Metadata: ");
        __sb.Append(Metadata);
      }
      if (PurchasingDevice != null) {
        __sb.Append(", PurchasingDevice: ");
        __sb.Append(PurchasingDevice== null ? "<null>" : PurchasingDevice.ToString());
      }
      if (PlatformValidation != null) {
        __sb.Append(", PlatformValidation: ");
        __sb.Append(PlatformValidation);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
