/*
 * Carries a sent-gifts query whose only field is the sender's game reference, a required struct in
 * field 1. Read throws INVALID_DATA if that field never arrives as a struct, and Write leaves it
 * out when it is null. Equals, GetHashCode and ToString all go through Sender.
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
  public class GetSentGiftsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetSentGiftsRequest() {
    }

    /// <summary>
    /// Pass a non-null sender; a null one is written as an empty struct that Read rejects.
    /// </summary>
    public GetSentGiftsRequest(Dalrovik.Beast.Games.GameRef sender) : this() {
      this.Sender = sender;
    }

    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_sender = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields are read until Stop, in whatever order they arrive.
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Sender = new Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID other than 1 is skipped along with its nested content.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Only a struct-typed field 1 sets the flag, so a wrong type there ends in this exception.
      if (!isset_sender)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSentGiftsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Sender != null) {
        field.Name = "sender";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Sender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetSentGiftsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Sender, other.Sender);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // The result is Sender's hash, or 0 when null; with one property starting from 0, the 397
        // step has no effect.
        hash = (hash * 397) ^ (Sender != null ? Sender.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetSentGiftsRequest(");
      bool __first = true;
      // Prints "Sender: " and the value when set; a null sender gives "GetSentGiftsRequest()".
      if (Sender != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sender: ");
        __sb.Append(Sender);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
