/*
 * Carries a public-key URL string and three byte arrays (signature, timestamp bytes and salt) to
 * and from a Thrift protocol. Read walks the incoming fields by ID and records which of the four
 * arrived. It throws INVALID_DATA if any of them is absent. Write emits only the non-null
 * properties, in ID order 1 to 4. Equals and GetHashCode pass the arrays through TCollections, so
 * they compare contents rather than array identity. A caller fills all four properties before
 * Write, or calls Read on a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Accounts
{
  public class GameCenterValidation : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GameCenterValidation() {
    }

    /// <summary>
    /// Stores the caller's references, not copies. If a caller later changes one of these arrays,
    /// that change shows up in what Equals compares and in what Write sends.
    /// </summary>
    public GameCenterValidation(string publicKeyURL, byte[] signature, byte[] timestampBytes, byte[] salt) : this() {
      this.PublicKeyURL = publicKeyURL;
      this.Signature = signature;
      this.TimestampBytes = timestampBytes;
      this.Salt = salt;
    }

    public string PublicKeyURL { get; set; }

    public byte[] Signature { get; set; }

    public byte[] TimestampBytes { get; set; }

    public byte[] Salt { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Each flag turns true only when its field ID arrives with the String wire type. A field
      // sent under another type is skipped and still counts as missing in the checks after the
      // loop.
      bool isset_publicKeyURL = false;
      bool isset_signature = false;
      bool isset_timestampBytes = false;
      bool isset_salt = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and the loop ends only at the Stop marker. A repeated ID
      // overwrites the earlier value, so the last occurrence wins.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Field 1 is read as text. Fields 2 to 4 share the same String wire type but are read
            // as raw binary.
            if (field.Type == Thrift.Protocol.TType.String) {
              PublicKeyURL = iprot.ReadString();
              isset_publicKeyURL = true;
            } else {
              // Skip consumes the whole value of the unexpected type, so the next ReadFieldBegin
              // starts at a field header and not in the middle of a value.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Signature = iprot.ReadBinary();
              isset_signature = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              TimestampBytes = iprot.ReadBinary();
              isset_timestampBytes = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              Salt = iprot.ReadBinary();
              isset_salt = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped rather than rejected, so a struct that carries fields beyond 4
          // can still be read here.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      // The required-field checks run after ReadStructEnd, so the struct is fully consumed before
      // any exception. All four checks throw the same INVALID_DATA code, and the first absent
      // field in ID order is the one that triggers it.
      iprot.ReadStructEnd();
      if (!isset_publicKeyURL)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_signature)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_timestampBytes)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_salt)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Write checks nothing and leaves a null property out silently. An instance with any of the
    /// four unset therefore produces bytes that Read on the receiving side rejects with
    /// INVALID_DATA.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GameCenterValidation");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (PublicKeyURL != null) {
        field.Name = "publicKeyURL";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PublicKeyURL);
        oprot.WriteFieldEnd();
      }
      if (Signature != null) {
        field.Name = "signature";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Signature);
        oprot.WriteFieldEnd();
      }
      if (TimestampBytes != null) {
        field.Name = "timestampBytes";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(TimestampBytes);
        oprot.WriteFieldEnd();
      }
      if (Salt != null) {
        field.Name = "salt";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Salt);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop on the receiving side. Without it, a reader would
      // carry on into whatever follows the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GameCenterValidation;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Reference equality is a shortcut. Otherwise the URL is compared as a string and the three
      // arrays are compared by content, and every property must match.
      return System.Object.Equals(PublicKeyURL, other.PublicKeyURL)
        && TCollections.Equals(Signature, other.Signature)
        && TCollections.Equals(TimestampBytes, other.TimestampBytes)
        && TCollections.Equals(Salt, other.Salt);
    }

    public override int GetHashCode() {
      int hash = 0;
      // Each step multiplies the running value by 397 and XORs in the next property's hash, with
      // null counting as 0. Because the block is unchecked, the multiplications wrap instead of
      // throwing. With only a URL whose hash is 1, the steps give 1, then 397, then 157609, then
      // 62570773.
      unchecked {
        hash = (hash * 397) ^ (PublicKeyURL != null ? PublicKeyURL.GetHashCode() : 0);
        hash = (hash * 397) ^ (Signature != null ? TCollections.GetHashCode(Signature) : 0);
        hash = (hash * 397) ^ (TimestampBytes != null ? TCollections.GetHashCode(TimestampBytes) : 0);
        hash = (hash * 397) ^ (Salt != null ? TCollections.GetHashCode(Salt) : 0);
      }
      return hash;
    }

    public override string ToString() {
      // Null properties are left out, and __first puts a comma before every entry except the
      // first. StringBuilder.Append on a byte array uses the object overload, so each array prints
      // as System.Byte[] and not as its bytes.
      var __sb = new System.Text.StringBuilder("GameCenterValidation(");
      bool __first = true;
      if (PublicKeyURL != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PublicKeyURL: ");
        __sb.Append(PublicKeyURL);
      }
      if (Signature != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Signature: ");
        __sb.Append(Signature);
      }
      if (TimestampBytes != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimestampBytes: ");
        __sb.Append(TimestampBytes);
      }
      if (Salt != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Salt: ");
        __sb.Append(Salt);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
