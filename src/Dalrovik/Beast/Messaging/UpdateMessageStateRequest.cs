/*
 * Serializes as an empty Thrift struct. No field is declared, so reading skips everything up to
 * the stop marker and writing sends only that marker. Equality, hash and text are the same for
 * every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Messaging
{
  public class UpdateMessageStateRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public UpdateMessageStateRequest() {
    }

    /// <summary>
    /// Each field header read goes to the default branch and its value is skipped by type; the loop
    /// ends only at the stop marker.
    /// </summary>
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
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the struct begin, a stop marker and the struct end, with no fields.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateMessageStateRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Any two non-null UpdateMessageStateRequest objects are equal, since there is no state; null
    /// or other types give false.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpdateMessageStateRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return true;
    }

    /// <summary>
    /// Always 0, so hashing agrees with Equals.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
      }
      return hash;
    }

    /// <summary>
    /// Fixed result UpdateMessageStateRequest().
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("UpdateMessageStateRequest(");
      bool __first = true;
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
