/*
 * Holds a key path and a byte payload, and moves them to and from a Thrift protocol stream. Read
 * fills both properties from the stream and rejects input that lacks either one. Write emits
 * whichever property is non-null, then a stop marker. Equals and GetHashCode compare the text and
 * the byte contents, so two instances whose bytes match in different arrays count as equal.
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
  public class RemoveFromSetStateChange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public RemoveFromSetStateChange() {
    }

    public RemoveFromSetStateChange(string keyPath, byte[] values) : this() {
      this.KeyPath = keyPath;
      this.Values = values;
    }

    public string KeyPath { get; set; }

    public byte[] Values { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags record which required fields arrived. They are checked only after the stop
      // marker, so the order of fields on the wire does not matter.
      bool isset_keyPath = false;
      bool isset_values = false;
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
            // A field with a known ID but another wire type is skipped and leaves its flag unset,
            // so the read fails at the end.
            if (field.Type == Thrift.Protocol.TType.String) {
              KeyPath = iprot.ReadString();
              isset_keyPath = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Binary data travels under the String wire type, which is why this tests for String
            // before calling ReadBinary.
            if (field.Type == Thrift.Protocol.TType.String) {
              Values = iprot.ReadBinary();
              isset_values = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown field IDs are skipped, so data carrying extra fields still reads.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Both fields are required: if the stop marker is reached without either one, the method
      // raises INVALID_DATA, but only after the rest of the struct has been consumed.
      if (!isset_keyPath)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_values)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveFromSetStateChange");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, and its name, type and ID are all reset before each
      // WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null property is left out entirely, and Read here rejects output that lacks either
      // field, so set both before writing.
      if (KeyPath != null) {
        field.Name = "keyPath";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(KeyPath);
        oprot.WriteFieldEnd();
      }
      if (Values != null) {
        field.Name = "values";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Values);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RemoveFromSetStateChange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // TCollections.Equals compares the two arrays element by element rather than by reference.
      return System.Object.Equals(KeyPath, other.KeyPath)
        && TCollections.Equals(Values, other.Values);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies by 397 and XORs, and unchecked lets it wrap around. With both
        // properties null the result is 0; with only KeyPath set, it is KeyPath's hash times 397.
        hash = (hash * 397) ^ (KeyPath != null ? KeyPath.GetHashCode() : 0);
        hash = (hash * 397) ^ (Values != null ? TCollections.GetHashCode(Values) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("RemoveFromSetStateChange(");
      bool __first = true;
      if (KeyPath != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("KeyPath: ");
        __sb.Append(KeyPath);
      }
      if (Values != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Values: ");
        // A byte array goes through Append(object), which writes the array's type name, not its
        // bytes.
        __sb.Append(Values);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
