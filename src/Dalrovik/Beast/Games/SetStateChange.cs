/*
 * Carries a key path and a data blob across a Thrift protocol stream as a struct with two required
 * string-typed fields. Read consumes fields until the stop marker and throws INVALID_DATA unless
 * both arrived with the String wire type. Write outputs the non-null properties with IDs 1 and 2.
 * Equals, GetHashCode and ToString build on the same two properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class SetStateChange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public SetStateChange() {
    }

    public SetStateChange(string keyPath, byte[] data) : this() {
      this.KeyPath = keyPath;
      this.Data = data;
    }

    public string KeyPath { get; set; }

    public byte[] Data { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags stay false until a matching field is read, and they are tested only after
      // ReadStructEnd.
      bool isset_keyPath = false;
      bool isset_data = false;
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
            // A mistyped field 1 is skipped rather than read, and it then counts as missing.
            if (field.Type == Thrift.Protocol.TType.String) {
              KeyPath = iprot.ReadString();
              isset_keyPath = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Raw bytes are tagged with the String wire type, so this check applies to Data as
            // well as KeyPath.
            if (field.Type == Thrift.Protocol.TType.String) {
              Data = iprot.ReadBinary();
              isset_data = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Fields with other IDs are skipped, keeping the reader tolerant of added fields.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Both fields are mandatory. Any missing one raises INVALID_DATA once the struct has been
      // fully consumed.
      if (!isset_keyPath)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_data)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetStateChange");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Null properties are omitted from the stream, and a struct missing either field fails Read
      // here, so both should be non-null when writing.
      if (KeyPath != null) {
        field.Name = "keyPath";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(KeyPath);
        oprot.WriteFieldEnd();
      }
      if (Data != null) {
        field.Name = "data";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Data);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SetStateChange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Data is compared by its bytes through TCollections, not by array reference.
      return System.Object.Equals(KeyPath, other.KeyPath)
        && TCollections.Equals(Data, other.Data);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // The hash starts at 0, multiplies by 397 and XORs at each step, and wraps around under
        // unchecked. With both properties null it stays 0.
        hash = (hash * 397) ^ (KeyPath != null ? KeyPath.GetHashCode() : 0);
        hash = (hash * 397) ^ (Data != null ? TCollections.GetHashCode(Data) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SetStateChange(");
      bool __first = true;
      if (KeyPath != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("KeyPath: ");
        __sb.Append(KeyPath);
      }
      if (Data != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Data: ");
        // Data is appended as an object, which yields the array type name rather than the bytes.
        __sb.Append(Data);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
