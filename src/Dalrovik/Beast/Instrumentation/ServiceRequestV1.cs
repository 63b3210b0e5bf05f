/*
 * Records one service call: service name, method name and request, plus an optional response,
 * error, sequence number and game reference. It reads and writes this record through Thrift's
 * field-tagged format. Field IDs 1–7 carry the same types as in ServiceRequest, so the two share
 * that part of the wire layout. Because unknown IDs are skipped, a ServiceRequest stream reads
 * here with fields 8–10 dropped. In the other direction, data written here lacks ServiceRequest's
 * required request group and sent time, so ServiceRequest.Read rejects it. ServiceRequestPacket
 * reads and writes lists of this type.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Instrumentation 
{
  public class ServiceRequestV1 : TAbstractBase, TBase
  {
    /// <summary>
    /// Empty instance for deserialization; Read fills the properties in.
    /// </summary>
    public ServiceRequestV1() {
    }

    /// <summary>
    /// Takes the three values Read requires; the four optional properties stay null.
    /// </summary>
    public ServiceRequestV1(
      string serviceName,
      string methodName,
      Dalrovik.Beast.Core.ServiceRequest request) : this() {
      this.ServiceName = serviceName;
      this.MethodName = methodName;
      this.Request = request;
    }

    public string ServiceName { get; set; }

    public string MethodName { get; set; }

    public Dalrovik.Beast.Core.ServiceRequest Request { get; set; }

    public Dalrovik.Beast.Core.ServiceResponse Response { get; set; }

    public Dalrovik.Beast.Core.ServiceError ResponseError { get; set; }

    /// <summary>
    /// Nullable so an absent sequence differs from 0; field 6 is written only when this has a
    /// value.
    /// </summary>
    public long? Sequence { get; set; }

    public Dalrovik.Beast.Games.GameRef AssociatedGame { get; set; }

    public void Read (TProtocol iprot)
    {
      // Presence flags for the three required fields; the optional fields need none because null
      // already marks them absent.
      bool isset_serviceName = false;
      bool isset_methodName = false;
      bool isset_request = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Reads the next field header; type Stop ends the struct.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Each case reads only when the wire type matches. Otherwise it skips the value to keep
        // the stream aligned, and the field is treated as not received.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              ServiceName = iprot.ReadString();
              isset_serviceName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              MethodName = iprot.ReadString();
              isset_methodName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A fresh nested object per occurrence, so a repeated field 3 replaces the earlier
              // value.
              Request = new Dalrovik.Beast.Core.ServiceRequest();
              Request.Read(iprot);
              isset_request = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Response = new Dalrovik.Beast.Core.ServiceResponse();
              Response.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ResponseError = new Dalrovik.Beast.Core.ServiceError();
              ResponseError.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              Sequence = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              AssociatedGame = new Dalrovik.Beast.Games.GameRef();
              AssociatedGame.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID outside 1–7, such as ServiceRequest's fields 8, 9 and 10, is skipped here.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Checked after the whole struct is consumed; a missing or mistyped name, method or request
      // throws INVALID_DATA.
      if (!isset_serviceName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_methodName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_request)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// The required fields are written without null checks, so ServiceName, MethodName and Request
    /// must be set first. Optional fields follow in ID order and are written only when non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequestV1");
      oprot.WriteStructBegin(struc);
      // One TField is reused, with its name, type and ID overwritten before each WriteFieldBegin.
      TField field = new TField();
      field.Name = "serviceName";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ServiceName);
      oprot.WriteFieldEnd();
      field.Name = "methodName";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(MethodName);
      oprot.WriteFieldEnd();
      field.Name = "request";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      Request.Write(oprot);
      oprot.WriteFieldEnd();
      if (Response != null) {
        field.Name = "response";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Response.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResponseError != null) {
        field.Name = "responseError";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ResponseError.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Sequence != null) {
        field.Name = "sequence";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // Unwraps the nullable after the null check above.
        oprot.WriteI64((long)Sequence);
        oprot.WriteFieldEnd();
      }
      if (AssociatedGame != null) {
        field.Name = "associatedGame";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        AssociatedGame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Writes the Stop marker that ends the read loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Value equality over all seven properties, where Object.Equals tolerates nulls on either side
    /// and nested structs use their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ServiceRequestV1;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(ServiceName, other.ServiceName)
        && System.Object.Equals(MethodName, other.MethodName)
        && System.Object.Equals(Request, other.Request)
        && System.Object.Equals(Response, other.Response)
        && System.Object.Equals(ResponseError, other.ResponseError)
        && System.Object.Equals(Sequence, other.Sequence)
        && System.Object.Equals(AssociatedGame, other.AssociatedGame);
    }

    /// <summary>
    /// Folds each property in by multiplying the running value by 397 and XORing its hash, with
    /// unchecked allowing wraparound. A null optional property adds 0. The three required
    /// properties are hashed directly, so they must be set.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ServiceName.GetHashCode();
        hashcode = (hashcode * 397) ^ MethodName.GetHashCode();
        hashcode = (hashcode * 397) ^ Request.GetHashCode();
        hashcode = (hashcode * 397) ^ (Response != null ? Response.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (ResponseError != null ? ResponseError.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (Sequence.HasValue ? Sequence.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (AssociatedGame != null ? AssociatedGame.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Required properties always print, using "&lt;null&gt;" for a missing request. Optional
    /// properties print only when set.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ServiceRequestV1(");
      __sb.Append(", ServiceName: ");
      __sb.Append(ServiceName);
      __sb.Append(", MethodName: ");
      __sb.Append(MethodName);
      __sb.Append(", Request: ");
      __sb.Append(Request== null ? "<null>" : Request.ToString());
      if (Response != null) {
        __sb.Append(", Response: ");
        __sb.Append(Response== null ? "<null>" : Response.ToString());
      }
      if (ResponseError != null) {
        __sb.Append(", ResponseError: ");
        __sb.Append(ResponseError== null ? "<null>" : ResponseError.ToString());
      }
      if (Sequence != null) {
        __sb.Append(", Sequence: ");
        __sb.Append(Sequence);
      }
      if (AssociatedGame != null) {
        __sb.Append(", AssociatedGame: ");
        __sb.Append(AssociatedGame== null ? "<null>" : AssociatedGame.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
