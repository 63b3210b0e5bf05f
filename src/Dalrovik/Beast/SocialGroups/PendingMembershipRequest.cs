/*
 * Records a pending join request for one requesting game, with the time it was sent and an
 * optional expiry, and maps it to and from a Thrift struct. Requestor and Sent are required: Read
 * throws a TProtocolException if either is absent, and Write and GetHashCode call them without
 * null checks. Expires is the one optional field, written, hashed and printed only when set.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Authenticated model of a membership request for one game.
  /// 
  /// This state is checked before a membership request succeeds
  /// in the controlled group modes (which are used for controlling
  /// membership in accordance with game rules)
  /// </summary>
  public class PendingMembershipRequest : TAbstractBase, TBase {

    public PendingMembershipRequest() {
    }

    /// <summary>
    /// Sets only the required fields; Expires stays null unless assigned afterwards.
    /// </summary>
    public PendingMembershipRequest(Dalrovik.Beast.Games.GameRef requestor, Dalrovik.Beast.Core.Timestamp sent) : this() {
      this.Requestor = requestor;
      this.Sent = sent;
    }

    /// <summary>
    /// The game that issued the join request
    /// </summary>
    public Dalrovik.Beast.Games.GameRef Requestor { get; set; }

    /// <summary>
    /// Time the join request was issued
    /// </summary>
    public Dalrovik.Beast.Core.Timestamp Sent { get; set; }

    /// <summary>
    /// The time the join request will expire
    /// </summary>
    public Dalrovik.Beast.Core.Timestamp Expires { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_requestor = false;
      bool isset_sent = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Field IDs 1 to 3 map to Requestor, Sent and Expires; a known ID with an unexpected wire
        // type is skipped like an unknown one, leaving its isset flag false.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Requestor = new Dalrovik.Beast.Games.GameRef();
              Requestor.Read(iprot);
              isset_requestor = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Sent = new Dalrovik.Beast.Core.Timestamp();
              Sent.Read(iprot);
              isset_sent = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // No isset flag is kept for Expires, so a struct without it reads without error.
          case 3:
            if (field.Type == TType.Struct) {
              Expires = new Dalrovik.Beast.Core.Timestamp();
              Expires.Read(iprot);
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
      // Checked after ReadStructEnd, so a missing required field is reported only once the struct
      // has been fully consumed.
      if (!isset_requestor)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sent)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PendingMembershipRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "requestor";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Requestor.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "sent";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Sent.Write(oprot);
      oprot.WriteFieldEnd();
      // Skipping the field when Expires is null keeps it absent on the wire rather than writing an
      // empty struct.
      if (Expires != null && true) {
        field.Name = "expires";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Expires.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      PendingMembershipRequest other = that as PendingMembershipRequest;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // Two requests are equal when all three fields match, with a null Expires on both sides
      // counting as a match.
      return 
        System.Object.Equals(Requestor, other.Requestor) && 
        System.Object.Equals(Sent, other.Sent) && 
        System.Object.Equals(Expires, other.Expires);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Requestor and Sent are folded in first, then Expires as 0 when null, so a request
        // without expiry hashes as (r*397 ^ s)*397 for field hashes r and s.
        hashcode = (hashcode * 397) ^ (Requestor.GetHashCode());
        hashcode = (hashcode * 397) ^ (Sent.GetHashCode());
        hashcode = (hashcode * 397) ^ (Expires == null ? 0 : Expires.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PendingMembershipRequest(");
      __sb.Append(", Requestor: ");
      __sb.Append(Requestor== null ? "<null>" : Requestor.ToString());
      __sb.Append(", Sent: ");
      __sb.Append(Sent== null ? "<null>" : Sent.ToString());
      if (Expires != null && true) {
      __sb.Append(", Expires: ");
      __sb.Append(Expires== null ? "<null>" : Expires.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
