/*
 * Holds the answer to a device's app config request: a required ClientVersion struct (field 1) and
 * an optional AppConfigData Config (field 2). Read fills both from a Thrift protocol and throws
 * INVALID_DATA if clientVersion is missing, while a missing config just leaves Config as it was.
 * Write sends only non-null fields, and Equals, GetHashCode and ToString work from the same two
 * properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Config
{
  public class GetAppConfigForDeviceResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetAppConfigForDeviceResponse() {
    }

    /// <summary>
    /// Sets only the required field; Config stays null until a caller assigns it.
    /// </summary>
    public GetAppConfigForDeviceResponse(Dalrovik.Beast.Core.Version clientVersion) : this() {
      this.ClientVersion = clientVersion;
    }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public Dalrovik.Beast.Config.AppConfigData Config { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Only clientVersion is tracked, because it is the one field whose absence fails the read.
      bool isset_clientVersion = false;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each read builds a new Version, which consumes its own nested fields from the same
              // stream.
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A config field with another wire type is skipped, leaving Config as it was before
              // Read, which is null for a new instance.
              Config = new Dalrovik.Beast.Config.AppConfigData();
              Config.Read(iprot);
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
      // Checked after ReadStructEnd, so the whole struct, skipped fields included, is consumed
      // before the read fails.
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAppConfigForDeviceResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null ClientVersion is simply not written, and the output would then fail this class's
      // own Read check.
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Config != null) {
        field.Name = "config";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Config.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetAppConfigForDeviceResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two nulls as equal, so a response with no Config matches another one
      // with no Config.
      return System.Object.Equals(ClientVersion, other.ClientVersion)
        && System.Object.Equals(Config, other.Config);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With ClientVersion null its slot contributes 0 and the result is just Config's hash;
        // with both fields null the hash is 0.
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (Config != null ? Config.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetAppConfigForDeviceResponse(");
      bool __first = true;
      // __first keeps the leading separator off, so a response with only Config set prints
      // GetAppConfigForDeviceResponse(Config: ...).
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      if (Config != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Config: ");
        __sb.Append(Config);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
