/*
 * Wraps one required GameRef, taken from the Dalrovik.Beast.Games namespace, as Thrift field ID 1.
 * Read throws TProtocolException with INVALID_DATA when no struct-typed field 1 arrived. Write and
 * GetHashCode call methods on GameRef directly, so they require it to be non-null. Equality and
 * hashing rest on GameRef alone.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class KickMember : TAbstractBase, TBase
  {
    public KickMember() {}

    public KickMember(Dalrovik.Beast.Games.GameRef gameRef) : this() {
      GameRef = gameRef;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public void Read (TProtocol iprot)
    {
      // Becomes true only when field 1 carries the struct wire type. A mismatched type is skipped
      // and leaves this false, so Read then throws.
      bool isset_gameRef = false;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        short fieldId = field.ID;
        switch (fieldId)
        {
          case 1:
            if (field.Type == TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The check runs after ReadStructEnd, so the stream is fully consumed before the exception
      // is thrown.
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("KickMember");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "gameRef";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as KickMember;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals hands the comparison to GameRef's Equals and also counts two null references
      // as equal.
      return System.Object.Equals(GameRef, other.GameRef);
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ GameRef.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("KickMember(");
      __sb.Append(", GameRef: ");
      __sb.Append(GameRef== null ? "<null>" : GameRef.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
