/*
 * Holds a config lookup keyed by an integer version, a service name and a config name, and moves
 * it to and from a Thrift protocol as a struct with field IDs 1, 2 and 3. Read accepts the fields
 * in any order, skips unknown IDs and throws INVALID_DATA unless all three arrived with the right
 * wire types. Write always emits the version but emits each string only when it is non-null.
 * Equals, GetHashCode and ToString all work on the same three values.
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
  public class GetConfigRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetConfigRequest() {
    }

    /// <summary>
    /// Setting all three values lets Write emit every field. A null name passed here is left off
    /// the wire, and Read on the receiving side then rejects the struct.
    /// </summary>
    public GetConfigRequest(int version, string serviceName, string configName) : this() {
      this.Version = version;
      this.ServiceName = serviceName;
      this.ConfigName = configName;
    }

    public int Version { get; set; }

    public string ServiceName { get; set; }

    public string ConfigName { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags track which required fields arrived. A field whose ID matches but whose wire
      // type differs is skipped, so its flag stays false and the checks after the loop throw.
      bool isset_version = false;
      bool isset_serviceName = false;
      bool isset_configName = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      // The loop runs until the Stop marker. Unknown field IDs fall to the default branch and are
      // skipped, so a sender that adds extra fields can still be parsed.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              ServiceName = iprot.ReadString();
              isset_serviceName = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              ConfigName = iprot.ReadString();
              isset_configName = true;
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
      // The required-field checks run only after ReadStructEnd, so the whole struct is consumed
      // from the stream even when it is then rejected.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_serviceName)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_configName)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetConfigRequest");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field, with its name, type and ID overwritten before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (ServiceName != null) {
        field.Name = "serviceName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ServiceName);
        oprot.WriteFieldEnd();
      }
      if (ConfigName != null) {
        field.Name = "configName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ConfigName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetConfigRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(ServiceName, other.ServiceName)
        && System.Object.Equals(ConfigName, other.ConfigName);
    }

    /// <summary>
    /// Folds each value into hash by multiplying the running value by 397 and XOR-ing the next
    /// field's hash. With Version 3 and both names null the steps give 3, 1191 and 472827. Null
    /// strings contribute 0, and unchecked lets the multiplication wrap instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (ServiceName != null ? ServiceName.GetHashCode() : 0);
        hash = (hash * 397) ^ (ConfigName != null ? ConfigName.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// Produces output such as "GetConfigRequest(Version: 3, ServiceName: a, ConfigName: b)". A
    /// null name is left out together with its separator.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetConfigRequest(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (ServiceName != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServiceName: ");
        __sb.Append(ServiceName);
      }
      if (ConfigName != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConfigName: ");
        __sb.Append(ConfigName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
