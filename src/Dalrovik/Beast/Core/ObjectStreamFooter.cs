/*
 * Holds one required byte array, StreamSignature, and serialises it as field 1 of a Thrift struct.
 * Read rejects a struct that lacks it, and Write leaves it out when it is null. Equality and
 * hashing use the array's contents through TCollections.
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
  public class ObjectStreamFooter : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ObjectStreamFooter() {
    }

    /// <summary>
    /// Stores the given array reference, not a copy.
    /// </summary>
    public ObjectStreamFooter(byte[] streamSignature) : this() {
      this.StreamSignature = streamSignature;
    }

    public byte[] StreamSignature { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Tracks whether field 1 has been seen with the String wire type. A zero-length array still
      // sets the flag.
      bool isset_streamSignature = false;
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
              StreamSignature = iprot.ReadBinary();
              isset_streamSignature = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so extra fields in the struct do not disturb the
          // reading of field 1.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The throw happens after the struct end has been read. A struct that contains only a Stop
      // marker ends here with INVALID_DATA.
      if (!isset_streamSignature)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ObjectStreamFooter");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // When StreamSignature is null, nothing is written for field 1. The receiving Read would
      // then throw, so this property must be set before Write.
      if (StreamSignature != null) {
        field.Name = "streamSignature";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(StreamSignature);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ObjectStreamFooter;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return TCollections.Equals(StreamSignature, other.StreamSignature);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (StreamSignature != null ? TCollections.GetHashCode(StreamSignature) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ObjectStreamFooter(");
      bool __first = true;
      if (StreamSignature != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StreamSignature: ");
        // Appends the array object, which prints its type name, System.Byte[], and not the
        // signature bytes.
        __sb.Append(StreamSignature);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
