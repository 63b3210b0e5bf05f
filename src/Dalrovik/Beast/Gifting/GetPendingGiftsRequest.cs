/*
 * Carries a pending-gifts query whose single required field is the recipient's game reference,
 * sent as struct field 1. Read rejects input lacking that field with INVALID_DATA, and Write omits
 * it when Recipient is null. Equality and hashing defer to Recipient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Gifting
{
  public class GetPendingGiftsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetPendingGiftsRequest() {
    }

    /// <summary>
    /// Recipient must be non-null for Write's output to pass Read.
    /// </summary>
    public GetPendingGiftsRequest(Dalrovik.Beast.Games.GameRef recipient) : this() {
      this.Recipient = recipient;
    }

    public Dalrovik.Beast.Games.GameRef Recipient { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_recipient = false;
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
          // A field 1 of any type other than struct is skipped and does not count as present, so
          // Read then throws.
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new GameRef is built for every field 1 seen, so a repeated field overwrites the
              // earlier recipient.
              Recipient = new Dalrovik.Beast.Games.GameRef();
              Recipient.Read(iprot);
              isset_recipient = true;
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
      // The check runs after ReadStructEnd, so the stream has moved past the whole struct before
      // the throw.
      if (!isset_recipient)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetPendingGiftsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Recipient leaves only the Stop marker in the output.
      if (Recipient != null) {
        field.Name = "recipient";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Recipient.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetPendingGiftsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two requests with null Recipient are equal; otherwise GameRef's Equals decides.
      return System.Object.Equals(Recipient, other.Recipient);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Recipient != null ? Recipient.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetPendingGiftsRequest(");
      bool __first = true;
      if (Recipient != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Recipient: ");
        __sb.Append(Recipient);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
