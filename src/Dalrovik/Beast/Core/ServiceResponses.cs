/*
 * Carries an optional server time and a required list of service response entries, and converts
 * both to and from a Thrift protocol stream. Read dispatches fields by ID until the stop marker
 * and throws only when the list is missing. An absent server time keeps whatever value the
 * property already had. Write emits each non-null property and then the stop marker, and Equals,
 * GetHashCode and ToString cover the same two properties.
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
  public class ServiceResponses : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ServiceResponses() {
    }

    /// <summary>
    /// Sets only the required list. ServerTime stays null unless it is assigned, and Write then
    /// omits field 1.
    /// </summary>
    public ServiceResponses(System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceResponse> serviceResponses) : this() {
      this.ServiceResponses_ = serviceResponses;
    }

    /// <summary>
    /// This field is optional. Read never checks for it, so a stream without ID 1 still reads.
    /// </summary>
    public Dalrovik.Beast.Core.Timestamp ServerTime { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceResponse> ServiceResponses_ { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_serviceResponses = false;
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
              // A new Timestamp is built and filled from the stream. That nested Read throws if
              // any of its seven fields is missing, which aborts this Read too.
              ServerTime = new Dalrovik.Beast.Core.Timestamp();
              ServerTime.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              ServiceResponses_ = new System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceResponse>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The count from the list header drives the loop. A count of 0 leaves an empty,
              // non-null list and still sets the flag, so an empty list passes the check below.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Core.ServiceResponse _elem2;
                _elem2 = new Dalrovik.Beast.Core.ServiceResponse();
                _elem2.Read(iprot);
                ServiceResponses_.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_serviceResponses = true;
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
      // The check runs after ReadStructEnd, once the struct is fully consumed. A list field sent
      // with a non-list type is skipped, so it also ends here with INVALID_DATA.
      if (!isset_serviceResponses)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServiceResponses");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (ServerTime != null) {
        field.Name = "serverTime";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ServerTime.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A null list is omitted, so output written with ServiceResponses_ null cannot be read back
      // by Read.
      if (ServiceResponses_ != null) {
        field.Name = "serviceResponses";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, ServiceResponses_.Count));
        foreach (Dalrovik.Beast.Core.ServiceResponse _iter3 in ServiceResponses_)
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
      var other = that as ServiceResponses;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // ServerTime is compared through Timestamp.Equals. The lists go through TCollections.Equals
      // only when both are non-null.
      return System.Object.Equals(ServerTime, other.ServerTime)
        && ((ServiceResponses_ == null && other.ServiceResponses_ == null) || (ServiceResponses_ != null && other.ServiceResponses_ != null && Thrift.Collections.TCollections.Equals(ServiceResponses_, other.ServiceResponses_)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // This uses the same multiply-by-397 and XOR fold as the other structs. A null ServerTime
        // or list contributes 0, so an instance with both null hashes to 0.
        hash = (hash * 397) ^ (ServerTime != null ? ServerTime.GetHashCode() : 0);
        hash = (hash * 397) ^ (ServiceResponses_ != null ? Thrift.Collections.TCollections.GetHashCode(ServiceResponses_) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ServiceResponses(");
      bool __first = true;
      if (ServerTime != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerTime: ");
        __sb.Append(ServerTime);
      }
      if (ServiceResponses_ != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServiceResponses_: ");
        __sb.Append(ServiceResponses_);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
