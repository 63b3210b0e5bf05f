/*
 * Carries a device's request for app configuration: a required int Version (field 1), a required
 * ClientVersion (field 2), an optional DeviceId string (field 3), a required list of AppConfigTag
 * (field 4) and an optional DeviceInfo (field 5). Read consumes a struct from a Thrift protocol,
 * fills the properties by field ID, and throws INVALID_DATA if version, clientVersion or tags is
 * absent. Write always emits Version and emits the rest only when non-null. Tags are read and
 * written through AppConfigTag's own Read and Write, so its key and value rules apply to every
 * list element.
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
  public class GetAppConfigForDeviceRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetAppConfigForDeviceRequest() {
    }

    /// <summary>
    /// Takes exactly the three fields that Read requires; DeviceId and DeviceInfo stay null unless
    /// set afterwards.
    /// </summary>
    public GetAppConfigForDeviceRequest(int version, Dalrovik.Beast.Core.Version clientVersion, System.Collections.Generic.List<Dalrovik.Beast.Config.AppConfigTag> tags) : this() {
      this.Version = version;
      this.ClientVersion = clientVersion;
      this.Tags = tags;
    }

    /// <summary>
    /// An int is never null, so Write always sends it, as 0 if never assigned.
    /// </summary>
    public int Version { get; set; }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public string DeviceId { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Config.AppConfigTag> Tags { get; set; }

    public Dalrovik.Beast.Core.DeviceInfo DeviceInfo { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Only required fields get flags; DeviceId and DeviceInfo may be absent without error.
      bool isset_version = false;
      bool isset_clientVersion = false;
      bool isset_tags = false;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              DeviceId = iprot.ReadString();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A fresh list replaces any earlier one, and the count in the list header decides
              // how many tags are read; a count of 3 reads three AppConfigTag structs in a row.
              Tags = new System.Collections.Generic.List<Dalrovik.Beast.Config.AppConfigTag>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Config.AppConfigTag _elem2;
                _elem2 = new Dalrovik.Beast.Config.AppConfigTag();
                // Each element must carry both key and value, otherwise AppConfigTag.Read throws
                // and the whole request fails to read.
                _elem2.Read(iprot);
                Tags.Add(_elem2);
              }
              iprot.ReadListEnd();
              // An empty list still counts as present; only a missing or wrongly typed field 4
              // fails the check below.
              isset_tags = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              DeviceInfo = new Dalrovik.Beast.Core.DeviceInfo();
              DeviceInfo.Read(iprot);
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
      // Checks run after the struct end in field order, so the first absent field among version,
      // clientVersion and tags throws; all three raise the same INVALID_DATA error.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_tags)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetAppConfigForDeviceRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Version needs no null check because an int always has a value.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // A null ClientVersion or Tags is left out here, and the output then fails this class's own
      // Read checks.
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DeviceId != null) {
        field.Name = "deviceId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DeviceId);
        oprot.WriteFieldEnd();
      }
      if (Tags != null) {
        field.Name = "tags";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The list header records Struct as the element type and the count up front, and Read uses
        // that count to know how many elements follow.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Tags.Count));
        foreach (Dalrovik.Beast.Config.AppConfigTag _iter3 in Tags)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (DeviceInfo != null) {
        field.Name = "deviceInfo";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        DeviceInfo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetAppConfigForDeviceRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && System.Object.Equals(DeviceId, other.DeviceId)
        && ((Tags == null && other.Tags == null) || (Tags != null && other.Tags != null && Thrift.Collections.TCollections.Equals(Tags, other.Tags)))
        && System.Object.Equals(DeviceInfo, other.DeviceInfo);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // For an int, GetHashCode is the value itself, so a Version of 3 makes the hash 3 before
        // the next step multiplies it by 397 and XORs in ClientVersion's hash.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (DeviceId != null ? DeviceId.GetHashCode() : 0);
        // The tag list is hashed by its contents through TCollections, which keeps the hash
        // consistent with the content-based Equals above.
        hash = (hash * 397) ^ (Tags != null ? Thrift.Collections.TCollections.GetHashCode(Tags) : 0);
        hash = (hash * 397) ^ (DeviceInfo != null ? DeviceInfo.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetAppConfigForDeviceRequest(");
      bool __first = true;
      // __first is still true here, so no separator is written and Version always appears first.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      if (DeviceId != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeviceId: ");
        __sb.Append(DeviceId);
      }
      if (Tags != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tags: ");
        __sb.Append(Tags);
      }
      if (DeviceInfo != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeviceInfo: ");
        __sb.Append(DeviceInfo);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
