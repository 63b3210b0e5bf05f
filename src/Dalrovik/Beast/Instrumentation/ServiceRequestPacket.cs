/*
 * Bundles a list of ServiceRequestV1 records with request start and end timestamps and a finished
 * flag, and serializes the bundle through Thrift. Read requires the two timestamps and the flag,
 * while the list is optional. Each list element is read by ServiceRequestV1.Read, so a bad element
 * stops the whole packet read. Write puts the list on the wire only when it is non-null, writing
 * the element count and then each element's own Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Instrumentation 
{
  public class ServiceRequestPacket : TAbstractBase, TBase
  {
    public ServiceRequestPacket() {
    }

    /// <summary>
    /// Sets the three fields Read requires; ServiceRequests is left null.
    /// </summary>
    public ServiceRequestPacket(
      Dalrovik.Beast.Core.Timestamp requestStarted,
      Dalrovik.Beast.Core.Timestamp requestEnded,
      bool finished) : this() {
      this.RequestStarted = requestStarted;
      this.RequestEnded = requestEnded;
      this.Finished = finished;
    }

    public Dalrovik.Beast.Core.Timestamp RequestStarted { get; set; }

    public Dalrovik.Beast.Core.Timestamp RequestEnded { get; set; }

    /// <summary>
    /// Null and empty differ on the wire. Null omits field 3 entirely, while an empty list writes a
    /// list header with count 0. Read leaves this null when field 3 is absent.
    /// </summary>
    public List<ServiceRequestV1> ServiceRequests { get; set; }

    /// <summary>
    /// Defaults to false, so Read uses a flag rather than the value to know field 4 arrived.
    /// </summary>
    public bool Finished { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_requestStarted = false;
      bool isset_requestEnded = false;
      bool isset_finished = false;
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
            if (field.Type == TType.Struct) {
              RequestStarted = new Dalrovik.Beast.Core.Timestamp();
              RequestStarted.Read(iprot);
              isset_requestStarted = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              RequestEnded = new Dalrovik.Beast.Core.Timestamp();
              RequestEnded.Read(iprot);
              isset_requestEnded = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A new list is created each time field 3 is read, so any earlier list is
                // replaced, not appended to.
                ServiceRequests = new List<ServiceRequestV1>();
                // The list header carries the element count. The loop reads exactly that many
                // elements, so a header with count 3 makes three ServiceRequestV1.Read calls.
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ServiceRequestV1 _elem3 = new ServiceRequestV1();
                  _elem3 = new ServiceRequestV1();
                  // Throws if the element lacks its own required fields, which aborts the packet
                  // read before the checks below.
                  _elem3.Read(iprot);
                  ServiceRequests.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Finished = iprot.ReadBool();
              isset_finished = true;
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
      // Runs after the struct end; a missing or mistyped start, end or finished field throws
      // INVALID_DATA.
      if (!isset_requestStarted)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_requestEnded)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_finished)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// RequestStarted and RequestEnded are written without null checks, so both must be set before
    /// Write.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestPacket");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "requestStarted";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      RequestStarted.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "requestEnded";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      RequestEnded.Write(oprot);
      oprot.WriteFieldEnd();
      if (ServiceRequests != null) {
        field.Name = "serviceRequests";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and their count before any element is written,
          // which is what lets Read's loop know when to stop.
          oprot.WriteListBegin(new TList(TType.Struct, ServiceRequests.Count));
          foreach (var _iter4 in ServiceRequests)          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "finished";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Finished);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ServiceRequestPacket;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The list is compared through Thrift's collection helper rather than by reference; the
      // timestamps and flag use Object.Equals.
      return System.Object.Equals(RequestStarted, other.RequestStarted)
        && System.Object.Equals(RequestEnded, other.RequestEnded)
        && TCollections.Equals(ServiceRequests, other.ServiceRequests)
        && System.Object.Equals(Finished, other.Finished);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Same multiply-by-397-and-XOR scheme as the other records; a null list contributes 0.
        hashcode = (hashcode * 397) ^ RequestStarted.GetHashCode();
        hashcode = (hashcode * 397) ^ RequestEnded.GetHashCode();
        hashcode = (hashcode * 397) ^ (ServiceRequests != null ? TCollections.GetHashCode(ServiceRequests) : 0);
        hashcode = (hashcode * 397) ^ Finished.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ServiceRequestPacket(");
      __sb.Append(", RequestStarted: ");
      __sb.Append(RequestStarted== null ? "<null>" : RequestStarted.ToString());
      __sb.Append(", RequestEnded: ");
      __sb.Append(RequestEnded== null ? "<null>" : RequestEnded.ToString());
      // The list is printed only when set; each element appears through StringBuilder's formatting
      // of the list object.
      if (ServiceRequests != null) {
        __sb.Append(", ServiceRequests: ");
        __sb.Append(ServiceRequests);
      }
      __sb.Append(", Finished: ");
      __sb.Append(Finished);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
