namespace Dalrovik.Beast.Instrumentation
{
  using System;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;

  /// <summary>
  /// One telemetry record in its required-field form: ApiVersion, Created and Finished must all be
  /// present on the wire, while the four detail structs are optional and may each be null.
  /// </summary>
  public class ClientEvent : TAbstractBase, TBase
  {
    public ClientEvent() {
    }

    public ClientEvent(int apiVersion, Dalrovik.Beast.Core.Timestamp created, bool finished) : this() {
      this.ApiVersion = apiVersion;
      this.Created = created;
      this.Finished = finished;
    }

    public int ApiVersion { get; set; }

    public Dalrovik.Beast.Core.Timestamp Created { get; set; }

    public bool Finished { get; set; }

    public Dalrovik.Beast.Games.GameRef AssociatedGame { get; set; }

    public ServiceRequest ServiceRequest { get; set; }

    public SessionRecorderRuntimeError RuntimeError { get; set; }

    public ApplicationEvent ApplicationEvent { get; set; }

    /// <summary>
    /// Reads fields in any order until the Stop marker, then throws INVALID_DATA if field 1, 2 or 3
    /// never arrived, so a record missing any required field is rejected only after the whole
    /// struct has been consumed.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_apiVersion = false;
      bool isset_created = false;
      bool isset_finished = false;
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
            // A field whose ID matches but whose wire type differs is skipped rather than read, so
            // it counts as absent; for required fields that leads to the INVALID_DATA check below.
            if (field.Type == TType.I32) {
              ApiVersion = iprot.ReadI32();
              isset_apiVersion = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Created = new Dalrovik.Beast.Core.Timestamp();
              Created.Read(iprot);
              isset_created = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              Finished = iprot.ReadBool();
              isset_finished = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              AssociatedGame = new Dalrovik.Beast.Games.GameRef();
              AssociatedGame.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ServiceRequest = new ServiceRequest();
              ServiceRequest.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              RuntimeError = new SessionRecorderRuntimeError();
              RuntimeError.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ApplicationEvent = new ApplicationEvent();
              ApplicationEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so data written with extra fields still reads; each
          // skip must still be followed by ReadFieldEnd to keep the stream aligned.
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
      if (!isset_created) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
      if (!isset_finished) {
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      }
    }

    /// <summary>
    /// Required fields are always written, with no null check, so Created must be set before
    /// calling this or Created.Write fails on a null reference; optional structs are written only
    /// when non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ClientEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "apiVersion";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ApiVersion);
      oprot.WriteFieldEnd();
      field.Name = "created";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Created.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "finished";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Finished);
      oprot.WriteFieldEnd();
      if (AssociatedGame != null) {
        field.Name = "associatedGame";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        AssociatedGame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServiceRequest != null) {
        field.Name = "serviceRequest";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ServiceRequest.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RuntimeError != null) {
        field.Name = "runtimeError";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        RuntimeError.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ApplicationEvent != null) {
        field.Name = "applicationEvent";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ApplicationEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares every field, treating two null optional structs as equal; keep this in step with
    /// GetHashCode when adding fields.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ClientEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(ApiVersion, other.ApiVersion)
        && System.Object.Equals(Created, other.Created)
        && System.Object.Equals(Finished, other.Finished)
        && System.Object.Equals(AssociatedGame, other.AssociatedGame)
        && System.Object.Equals(ServiceRequest, other.ServiceRequest)
        && System.Object.Equals(RuntimeError, other.RuntimeError)
        && System.Object.Equals(ApplicationEvent, other.ApplicationEvent);
    }

    /// <summary>
    /// Folds each field in with multiply-by-397 and XOR; for example, ApiVersion 2 alone gives
    /// 0*397 ^ 2 = 2 before the next step. Created is hashed without a null check, so an unset
    /// Created throws here.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ ApiVersion.GetHashCode();
      hash = (hash * 397) ^ Created.GetHashCode();
      hash = (hash * 397) ^ Finished.GetHashCode();
      hash = (hash * 397) ^ ((AssociatedGame == null) ? 0 : AssociatedGame.GetHashCode());
      hash = (hash * 397) ^ ((ServiceRequest == null) ? 0 : ServiceRequest.GetHashCode());
      hash = (hash * 397) ^ ((RuntimeError == null) ? 0 : RuntimeError.GetHashCode());
      hash = (hash * 397) ^ ((ApplicationEvent == null) ? 0 : ApplicationEvent.GetHashCode());
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("ClientEvent(");
      // The leading comma is written right after the opening parenthesis, so output begins
      // "ClientEvent(, ApiVersion: ".
      __sb.Append(", ApiVersion: ");
      __sb.Append(ApiVersion);
      __sb.Append(", Created: ");
      __sb.Append(Created== null ? "<null>" : Created.ToString());
      __sb.Append(", Finished: ");
      __sb.Append(Finished);
      if (AssociatedGame != null) {
        __sb.Append(", AssociatedGame: ");
        __sb.Append(AssociatedGame== null ? "<null>" : AssociatedGame.ToString());
      }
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
