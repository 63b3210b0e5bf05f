/*
 * Defines a Thrift struct that holds no data. Read drains every field up to the Stop marker and
 * discards it, and Write produces only the Stop marker, so every instance reads and writes the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class MembershipRequestEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public MembershipRequestEvent() {
    }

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
          // Each incoming field is skipped by its type whatever its ID, so nothing from the stream
          // is kept on the object.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MembershipRequestEvent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// All instances compare equal, and the hash is fixed at 0 to stay consistent with that.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MembershipRequestEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return true;
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MembershipRequestEvent(");
      bool __first = true;
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
