/*
 * Holds an optional timestamp and an optional count and moves them through a Thrift protocol.
 * Neither field is required. Read fills whichever of IDs 1 and 2 arrive with the expected type and
 * leaves the rest null. Write sends only the non-null ones, so a null value round-trips as absent.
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
  public class LinkLastModified : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public LinkLastModified() {
    }

    public Dalrovik.Beast.Core.Timestamp LastModified { get; set; }

    /// <summary>
    /// Nullable, so a count that was never sent (null) stays distinct from an explicit 0.
    /// </summary>
    public int? Count { get; set; }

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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh Timestamp reads its own nested fields from the same protocol, so the
              // stream must sit right after this field's header.
              LastModified = new Dalrovik.Beast.Core.Timestamp();
              LastModified.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Count stays null unless an I32 field 2 arrives; a field 2 of any other type is
              // skipped.
              Count = iprot.ReadI32();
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
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LinkLastModified");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (LastModified != null) {
        field.Name = "lastModified";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LastModified.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Count.Value is read only behind this null check, since Value on a null int? throws
      // InvalidOperationException.
      if (Count != null) {
        field.Name = "count";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Count.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LinkLastModified;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two nulls as equal and otherwise calls the nested Timestamp's Equals;
      // for Count it compares the boxed int? values.
      return System.Object.Equals(LastModified, other.LastModified)
        && System.Object.Equals(Count, other.Count);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (LastModified != null ? LastModified.GetHashCode() : 0);
        // Example: LastModified null and Count 5 gives 0*397^0 = 0 on the first step, then 0*397^5
        // = 5.
        hash = (hash * 397) ^ (Count != null ? Count.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("LinkLastModified(");
      bool __first = true;
      if (LastModified != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastModified: ");
        __sb.Append(LastModified);
      }
      if (Count != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Count: ");
        __sb.Append(Count);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
