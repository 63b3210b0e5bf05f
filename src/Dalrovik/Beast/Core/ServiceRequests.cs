/*
 * Carries a client version and a list of service request entries, and converts both to and from a
 * Thrift protocol stream. Read walks the incoming fields by ID until the stop marker, fills the
 * two properties, and throws if either one is missing. Write emits only the non-null properties,
 * then the stop marker. Equals, GetHashCode and ToString all use the same two properties.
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
  public class ServiceRequests : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ServiceRequests() {
    }

    public ServiceRequests(Dalrovik.Beast.Core.Version clientVersion, System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceRequest> serviceRequests) : this() {
      this.ClientVersion = clientVersion;
      this.ServiceRequests_ = serviceRequests;
    }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    /// <summary>
    /// The trailing underscore keeps the property name distinct from the class name, because C#
    /// forbids a member named like its enclosing type.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceRequest> ServiceRequests_ { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags track which required fields arrived. A field sent with the wrong wire type is
      // skipped and leaves its flag false.
      bool isset_clientVersion = false;
      bool isset_serviceRequests = false;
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
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A fresh list replaces any earlier one, so if ID 2 appears twice only the last list
              // survives.
              ServiceRequests_ = new System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceRequest>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The element count comes from the list header. For a count of 0 the loop body never
              // runs, and the property holds an empty, non-null list.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Core.ServiceRequest _elem2;
                _elem2 = new Dalrovik.Beast.Core.ServiceRequest();
                _elem2.Read(iprot);
                ServiceRequests_.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_serviceRequests = true;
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
      // These checks run after ReadStructEnd, so the whole struct has been consumed from the
      // stream before a missing field raises INVALID_DATA.
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_serviceRequests)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServiceRequests");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Null properties are left out entirely. Read requires both IDs, so output written with
      // either property null throws when it is read back.
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServiceRequests_ != null) {
        field.Name = "serviceRequests";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ServiceRequests_.Count));
        foreach (Dalrovik.Beast.Core.ServiceRequest _iter3 in ServiceRequests_)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ServiceRequests;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared with TCollections.Equals only when both are non-null. Two null lists
      // count as equal, and one null list counts as unequal.
      return System.Object.Equals(ClientVersion, other.ClientVersion)
        && ((ServiceRequests_ == null && other.ServiceRequests_ == null) || (ServiceRequests_ != null && other.ServiceRequests_ != null && Thrift.Collections.TCollections.Equals(ServiceRequests_, other.ServiceRequests_)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash, with
        // null contributing 0. The unchecked block makes the multiply wrap on overflow rather than
        // throw.
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (ServiceRequests_ != null ? Thrift.Collections.TCollections.GetHashCode(ServiceRequests_) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ServiceRequests(");
      bool __first = true;
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      if (ServiceRequests_ != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServiceRequests_: ");
        __sb.Append(ServiceRequests_);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
