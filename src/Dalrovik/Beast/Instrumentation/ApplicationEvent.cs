/*
 * Carries a string name and a Timestamp struct, both required when reading. Read takes field 1 as
 * a string and field 2 as a nested Timestamp, skips anything else or mistyped, and throws
 * INVALID_DATA after the struct ends if either was missing. Write leaves out whichever value is
 * null, so both must be set for its output to read back. Equals, GetHashCode and ToString use the
 * two values, treating null on both sides as equal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Instrumentation
{
  public class ApplicationEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ApplicationEvent() {
    }

    public ApplicationEvent(string name, Dalrovik.Beast.Core.Timestamp timestamp) : this() {
      this.Name = name;
      this.Timestamp = timestamp;
    }

    public string Name { get; set; }

    public Dalrovik.Beast.Core.Timestamp Timestamp { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_name = false;
      bool isset_timestamp = false;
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
              // An empty string still counts as present; only a missing or non-string field 1
              // leaves the flag false.
              Name = iprot.ReadString();
              isset_name = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
              isset_timestamp = true;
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
      // Both checks come after the loop, so field order on the wire does not matter and a
      // Timestamp arriving before the name is accepted.
      if (!isset_name)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ApplicationEvent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Name != null) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Timestamp != null) {
        field.Name = "timestamp";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Timestamp.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ApplicationEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals compares Name by string value and Timestamp through its own Equals, and
      // treats two nulls as equal.
      return System.Object.Equals(Name, other.Name)
        && System.Object.Equals(Timestamp, other.Timestamp);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // A null Name or Timestamp contributes 0, so with Name hashing to h and Timestamp null the
        // result is h*397.
        hash = (hash * 397) ^ (Name != null ? Name.GetHashCode() : 0);
        hash = (hash * 397) ^ (Timestamp != null ? Timestamp.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ApplicationEvent(");
      bool __first = true;
      // The comma goes only between present fields, so with Name null the output begins directly
      // with the Timestamp entry.
      if (Name != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (Timestamp != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
