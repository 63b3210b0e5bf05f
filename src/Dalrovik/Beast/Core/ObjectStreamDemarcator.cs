/*
 * Wraps a single required boolean, LastObject, and serializes it as Thrift field 1. Read rejects
 * any struct in which field 1 did not arrive as a bool. Write emits the field unconditionally, so
 * output from Write always satisfies Read.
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
  public class ObjectStreamDemarcator : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ObjectStreamDemarcator() {
    }

    public ObjectStreamDemarcator(bool lastObject) : this() {
      this.LastObject = lastObject;
    }

    public bool LastObject { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Becomes true only when field 1 arrives with the bool type. A field 1 of any other type is
      // skipped and leaves this false.
      bool isset_lastObject = false;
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
            if (field.Type == Thrift.Protocol.TType.Bool) {
              LastObject = iprot.ReadBool();
              isset_lastObject = true;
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
      // The check runs after ReadStructEnd, so the whole struct has been consumed before
      // INVALID_DATA is thrown.
      if (!isset_lastObject)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ObjectStreamDemarcator");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "lastObject";
      field.Type = Thrift.Protocol.TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(LastObject);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ObjectStreamDemarcator;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(LastObject, other.LastObject);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With hash starting at 0, this reduces to LastObject.GetHashCode(), which is 1 for true
        // and 0 for false.
        hash = (hash * 397) ^ LastObject.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ObjectStreamDemarcator(");
      bool __first = true;
      // __first is still true here, so no separator is written. The result is
      // ObjectStreamDemarcator(LastObject: True) or ObjectStreamDemarcator(LastObject: False).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("LastObject: ");
      __sb.Append(LastObject);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
