/*
 * Represents a message with no fields. Write emits an empty struct holding only the stop marker,
 * and Read discards any fields it meets until that marker. Any two instances compare equal and
 * hash to 0.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class Leave : TAbstractBase, TBase
  {
    public Leave() {}

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Every field is skipped by its wire type, so input with extra fields still parses.
        TProtocolUtil.Skip(iprot, field.Type);
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Leave");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Leave;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return true;
    }

    public override int GetHashCode() {
      int hash = 0;
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("Leave(");
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
