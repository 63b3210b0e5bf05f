/*
 * Carries one reply in Thrift wire form. The request ID at field 1 is required; the payload
 * format, payload bytes, nested ServiceError and requires-success flag at fields 2 to 5 are
 * optional. Read rebuilds the reply field by field and recurses into ServiceError.Read for field
 * 4. It throws INVALID_DATA only when the request ID is missing, and absent optional fields stay
 * null. Write follows the same order and omits every null property, so "absent" and "null" mean
 * the same thing on both sides. The enum and the bool are nullable so that "not sent" can be told
 * apart from 0 or false.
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
  public class ServiceResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ServiceResponse() {
    }

    /// <summary>
    /// Sets only the required request ID. The other four properties stay null and are not written
    /// until they are assigned.
    /// </summary>
    public ServiceResponse(string requestId) : this() {
      this.RequestId = requestId;
    }

    public string RequestId { get; set; }

    /// <summary>
    /// Nullable so that an unsent format differs from the enum's zero value.
    /// </summary>
    public Dalrovik.Beast.Core.PayloadFormat? PayloadFormat { get; set; }

    public byte[] Payload { get; set; }

    public Dalrovik.Beast.Core.ServiceError Err { get; set; }

    public bool? RequestRequiresSuccess { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Only the request ID is tracked, because it is the one field whose absence makes Read
      // throw.
      bool isset_requestId = false;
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
              RequestId = iprot.ReadString();
              isset_requestId = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The raw int is cast directly. A number that names no PayloadFormat member is kept
              // as that number rather than rejected.
              PayloadFormat = (Dalrovik.Beast.Core.PayloadFormat)iprot.ReadI32();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Payload = iprot.ReadBinary();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh ServiceError is created and reads its own nested struct from the same
              // protocol. Afterwards the stream is positioned at this struct's next field header.
              Err = new Dalrovik.Beast.Core.ServiceError();
              Err.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              // Stored as true or false. The property stays null only when field 5 is absent or
              // arrives under another type.
              RequestRequiresSuccess = iprot.ReadBool();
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
      // Checked after the whole struct is consumed. A reply that has a payload but no request ID
      // still fails here.
      if (!isset_requestId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServiceResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RequestId != null) {
        field.Name = "requestId";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RequestId);
        oprot.WriteFieldEnd();
      }
      if (PayloadFormat != null) {
        field.Name = "payloadFormat";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum is written as its underlying int, the same form the reader for field 2 casts
        // back. A number outside the defined members therefore round-trips unchanged.
        oprot.WriteI32((int)PayloadFormat.Value);
        oprot.WriteFieldEnd();
      }
      if (Payload != null) {
        field.Name = "payload";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Payload);
        oprot.WriteFieldEnd();
      }
      if (Err != null) {
        field.Name = "err";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The nested error writes its own struct begin, fields, Stop marker and end inside this
        // field's begin and end calls.
        Err.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RequestRequiresSuccess != null) {
        field.Name = "requestRequiresSuccess";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RequestRequiresSuccess.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ServiceResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals boxes the nullable properties, so two nulls are equal and a null never
      // equals a value. The payload is compared by content through TCollections, and Err uses
      // ServiceError's own Equals.
      return System.Object.Equals(RequestId, other.RequestId)
        && System.Object.Equals(PayloadFormat, other.PayloadFormat)
        && TCollections.Equals(Payload, other.Payload)
        && System.Object.Equals(Err, other.Err)
        && System.Object.Equals(RequestRequiresSuccess, other.RequestRequiresSuccess);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (RequestId != null ? RequestId.GetHashCode() : 0);
        // A nullable with no value hashes to 0, which matches the explicit 0 used for the null
        // reference-type properties.
        hash = (hash * 397) ^ (PayloadFormat != null ? PayloadFormat.GetHashCode() : 0);
        hash = (hash * 397) ^ (Payload != null ? TCollections.GetHashCode(Payload) : 0);
        hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        hash = (hash * 397) ^ (RequestRequiresSuccess != null ? RequestRequiresSuccess.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ServiceResponse(");
      bool __first = true;
      if (RequestId != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RequestId: ");
        __sb.Append(RequestId);
      }
      if (PayloadFormat != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PayloadFormat: ");
        // A defined format prints as its member name, and an undefined value prints as its number.
        // On the next field, the payload bytes print only as System.Byte[].
        __sb.Append(PayloadFormat);
      }
      if (Payload != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Payload: ");
        __sb.Append(Payload);
      }
      if (Err != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Err: ");
        __sb.Append(Err);
      }
      if (RequestRequiresSuccess != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RequestRequiresSuccess: ");
        __sb.Append(RequestRequiresSuccess);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
