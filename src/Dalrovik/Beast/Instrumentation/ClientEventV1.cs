namespace Dalrovik.Beast.Instrumentation
{
  using System;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;

  /// <summary>
  /// Record layout with only ApiVersion required; session start and end, a batch of service
  /// requests, a single request, an error and an application event are all optional.
  /// </summary>
  public class ClientEventV1 : TAbstractBase, TBase
  {
    public ClientEventV1() {
    }

    public ClientEventV1(int apiVersion) : this() {
      this.ApiVersion = apiVersion;
    }

    public int ApiVersion { get; set; }

    public ServiceRequest ServiceRequest { get; set; }

    public SessionRecorderRuntimeError RuntimeError { get; set; }

    public ApplicationEvent ApplicationEvent { get; set; }

    public SessionStarted SessionStarted { get; set; }

    public SessionEnded SessionEnded { get; set; }

    public ServiceRequestPacket ServiceRequests { get; set; }

    /// <summary>
    /// Only field 1 is required here; after the Stop marker, INVALID_DATA is thrown if it was
    /// missing or had the wrong wire type.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_apiVersion = false;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              ApiVersion = iprot.ReadI32();
              isset_apiVersion = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field IDs in this layout differ from ClientEvent: the single ServiceRequest is 7,
          // RuntimeError 5 and ApplicationEvent 6, so the two record types cannot share field
          // numbering.
          case 7:
            if (field.Type == TType.Struct) {
              ServiceRequest = new ServiceRequest();
              ServiceRequest.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              RuntimeError = new SessionRecorderRuntimeError();
              RuntimeError.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ApplicationEvent = new ApplicationEvent();
              ApplicationEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              SessionStarted = new SessionStarted();
              SessionStarted.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              SessionEnded = new SessionEnded();
              SessionEnded.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              ServiceRequests = new ServiceRequestPacket();
              ServiceRequests.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped so records with fields added later still read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_apiVersion) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
    }

    /// <summary>
    /// Writes fields in ascending ID order from 1 to 7, which differs from the order of the switch
    /// cases in Read; the reader accepts any order, so only the IDs matter.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ClientEventV1");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "apiVersion";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ApiVersion);
      oprot.WriteFieldEnd();
      // Each optional struct is written only when non-null, so an unset one is absent on the wire
      // and reads back as null.
      if (SessionStarted != null) {
        field.Name = "sessionStarted";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SessionStarted.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SessionEnded != null) {
        field.Name = "sessionEnded";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SessionEnded.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServiceRequests != null) {
        field.Name = "serviceRequests";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        ServiceRequests.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RuntimeError != null) {
        field.Name = "runtimeError";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        RuntimeError.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ApplicationEvent != null) {
        field.Name = "applicationEvent";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ApplicationEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServiceRequest != null) {
        field.Name = "serviceRequest";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ServiceRequest.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Null optional members compare equal to each other; any new field must be added here and in
    /// GetHashCode together.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ClientEventV1;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(ApiVersion, other.ApiVersion)
        && System.Object.Equals(ServiceRequest, other.ServiceRequest)
        && System.Object.Equals(RuntimeError, other.RuntimeError)
        && System.Object.Equals(ApplicationEvent, other.ApplicationEvent)
        && System.Object.Equals(SessionStarted, other.SessionStarted)
        && System.Object.Equals(SessionEnded, other.SessionEnded)
        && System.Object.Equals(ServiceRequests, other.ServiceRequests);
    }

    /// <summary>
    /// Same 397 multiply-and-XOR fold as ClientEvent, with null optional members contributing 0;
    /// ApiVersion is a value type and never null.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ ApiVersion.GetHashCode();
      hash = (hash * 397) ^ ((ServiceRequest == null) ? 0 : ServiceRequest.GetHashCode());
      hash = (hash * 397) ^ ((RuntimeError == null) ? 0 : RuntimeError.GetHashCode());
      hash = (hash * 397) ^ ((ApplicationEvent == null) ? 0 : ApplicationEvent.GetHashCode());
      hash = (hash * 397) ^ ((SessionStarted == null) ? 0 : SessionStarted.GetHashCode());
      hash = (hash * 397) ^ ((SessionEnded == null) ? 0 : SessionEnded.GetHashCode());
      hash = (hash * 397) ^ ((ServiceRequests == null) ? 0 : ServiceRequests.GetHashCode());
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ClientEventV1(");
      // Output starts "ClientEventV1(, ApiVersion: " because the separator comes before the first
      // field as well.
      __sb.Append(", ApiVersion: ");
      __sb.Append(ApiVersion);
      if (ServiceRequest != null) {
        __sb.Append(", ServiceRequest: ");
        __sb.Append(ServiceRequest== null ? "<null>" : ServiceRequest.ToString());
      }
      if (RuntimeError != null) {
        __sb.Append(", RuntimeError: ");
        __sb.Append(RuntimeError== null ? "<null>" : RuntimeError.ToString());
      }
      if (ApplicationEvent != null) {
        __sb.Append(", ApplicationEvent: ");
        __sb.Append(ApplicationEvent== null ? "<null>" : ApplicationEvent.ToString());
      }
      // These members are appended directly, so StringBuilder calls their ToString.
      if (SessionStarted != null) {
        __sb.Append(", SessionStarted: ");
        __sb.Append(SessionStarted);
      }
      if (SessionEnded != null) {
        __sb.Append(", SessionEnded: ");
        __sb.Append(SessionEnded);
      }
      if (ServiceRequests != null) {
        __sb.Append(", ServiceRequests: ");
        __sb.Append(ServiceRequests);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
