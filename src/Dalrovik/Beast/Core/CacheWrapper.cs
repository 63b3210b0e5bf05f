/*
 * Wraps a single required byte array, Blob, for a Thrift protocol. Write sends it as field 1, and
 * Read insists on getting it back, throwing INVALID_DATA when it is absent.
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
  public class CacheWrapper : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public CacheWrapper() {
    }

    /// <summary>
    /// Keeps the caller's array itself, not a copy, so later changes to that array are seen here.
    /// </summary>
    public CacheWrapper(byte[] blob) : this() {
      this.Blob = blob;
    }

    public byte[] Blob { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Set only when field 1 arrives with the String wire type. Any other type is skipped and
      // leaves the flag false.
      bool isset_blob = false;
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
              Blob = iprot.ReadBinary();
              isset_blob = true;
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
      // Checked after ReadStructEnd, so the struct has been fully consumed before the exception.
      // An empty array still counts as present; only absence fails.
      if (!isset_blob)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CacheWrapper");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Blob is left out without complaint, and the written bytes then fail the receiver's
      // required check.
      if (Blob != null) {
        field.Name = "blob";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Blob);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CacheWrapper;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(Blob, other.Blob);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With a single field, the multiply has no effect: (0 * 397) ^ h is just h. The result is
        // therefore the content hash from TCollections, or 0 for null.
        hash = (hash * 397) ^ (Blob != null ? TCollections.GetHashCode(Blob) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("CacheWrapper(");
      bool __first = true;
      if (Blob != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Blob: ");
        __sb.Append(Blob);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
