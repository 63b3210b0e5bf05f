/*
 * Holds one service call (a service name, an id, a payload format code, a raw byte payload and an
 * optional must-succeed flag) and moves it across a Thrift protocol. Write emits fields 1 to 4
 * unconditionally, emits field 5 only when the flag has a value, and then writes a stop marker.
 * Read loops over fields until that marker, skipping unknown ids and mismatched types, and rejects
 * input that lacks any of the first four fields. Equals and GetHashCode treat the payload by its
 * bytes through TCollections, not by array reference.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
namespace Dalrovik.Beast.Core{
  public class ServiceRequest : TAbstractBase, TBase {
    #region Constructors

    public ServiceRequest() {
    }

    /// <summary>
    /// Sets the four required fields; MustSucceed stays null, so Write leaves field 5 out.
    /// </summary>
    public ServiceRequest(string serviceName, string id, PayloadFormat payloadFormat, byte[] payload) : this() {
      this.ServiceName = serviceName;
      this.Id = id;
      this.PayloadFormat = payloadFormat;
      this.Payload = payload;
    }

    #endregion



    #region Properties

    public string ServiceName { get; set; }


    public string Id { get; set; }


    public PayloadFormat PayloadFormat { get; set; }


    public byte[] Payload { get; set; }


    /// <summary>
    /// Null means the flag is absent and field 5 is not written, which is distinct from an explicit
    /// false.
    /// </summary>
    public bool? MustSucceed { get; set; }

    #endregion


    #region Read And Write

    /// <summary>
    /// Properties are assigned in place, so reading into a reused instance keeps the old
    /// MustSucceed when field 5 is absent from the input.
    /// </summary>
    public void Read (TProtocol iprot) {
      // Only the four required fields get a flag; a field whose wire type does not match is
      // skipped and leaves its flag false.
      bool isset_servicename = false;
      bool isset_id = false;
      bool isset_payloadformat = false;
      bool isset_payload = false;
      iprot.ReadStructBegin();
      while (true) {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == TType.String) {
              ServiceName = iprot.ReadString();
              isset_servicename = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
              isset_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast checks nothing, so any int, including values not named in PayloadFormat,
              // is stored as given.
              PayloadFormat = (PayloadFormat)iprot.ReadI32();
              isset_payloadformat = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              // Binary data travels under the String wire type, matching the type Write declares
              // for field 4.
              Payload = iprot.ReadBinary();
              isset_payload = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              MustSucceed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field ids are skipped whole, so input carrying extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run after ReadStructEnd, so the whole struct is consumed before INVALID_DATA
      // is thrown; for example, field 1 arriving as I32 fails here.
      if (!isset_servicename)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_payloadformat)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_payload)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ServiceRequest");
      oprot.WriteStructBegin(struc);
      // A single TField is reused; each field resets name, type and id before WriteFieldBegin.
      TField field = new TField();
      field.Name = "serviceName";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ServiceName);
      oprot.WriteFieldEnd();
      field.Name = "id";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Id);
      oprot.WriteFieldEnd();
      field.Name = "payloadFormat";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)PayloadFormat);
      oprot.WriteFieldEnd();
      field.Name = "payload";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Payload);
      oprot.WriteFieldEnd();
      if (MustSucceed != null) {
        field.Name = "mustSucceed";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool((bool)MustSucceed);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    #endregion

    public override bool Equals(object that) {
      var other = that as ServiceRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals tolerates null strings and null flags, while TCollections.Equals compares
      // payload contents.
      return global::System.Object.Equals(ServiceName, other.ServiceName)
        && global::System.Object.Equals(Id, other.Id)
        && global::System.Object.Equals(PayloadFormat, other.PayloadFormat)
        && TCollections.Equals(Payload, other.Payload)
        && global::System.Object.Equals(MustSucceed, other.MustSucceed);
    }

    public override int GetHashCode() {
      unchecked {
        // Each step multiplies by 397 and XORs in the next hash, so after two fields hash is
        // (h1*397)^h2; unchecked lets overflow wrap.
        int hash = 0;
        hash = (hash * 397) ^ ServiceName.GetHashCode ();
        hash = (hash * 397) ^ Id.GetHashCode ();
        hash = (hash * 397) ^ PayloadFormat.GetHashCode ();
        hash = (hash * 397) ^ TCollections.GetHashCode(Payload);
        // A null flag adds 0, the same as false, although Equals still tells them apart.
        hash = (hash * 397) ^ (MustSucceed.HasValue  ? MustSucceed.GetHashCode() : 0);
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("ServiceRequest(");
      __sb.Append(", ServiceName: ");
      __sb.Append(ServiceName);
      __sb.Append(", Id: ");
      __sb.Append(Id);
      __sb.Append(", PayloadFormat: ");
      __sb.Append(PayloadFormat);
      __sb.Append(", Payload: ");
      __sb.Append(Payload);
      // The flag appears only when set, mirroring Write.
      if (MustSucceed != null) {
        __sb.Append(", MustSucceed: ");
        __sb.Append(MustSucceed);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
