/*
 * Wraps one optional byte array, Config, for a Thrift protocol. Read fills it from field 1 when
 * that field arrives as a String, and Write sends it only when it is non-null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Config
{
  public class GetConfigResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetConfigResponse() {
    }

    public byte[] Config { get; set; }

    /// <summary>
    /// No field is required here. A message with no field 1, or with field 1 under another wire
    /// type, leaves Config null without any exception, so callers must allow for a null Config
    /// after Read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
              // The bytes are read as binary. If field 1 appears more than once, the last copy
              // replaces the earlier one.
              Config = iprot.ReadBinary();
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
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetConfigResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Config writes a struct that holds only the Stop marker. That struct reads back with
      // Config null, so null survives a round trip.
      if (Config != null) {
        field.Name = "config";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Config);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetConfigResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Config is compared through TCollections, so two responses that carry equal bytes in
      // separate arrays are equal.
      return TCollections.Equals(Config, other.Config);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Config != null ? TCollections.GetHashCode(Config) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetConfigResponse(");
      bool __first = true;
      if (Config != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Config: ");
        __sb.Append(Config);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
