/*
 * Describes the start of an object stream through four fields: an API version, a payload format, a
 * nested timestamp struct and an optional revision, keyed by Thrift field IDs 1 to 4. Read
 * requires fields 1 to 3 and fills the nested Timestamp through that type's own Read. Field 4 maps
 * to a nullable int, where null means absent. Write emits fields 1 and 2 unconditionally and
 * fields 3 and 4 only when non-null. Equals, GetHashCode and ToString cover all four properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class ObjectStreamHeader : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ObjectStreamHeader() {
    }

    /// <summary>
    /// Sets the three values Read treats as required. Revision stays null and is not written until
    /// it is set.
    /// </summary>
    public ObjectStreamHeader(int apiVersion, Dalrovik.Beast.Core.PayloadFormat streamFormat, Dalrovik.Beast.Core.Timestamp timestamp) : this() {
      this.ApiVersion = apiVersion;
      this.StreamFormat = streamFormat;
      this.Timestamp = timestamp;
    }

    public int ApiVersion { get; set; }

    public Dalrovik.Beast.Core.PayloadFormat StreamFormat { get; set; }

    public Dalrovik.Beast.Core.Timestamp Timestamp { get; set; }

    /// <summary>
    /// Nullable so that an absent field 4 can be told apart from a revision of 0.
    /// </summary>
    public int? Revision { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // One flag per required field. Revision has none because field 4 may be absent.
      bool isset_apiVersion = false;
      bool isset_streamFormat = false;
      bool isset_timestamp = false;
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
              ApiVersion = iprot.ReadI32();
              isset_apiVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast does not check the number against the enum's defined members, so any
              // 32-bit value read here is stored.
              StreamFormat = (Dalrovik.Beast.Core.PayloadFormat)iprot.ReadI32();
              isset_streamFormat = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new Timestamp is built each time field 3 arrives, so a repeated field 3 replaces
              // the earlier one instead of merging into it.
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
              isset_timestamp = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Revision = iprot.ReadI32();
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
      // Checked only after ReadStructEnd, so when INVALID_DATA is thrown the stream already sits
      // past the struct.
      if (!isset_apiVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_streamFormat)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ObjectStreamHeader");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "apiVersion";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ApiVersion);
      oprot.WriteFieldEnd();
      field.Name = "streamFormat";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)StreamFormat);
      oprot.WriteFieldEnd();
      // Timestamp is left out when null, but Read requires it, so it must be set before Write for
      // the output to read back.
      if (Timestamp != null) {
        field.Name = "timestamp";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Timestamp.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Revision != null) {
        field.Name = "revision";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Revision.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ObjectStreamHeader;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(ApiVersion, other.ApiVersion)
        && System.Object.Equals(StreamFormat, other.StreamFormat)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(Revision, other.Revision);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ ApiVersion.GetHashCode();
        hash = (hash * 397) ^ StreamFormat.GetHashCode();
        // A null Timestamp or Revision contributes 0 to the multiply-by-397-and-XOR chain, and
        // unchecked lets the products wrap.
        hash = (hash * 397) ^ (Timestamp != null ? Timestamp.GetHashCode() : 0);
        hash = (hash * 397) ^ (Revision != null ? Revision.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ObjectStreamHeader(");
      bool __first = true;
      // ApiVersion and StreamFormat are always printed, and StreamFormat goes through the enum's
      // ToString. With no Timestamp or Revision, ApiVersion 2 gives ObjectStreamHeader(ApiVersion:
      // 2, StreamFormat: ...).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("ApiVersion: ");
      __sb.Append(ApiVersion);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("StreamFormat: ");
      __sb.Append(StreamFormat);
      if (Timestamp != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (Revision != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Revision: ");
        __sb.Append(Revision);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
