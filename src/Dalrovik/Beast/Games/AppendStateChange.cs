/*
 * Carries a key path and an opaque byte payload through a Thrift protocol, and both fields are
 * required. Read walks the field stream and records which required fields arrived. After the
 * struct end it throws INVALID_DATA if either one is missing. Write always emits both fields in ID
 * order, followed by the stop marker. Equality compares the payload by content through
 * TCollections rather than by array reference.
 */
using System;
using System.Text;
using Thrift.Collections;

namespace Dalrovik.Beast.Games
{
  public class AppendStateChange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AppendStateChange()
    {
    }

    public AppendStateChange(string keyPath, byte[] data) : this()
    {
      this.KeyPath = keyPath;
      this.Data = data;
    }

    public string KeyPath
    {
      get;
      set;
    }

    public byte[] Data
    {
      get;
      set;
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      // These flags are the only record of presence, because a null property cannot tell a missing
      // field from one of the wrong type. Both cases leave the flag false.
      bool isset_keyPath = false;
      bool isset_data = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              KeyPath = iprot.ReadString();
              isset_keyPath = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Thrift binary values travel with the String wire type, and ReadBinary returns the
            // raw bytes instead of decoding text.
            if (field.Type == Thrift.Protocol.TType.String) {
              Data = iprot.ReadBinary();
              isset_data = true;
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
      // The checks run only after ReadStructEnd, so the whole struct has been consumed from the
      // stream before a missing field raises the exception.
      if (!isset_keyPath)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_data)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AppendStateChange");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "keyPath";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(KeyPath);
      oprot.WriteFieldEnd();
      field.Name = "data";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Data);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as AppendStateChange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(KeyPath, other.KeyPath)
        && TCollections.Equals(Data, other.Data);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // KeyPath is dereferenced here, so hashing needs it set. Data goes through
        // TCollections.GetHashCode so the hash follows content, in step with Equals.
        hashcode = (hashcode * 397) ^ KeyPath.GetHashCode();
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Data);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("AppendStateChange(");
      __sb.Append(", KeyPath: ");
      __sb.Append(KeyPath);
      __sb.Append(", Data: ");
      __sb.Append(Data);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
