/*
 * Defines an error that can be thrown as a Thrift exception and also serialized as a Thrift
 * struct. It carries an error code, four descriptive strings and an optional numeric code. Read
 * fills the six properties by field IDs 1 to 6 and throws INVALID_DATA unless fields 1 to 5 all
 * arrived with their expected types. Write emits Code unconditionally, the strings only when
 * non-null, and field 6 only when it holds a value. Equals and GetHashCode compare all six
 * properties by value, and ToString lists Code plus whichever others are non-null.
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
  public class ServiceError : Thrift.TException, Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ServiceError() {
    }

    /// <summary>
    /// Fills the five values Read treats as required. ServiceSpecificErrorCode is left null and so
    /// stays out of Write's output.
    /// </summary>
    public ServiceError(Dalrovik.Beast.Core.ServiceErrorCode code, string msg, string extra, string categorySource, string serverErrorType) : this() {
      this.Code = code;
      this.Msg = msg;
      this.Extra = extra;
      this.CategorySource = categorySource;
      this.ServerErrorType = serverErrorType;
    }

    public Dalrovik.Beast.Core.ServiceErrorCode Code { get; set; }

    public string Msg { get; set; }

    public string Extra { get; set; }

    public string CategorySource { get; set; }

    public string ServerErrorType { get; set; }

    /// <summary>
    /// Nullable so that field 6 can be absent; null means it was neither read nor set.
    /// </summary>
    public int? ServiceSpecificErrorCode { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // One flag per required field 1 to 5. Each is set only when its ID arrives with the matching
      // type, so a wrong-typed field counts as missing.
      bool isset_code = false;
      bool isset_msg = false;
      bool isset_extra = false;
      bool isset_categorySource = false;
      bool isset_serverErrorType = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The int is cast without checking it against ServiceErrorCode's defined members, so
              // codes the enum does not name are kept as plain numbers.
              Code = (Dalrovik.Beast.Core.ServiceErrorCode)iprot.ReadI32();
              isset_code = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Msg = iprot.ReadString();
              isset_msg = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Extra = iprot.ReadString();
              isset_extra = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              CategorySource = iprot.ReadString();
              isset_categorySource = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              ServerErrorType = iprot.ReadString();
              isset_serverErrorType = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Field 6 has no flag. When it is absent, ServiceSpecificErrorCode keeps its earlier
              // value, which is null on a new instance.
              ServiceSpecificErrorCode = iprot.ReadI32();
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
      // These run after ReadStructEnd, so the stream is already past the struct. Every missing
      // field raises the same INVALID_DATA code, and the first missing one in field order is the
      // one that throws.
      if (!isset_code)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_msg)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_extra)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_categorySource)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_serverErrorType)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServiceError");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "code";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Code is written even when it holds the enum's zero value, because an enum property has no
      // null state.
      oprot.WriteI32((int)Code);
      oprot.WriteFieldEnd();
      // Strings 2 to 5 are left out when null, but Read requires them, so all four must be set
      // before Write for the bytes to read back.
      if (Msg != null) {
        field.Name = "msg";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Msg);
        oprot.WriteFieldEnd();
      }
      if (Extra != null) {
        field.Name = "extra";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Extra);
        oprot.WriteFieldEnd();
      }
      if (CategorySource != null) {
        field.Name = "categorySource";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CategorySource);
        oprot.WriteFieldEnd();
      }
      if (ServerErrorType != null) {
        field.Name = "serverErrorType";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ServerErrorType);
        oprot.WriteFieldEnd();
      }
      if (ServiceSpecificErrorCode != null) {
        field.Name = "serviceSpecificErrorCode";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // Value is read only after the null check, because reading Value on an empty int? throws
        // InvalidOperationException.
        oprot.WriteI32(ServiceSpecificErrorCode.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ServiceError;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals boxes Code and the nullable code and compares them by value. Two null
      // strings, or two null ServiceSpecificErrorCode values, count as equal.
      return System.Object.Equals(Code, other.Code)
        && System.Object.Equals(Msg, other.Msg)
        && System.Object.Equals(Extra, other.Extra)
        && System.Object.Equals(CategorySource, other.CategorySource)
        && System.Object.Equals(ServerErrorType, other.ServerErrorType)
        && System.Object.Equals(ServiceSpecificErrorCode, other.ServiceSpecificErrorCode);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Code's hash seeds the chain, and each of the five later values is folded in by
        // multiplying by 397 and XORing. Nulls add 0, and unchecked lets the multiplication wrap.
        hash = (hash * 397) ^ Code.GetHashCode();
        hash = (hash * 397) ^ (Msg != null ? Msg.GetHashCode() : 0);
        hash = (hash * 397) ^ (Extra != null ? Extra.GetHashCode() : 0);
        hash = (hash * 397) ^ (CategorySource != null ? CategorySource.GetHashCode() : 0);
        hash = (hash * 397) ^ (ServerErrorType != null ? ServerErrorType.GetHashCode() : 0);
        hash = (hash * 397) ^ (ServiceSpecificErrorCode != null ? ServiceSpecificErrorCode.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ServiceError(");
      bool __first = true;
      // Code is always printed first, so no comma ever comes before it. With Code set, Msg set to
      // timeout and everything else null, the output is ServiceError(Code: ..., Msg: timeout).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Code: ");
      __sb.Append(Code);
      if (Msg != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Msg: ");
        __sb.Append(Msg);
      }
      if (Extra != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Extra: ");
        __sb.Append(Extra);
      }
      if (CategorySource != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CategorySource: ");
        __sb.Append(CategorySource);
      }
      if (ServerErrorType != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerErrorType: ");
        __sb.Append(ServerErrorType);
      }
      if (ServiceSpecificErrorCode != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServiceSpecificErrorCode: ");
        __sb.Append(ServiceSpecificErrorCode);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
