/*
 * Holds the game reference returned when a link code is redeemed, and converts it to and from a
 * Thrift protocol stream. Read and Write are the two halves of one wire layout, which has a single
 * struct field with ID 1. Equals and GetHashCode work from the GameRef value, and ToString renders
 * it for logging.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.LinkCodes {
  public class RedeemLinkCodeForGameResponse : TAbstractBase, TBase {
    public RedeemLinkCodeForGameResponse() {
    }

    public RedeemLinkCodeForGameResponse(global::Dalrovik.Beast.Games.GameRef gameRef) : this() {
      this.GameRef = gameRef;
    }

    /// <summary>
    /// A reference to the game that used the given link code.
    /// </summary>
    public global::Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    /// <summary>
    /// Fills this object from iprot by reading fields until the Stop marker. Field 1 is decoded
    /// only when its wire type is Struct. Any other ID, or field 1 with another type, is skipped,
    /// so fields the code does not know about do not stop decoding.
    /// </summary>
    public void Read (TProtocol iprot) {
      bool isset_gameRef = false;

      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == TType.Struct) {
              this.GameRef = new global::Dalrovik.Beast.Games.GameRef();
              this.GameRef.Read(iprot);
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
      // GameRef is required. If the stream ended without a well-typed field 1, decoding fails with
      // INVALID_DATA instead of leaving GameRef null.
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Field 1 is written without a null check, so GameRef must be set before calling. The closing
    /// field stop is what ends Read's loop on the receiving side.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RedeemLinkCodeForGameResponse");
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
      RedeemLinkCodeForGameResponse other = that as RedeemLinkCodeForGameResponse;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(GameRef, other.GameRef);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (GameRef.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RedeemLinkCodeForGameResponse(");
      __sb.Append(", GameRef: ");
      __sb.Append(GameRef== null ? "<null>" : GameRef.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
