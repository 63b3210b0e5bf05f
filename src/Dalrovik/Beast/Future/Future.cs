/*
 * Carries a signed service result as a service name, timestamp, salt version, lifetime in seconds,
 * signature and payload, and converts it to and from Thrift. Read accepts fields in any order and
 * skips unknown or mistyped ones. It then throws INVALID_DATA unless all six fields were seen.
 * Write always emits all six in ID order, since none is optional. Equals compares every field,
 * with arrays compared by content, and GetHashCode mixes the fields in the same order. The class
 * only transports the signature; nothing here computes or checks it.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Future
{
  /// <summary>
  /// state of our future
  /// </summary>
  public class Future : TAbstractBase, TBase
  {

    public Future() {
    }

    /// <summary>
    /// Fills all six fields. The parameterless constructor leaves them at their defaults, which
    /// Read then overwrites.
    /// </summary>
    public Future(string serviceName, Dalrovik.Beast.Core.Timestamp timestamp, int saltVersion, long ttlSeconds, byte[] signature, byte[] data) : this() {
      this.ServiceName = serviceName;
      this.Timestamp = timestamp;
      this.SaltVersion = saltVersion;
      this.TtlSeconds = ttlSeconds;
      this.Signature = signature;
      this.Data = data;
    }

    /// <summary>
    /// what service we are targetting, defines encoding
    /// and security key
    /// </summary>
    public string ServiceName { get; set; }

    /// <summary>
    /// time we started the service. So all callers can know exactly what time we are working with
    /// </summary>
    public Dalrovik.Beast.Core.Timestamp Timestamp { get; set; }

    /// <summary>
    /// salt we used to encode this message
    /// </summary>
    public int SaltVersion { get; set; }

    /// <summary>
    /// time in the future we want this future to live
    /// </summary>
    public long TtlSeconds { get; set; }

    /// <summary>
    /// security of the timestamp, salt, and data encoded together
    /// </summary>
    public byte[] Signature { get; set; }

    /// <summary>
    /// the results from running the service
    /// </summary>
    public byte[] Data { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per field, because every field is required.
      bool isset_serviceName = false;
      bool isset_timestamp = false;
      // SaltVersion and TtlSeconds are value types that default to 0. Only these flags, not a null
      // check, show whether they arrived, and a 0 that was actually sent counts as present.
      bool isset_saltVersion = false;
      bool isset_ttlSeconds = false;
      bool isset_signature = false;
      bool isset_data = false;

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
            if (field.Type == TType.String) {
              ServiceName = iprot.ReadString();
              isset_serviceName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // ID 3 must arrive as I32 and ID 4 as I64. A salt sent as a 64-bit value would be
            // skipped, and the missing flag would then fail the read.
            if (field.Type == TType.I32) {
              SaltVersion = iprot.ReadI32();
              isset_saltVersion = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              TtlSeconds = iprot.ReadI64();
              isset_ttlSeconds = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // Signature and data are binary, which travels under the String wire type.
            if (field.Type == TType.String) {
              Signature = iprot.ReadBinary();
              isset_signature = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Data = iprot.ReadBinary();
              isset_data = true;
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
      // These checks run after ReadStructEnd, so the struct is fully consumed before any
      // exception.
      if (!isset_serviceName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_saltVersion)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ttlSeconds)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_signature)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_data)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// All six fields are written unconditionally, in ID order 1 to 6, which matches Read requiring
    /// every one.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Future");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "serviceName";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ServiceName);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Timestamp.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "saltVersion";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SaltVersion);
      oprot.WriteFieldEnd();
      field.Name = "ttlSeconds";
      field.Type = TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // TtlSeconds is written as I64 so it passes the type check in Read.
      oprot.WriteI64(TtlSeconds);
      oprot.WriteFieldEnd();
      field.Name = "signature";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Signature);
      oprot.WriteFieldEnd();
      field.Name = "data";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Data);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      Future other = that as Future;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Value fields use Equals. Arrays go through TCollections, so two futures holding equal
      // bytes in separate arrays are equal.
      return ((ServiceName == other.ServiceName) || ((ServiceName != null) && ServiceName.Equals(other.ServiceName)))
        && ((Timestamp == other.Timestamp) || ((Timestamp != null) && Timestamp.Equals(other.Timestamp)))
        && SaltVersion.Equals(other.SaltVersion)
        && TtlSeconds.Equals(other.TtlSeconds)
        && TCollections.Equals(Signature, other.Signature)
        && TCollections.Equals(Data, other.Data);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Uses the same 397 multiply-and-XOR chain over the fields in ID order. Example: if
        // ServiceName hashes to h1 and Timestamp to h2, the running value after two steps is
        // (h1*397)^h2. A SaltVersion of 2 then contributes its int hash, which is 2.
        hashcode = (hashcode * 397) ^ ServiceName.GetHashCode();
        hashcode = (hashcode * 397) ^ Timestamp.GetHashCode();
        hashcode = (hashcode * 397) ^ SaltVersion.GetHashCode();
        hashcode = (hashcode * 397) ^ TtlSeconds.GetHashCode();
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Signature);
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Data);
      }
      return hashcode;
    }

    public override string ToString() {
      // Builds text for debugging that lists every field in ID order.
      StringBuilder __sb = new StringBuilder("Future(");
      __sb.Append(", ServiceName: ");
      __sb.Append(ServiceName);
      __sb.Append(", Timestamp: ");
      __sb.Append((Timestamp== null) ? "<null>" : Timestamp.ToString());
      __sb.Append(", SaltVersion: ");
      __sb.Append(SaltVersion);
      __sb.Append(", TtlSeconds: ");
      __sb.Append(TtlSeconds);
      __sb.Append(", Signature: ");
      __sb.Append(Signature);
      __sb.Append(", Data: ");
      __sb.Append(Data);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
