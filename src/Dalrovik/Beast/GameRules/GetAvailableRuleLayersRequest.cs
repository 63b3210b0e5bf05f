/*
 * Carries an integer version number and a nested client Version struct, and converts the pair to
 * and from a Thrift protocol stream. Read requires both fields and throws after the struct ends if
 * either one is missing. Write always sends the integer but sends the nested struct only when it
 * is non-null. Equals, GetHashCode and ToString cover the same two properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.GameRules
{
  public class GetAvailableRuleLayersRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetAvailableRuleLayersRequest() {
    }

    public GetAvailableRuleLayersRequest(int version, Dalrovik.Beast.Core.Version clientVersion) : this() {
      this.Version = version;
      this.ClientVersion = clientVersion;
    }

    /// <summary>
    /// This is a plain int, distinct from the nested Version struct held by ClientVersion.
    /// </summary>
    public int Version { get; set; }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Both fields are required. A wrongly typed field is skipped and leaves its flag false.
      bool isset_version = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // The nested struct is read by its own Read, which throws if major, minor or patch is
            // missing. That aborts this Read before the checks below.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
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
      // These checks follow ReadStructEnd. Either field being absent raises INVALID_DATA.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAvailableRuleLayersRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // ClientVersion is optional on write but required on read, so an instance written with it
      // null fails to read back.
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetAvailableRuleLayersRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The int is compared by value. ClientVersion goes through Version.Equals when both are
      // non-null.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(ClientVersion, other.ClientVersion);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // For Version 1 and a null ClientVersion, the fold gives 1 and then 1*397 ^ 0 = 397.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetAvailableRuleLayersRequest(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      // A null ClientVersion is left out of the text, as in GetAvailableRuleLayersRequest(Version:
      // 1).
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
