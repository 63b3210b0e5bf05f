/*
 * Holds one in-app purchase record and moves it to and from a Thrift protocol stream. Read takes
 * fields by numeric ID until the stop marker and fills the matching properties. It then rejects
 * the record unless all of fields 1 through 6 arrived. Write always emits those six, and emits
 * fields 7 to 10 only when they are set, so an absent optional field is still absent after a round
 * trip. Equals, GetHashCode and ToString all walk the same ten properties, and the receipt bytes
 * and metadata map are compared by content through TCollections.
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
  public class Purchase : TAbstractBase, TBase {
    /// <summary>
    /// Leaves reference properties null, Sequence at 0 and Type at the enum's zero value.
    /// </summary>
    public Purchase() {
    }

    /// <summary>
    /// Sets only the six fields that Read requires; Metadata, PurchasingDevice, PlatformValidation
    /// and DecodedReceipt stay unset and Write will leave them out.
    /// </summary>
    public Purchase(long sequence, Dalrovik.Beast.Games.GameRef gameRef, PurchaseType type, string productId, byte[] receipt, Dalrovik.Beast.Core.Timestamp timestamp) : this() {
      this.Sequence = sequence;
      this.GameRef = gameRef;
      this.Type = type;
      this.ProductId = productId;
      this.Receipt = receipt;
      this.Timestamp = timestamp;
    }

    public long Sequence { get; set; }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public PurchaseType Type { get; set; }

    public string ProductId { get; set; }

    public byte[] Receipt { get; set; }

    public Dalrovik.Beast.Core.Timestamp Timestamp { get; set; }

    public Dictionary<string, string> Metadata { get; set; }

    public Dalrovik.Beast.Accounts.AccountRef PurchasingDevice { get; set; }

    /// <summary>
    /// Nullable so that an absent status can be told apart from the enum's zero value; HasValue
    /// decides whether Write emits field 9.
    /// </summary>
    public ValidationStatus? PlatformValidation { get; set; }

    public DecodedReceipt DecodedReceipt { get; set; }

    /// <summary>
    /// Fields may arrive in any order and are matched by ID. A wire type that doesn't match its ID,
    /// or an ID not listed here, is skipped rather than rejected, so a stream with extra fields
    /// still reads. Properties missing from the stream are not cleared, so reading into a used
    /// instance keeps its old optional values.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Only fields 1 to 6 get a flag, because only they are checked after the loop; fields 7 to
      // 10 are optional.
      bool isset_sequence = false;
      bool isset_gameRef = false;
      bool isset_type = false;
      bool isset_productId = false;
      bool isset_receipt = false;
      bool isset_timestamp = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop ends this struct's field list; without the break the loop would keep reading into
        // whatever data follows the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Sequence = iprot.ReadI64();
              isset_sequence = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The integer is cast without a range check, so a code outside the enum becomes an
              // unnamed PurchaseType value instead of an error.
              Type = (PurchaseType)iprot.ReadI32();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              ProductId = iprot.ReadString();
              isset_productId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              // Field 5 travels with the String wire type but is read as raw bytes, matching
              // WriteBinary in Write.
              Receipt = iprot.ReadBinary();
              isset_receipt = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              // A new dictionary replaces any earlier one. A repeated key later in the map
              // overwrites the earlier value, so entries (a,1) then (a,2) leave a=2 and a Count of
              // 1.
              Metadata = new Dictionary<string, string>();
              {
                // The map header gives the number of pairs, and each pair is read as a key string
                // followed by a value string.
                TMap _map15 = iprot.ReadMapBegin();
                for( int _i16 = 0; _i16 < _map15.Count; ++_i16)
                {
                  string _key17;
                  string _val18;
                  _key17 = iprot.ReadString();
                  _val18 = iprot.ReadString();
                  Metadata[_key17] = _val18;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              PurchasingDevice = new Dalrovik.Beast.Accounts.AccountRef();
              PurchasingDevice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              PlatformValidation = (ValidationStatus)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              DecodedReceipt = new DecodedReceipt();
              DecodedReceipt.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so the whole struct is consumed before any
      // error. For example, a stream with fields 1 to 5 but no 6 passes five checks and throws
      // INVALID_DATA at the last one.
      if (!isset_sequence)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_productId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_receipt)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields 1 to 6 every time, in ID order. The optional fields are written only when
    /// non-null or HasValue, so absent ones take no space on the wire and read back as unset.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Purchase");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; Name, Type and ID are all reassigned before
      // each WriteFieldBegin.
      TField field = new TField();
      field.Name = "sequence";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(Sequence);
      oprot.WriteFieldEnd();
      field.Name = "gameRef";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      field.Name = "productId";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ProductId);
      oprot.WriteFieldEnd();
      field.Name = "receipt";
      // The String wire type with WriteBinary pairs with the ReadBinary call in Read's case 5.
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Receipt);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      Timestamp.Write(oprot);
      oprot.WriteFieldEnd();
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The header carries both element types and the count that Read's loop relies on. Pairs
          // follow in the dictionary's key enumeration order.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
          foreach (string _iter19 in Metadata.Keys)
          {
            oprot.WriteString(_iter19);
            oprot.WriteString(Metadata[_iter19]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PurchasingDevice != null) {
        field.Name = "purchasingDevice";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        PurchasingDevice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlatformValidation.HasValue) {
        field.Name = "platformValidation";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PlatformValidation.Value);
        oprot.WriteFieldEnd();
      }
      if (DecodedReceipt != null) {
        field.Name = "decodedReceipt";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        DecodedReceipt.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop field closes the struct; Read's loop breaks when it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Value-typed properties are boxed for Object.Equals. Receipt and Metadata go through
    /// TCollections.Equals, so two separate arrays holding the same bytes compare equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Purchase;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Sequence, other.Sequence)
        && System.Object.Equals(GameRef, other.GameRef)
        && System.Object.Equals(Type, other.Type)
        && System.Object.Equals(ProductId, other.ProductId)
        && TCollections.Equals(Receipt, other.Receipt)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && TCollections.Equals(Metadata, other.Metadata)
        && System.Object.Equals(PurchasingDevice, other.PurchasingDevice)
        && System.Object.Equals(PlatformValidation, other.PlatformValidation)
        && System.Object.Equals(DecodedReceipt, other.DecodedReceipt)
      ;
    }

    /// <summary>
    /// Folds each property in field order as hash = hash * 397 XOR part, with overflow wrapping in
    /// the default unchecked context. Starting from 0, a Sequence of 5 gives 5, and the next step
    /// multiplies that by 397 before mixing in GameRef. Absent optional properties contribute 0,
    /// consistent with Equals treating two nulls as equal.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      hashcode = (hashcode * 397) ^ Sequence.GetHashCode();
      hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
      hashcode = (hashcode * 397) ^ Type.GetHashCode();
      hashcode = (hashcode * 397) ^ ProductId.GetHashCode();
      hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Receipt);
      hashcode = (hashcode * 397) ^ Timestamp.GetHashCode();
      hashcode = (hashcode * 397) ^ (Metadata != null ? TCollections.GetHashCode(Metadata) : 0);
      hashcode = (hashcode * 397) ^ (PurchasingDevice != null ? PurchasingDevice.GetHashCode() : 0);
      hashcode = (hashcode * 397) ^ (PlatformValidation.HasValue ? PlatformValidation.GetHashCode() : 0);
      hashcode = (hashcode * 397) ^ (DecodedReceipt != null ? DecodedReceipt.GetHashCode() : 0);
      return hashcode;
    }

    /// <summary>
    /// Lists the required fields every time, printing &lt;null&gt; for a missing GameRef or
    /// Timestamp. Optional fields appear only when they are set.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("Purchase(");
      __sb.Append(", Sequence: ");
      __sb.Append(Sequence);
      __sb.Append(", GameRef: ");
      __sb.Append(GameRef == null ? "<null>" : GameRef.ToString());
      __sb.Append(", Type: ");
      __sb.Append(Type);
      __sb.Append(", ProductId: ");
      __sb.Append(ProductId);
      __sb.Append(", Receipt: ");
      __sb.Append(Receipt);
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
      // Comparing the nullable to null is the same test as HasValue in Write.
      if (PlatformValidation != null) {
        __sb.Append(", PlatformValidation: ");
        __sb.Append(PlatformValidation);
      }
      if (DecodedReceipt != null) {
        __sb.Append(", DecodedReceipt: ");
        __sb.Append(DecodedReceipt);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
