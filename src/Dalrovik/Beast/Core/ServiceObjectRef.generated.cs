/*
 * Serializes the ServiceName, Tag and Id strings of ServiceObjectRef as Thrift fields 1 to 3. Read
 * demands all three and throws INVALID_DATA once the struct ends if any is missing or arrived with
 * a non-string type. Write drops any value that is null. Equals, GetHashCode and ToString all work
 * over the three strings, treating null as absent.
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
  public partial class ServiceObjectRef : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ServiceObjectRef() {
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // One flag for each of the three required fields. A field with the right ID but a non-string
      // type is skipped and leaves its flag false.
      bool isset_serviceName = false;
      bool isset_tag = false;
      bool isset_id = false;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              ServiceName = iprot.ReadString();
              isset_serviceName = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Tag = iprot.ReadString();
              isset_tag = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              // A repeated ID overwrites the earlier value, and the flag stays true.
              Id = iprot.ReadString();
              isset_id = true;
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
      // Raised only after ReadStructEnd, so the stream is already past this struct. Any properties
      // read before the failure stay assigned on this instance.
      if (!isset_serviceName)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_tag)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServiceObjectRef");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Each string is written only when non-null, but Read rejects a struct lacking any of them,
      // so all three must be set for Write's output to read back.
      if (ServiceName != null) {
        field.Name = "serviceName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ServiceName);
        oprot.WriteFieldEnd();
      }
      if (Tag != null) {
        field.Name = "tag";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Tag);
        oprot.WriteFieldEnd();
      }
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ServiceObjectRef;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Static Object.Equals makes two nulls in the same property equal, so two new instances with
      // nothing set compare equal.
      return System.Object.Equals(ServiceName, other.ServiceName)
        && System.Object.Equals(Tag, other.Tag)
        && System.Object.Equals(Id, other.Id);
    }

    public override int GetHashCode() {
      // With ServiceName null, the first round gives 0, and the second round then yields just
      // Tag's hash. Unchecked lets the multiply-by-397 steps wrap.
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (ServiceName != null ? ServiceName.GetHashCode() : 0);
        hash = (hash * 397) ^ (Tag != null ? Tag.GetHashCode() : 0);
        hash = (hash * 397) ^ (Id != null ? Id.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ServiceObjectRef(");
      // Null values are omitted, and __first puts commas only between printed ones. With only Tag
      // set to v1, the output is ServiceObjectRef(Tag: v1).
      bool __first = true;
      if (ServiceName != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServiceName: ");
        __sb.Append(ServiceName);
      }
      if (Tag != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tag: ");
        __sb.Append(Tag);
      }
      if (Id != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
