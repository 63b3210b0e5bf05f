/*
 * Holds one record of a service call: the service and method names, the request, an optional
 * response or error, an optional sequence number and game reference, a request group, and sent and
 * finished timestamps. It converts to and from Thrift's field-tagged wire format. Read takes field
 * headers until the Stop marker, dispatches on field ID and wire type, and skips anything it does
 * not recognise. It then throws if any of the five required fields never arrived. Write emits
 * fields in ascending ID order, writing the optional ones only when non-null. Equals, GetHashCode
 * and ToString all work over all ten properties.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Instrumentation 
{
  public class ServiceRequest : TAbstractBase, TBase
  {
    /// <summary>
    /// Leaves every property at its default, so a caller that deserializes creates an empty
    /// instance and then calls Read to fill it.
    /// </summary>
    public ServiceRequest() {
    }

    /// <summary>
    /// Takes exactly the five values that Read treats as required; Response, ResponseError,
    /// Sequence, AssociatedGame and Finished stay null until set.
    /// </summary>
    public ServiceRequest(
      string serviceName,
      string methodName,
      Dalrovik.Beast.Core.ServiceRequest request,
      int requestGroup,
      Dalrovik.Beast.Core.Timestamp sent) : this() {
      this.ServiceName = serviceName;
      this.MethodName = methodName;
      this.Request = request;
      this.RequestGroup = requestGroup;
      this.Sent = sent;
    }

    public string ServiceName { get; set; }

    public string MethodName { get; set; }

    public Dalrovik.Beast.Core.ServiceRequest Request { get; set; }

    public Dalrovik.Beast.Core.ServiceResponse Response { get; set; }

    public Dalrovik.Beast.Core.ServiceError ResponseError { get; set; }

    /// <summary>
    /// Nullable so that "no sequence" differs from a sequence of 0; Write omits field 6 when this
    /// is null.
    /// </summary>
    public long? Sequence { get; set; }

    public Dalrovik.Beast.Games.GameRef AssociatedGame { get; set; }

    /// <summary>
    /// A plain int that defaults to 0, so its value alone cannot show whether it was received; Read
    /// tracks that with a separate flag.
    /// </summary>
    public int RequestGroup { get; set; }

    public Dalrovik.Beast.Core.Timestamp Sent { get; set; }

    public Dalrovik.Beast.Core.Timestamp Finished { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per required field. RequestGroup is a value type and reads back as 0 whether it
      // was absent or sent as 0, so the flag is the only record of presence.
      bool isset_serviceName = false;
      bool isset_methodName = false;
      bool isset_request = false;
      bool isset_requestGroup = false;
      bool isset_sent = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header carrying a wire type and a numeric ID; a header of type
        // Stop marks the end of this struct.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Each case checks that the wire type matches the expected one before reading. On a
        // mismatch the value is skipped so the stream stays aligned for the next header, and the
        // field counts as not received.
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
              // A new nested object is built each time, so if field 3 appears twice, the second
              // value replaces the first.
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
          case 8:
            if (field.Type == TType.I32) {
              RequestGroup = iprot.ReadI32();
              isset_requestGroup = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              Sent = new Dalrovik.Beast.Core.Timestamp();
              Sent.Read(iprot);
              isset_sent = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              Finished = new Dalrovik.Beast.Core.Timestamp();
              Finished.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped rather than rejected, so data carrying extra fields still
          // reads. A stream with fields 1–7 only, for example, would read here up to the
          // required-field checks.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after the whole struct is consumed. Any required field that was
      // missing or had the wrong type throws INVALID_DATA. Fields 4, 5, 6, 7 and 10 may be absent.
      if (!isset_serviceName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_methodName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_request)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_requestGroup)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sent)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Field IDs and types here must match the cases in Read for a written record to read back. The
    /// required reference fields are written without null checks, so ServiceName, MethodName,
    /// Request and Sent must be set first.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block overwrites its name, type and ID before WriteFieldBegin.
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
      // Optional fields are written only when set, so a null property is simply absent on the wire
      // and reads back as null.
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
        // The cast unwraps the nullable; it is reached only after the null check above.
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
      field.Name = "requestGroup";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(RequestGroup);
      oprot.WriteFieldEnd();
      field.Name = "sent";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      Sent.Write(oprot);
      oprot.WriteFieldEnd();
      if (Finished != null) {
        field.Name = "finished";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        Finished.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Emits the Stop marker that ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares by value across all ten properties. Object.Equals handles a null on either side,
    /// and nested structs are compared through their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ServiceRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(ServiceName, other.ServiceName)
        && System.Object.Equals(MethodName, other.MethodName)
        && System.Object.Equals(Request, other.Request)
        && System.Object.Equals(Response, other.Response)
        && System.Object.Equals(ResponseError, other.ResponseError)
        && System.Object.Equals(Sequence, other.Sequence)
        && System.Object.Equals(AssociatedGame, other.AssociatedGame)
        && System.Object.Equals(RequestGroup, other.RequestGroup)
        && System.Object.Equals(Sent, other.Sent)
        && System.Object.Equals(Finished, other.Finished);
    }

    /// <summary>
    /// Starts at 0 and, for each property in turn, multiplies by 397 and XORs in that property's
    /// hash. Unchecked lets the multiply wrap instead of throwing. The first step gives 0*397 ^
    /// h(ServiceName) = h(ServiceName). A null optional property contributes 0. The required
    /// reference properties are hashed directly, so they must be set.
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
        hashcode = (hashcode * 397) ^ RequestGroup.GetHashCode();
        hashcode = (hashcode * 397) ^ Sent.GetHashCode();
        hashcode = (hashcode * 397) ^ (Finished != null ? Finished.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Required properties always appear, with "&lt;null&gt;" for an unset nested struct. Optional
    /// ones appear only when set.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("ServiceRequest(");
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
      __sb.Append(", RequestGroup: ");
      __sb.Append(RequestGroup);
      __sb.Append(", Sent: ");
      __sb.Append(Sent== null ? "<null>" : Sent.ToString());
      if (Finished != null) {
        __sb.Append(", Finished: ");
        __sb.Append(Finished== null ? "<null>" : Finished.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
