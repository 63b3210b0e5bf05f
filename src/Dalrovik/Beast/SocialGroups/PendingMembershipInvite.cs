/*
 * Holds a group invitation passed from a sender game to an invited game, with the time it was sent
 * and an optional expiry, and maps it to and from a Thrift struct. Sender, Invited and Sent are
 * required: Read throws if any of them is missing after the stop marker, and Write and GetHashCode
 * use them without null checks, so they must be set before either is called. Expires is optional
 * throughout; it is written, hashed and printed only when non-null.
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
  /// Structure for tracking an invitation to a game to join a group.
  /// 
  /// This invitation has already been validated by the sender. It can also generally
  /// be assumed to be authentic, since the sender and invited game have to both have
  /// been individually authenticated to send/receive the invite in the first place.
  /// </summary>
  public class PendingMembershipInvite : TAbstractBase, TBase {

    public PendingMembershipInvite() {
    }

    /// <summary>
    /// Sets the three required fields; Expires stays null until assigned.
    /// </summary>
    public PendingMembershipInvite(Dalrovik.Beast.Games.GameRef sender, Dalrovik.Beast.Games.GameRef invited, Dalrovik.Beast.Core.Timestamp sent) : this() {
      this.Sender = sender;
      this.Invited = invited;
      this.Sent = sent;
    }

    /// <summary>
    /// The game that created the request
    /// </summary>
    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    /// <summary>
    /// The game that the request is targeted to
    /// </summary>
    public Dalrovik.Beast.Games.GameRef Invited { get; set; }

    /// <summary>
    /// Time the request was issued
    /// </summary>
    public Dalrovik.Beast.Core.Timestamp Sent { get; set; }

    /// <summary>
    /// The time the request will expire
    /// </summary>
    public Dalrovik.Beast.Core.Timestamp Expires { get; set; }

    /// <summary>
    /// Each isset flag turns true only when its field arrives with the expected struct type, so a
    /// field sent with the wrong type is skipped and then counts as missing.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_sender = false;
      bool isset_invited = false;
      bool isset_sent = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Sender = new Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Invited = new Dalrovik.Beast.Games.GameRef();
              Invited.Read(iprot);
              isset_invited = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Sent = new Dalrovik.Beast.Core.Timestamp();
              Sent.Read(iprot);
              isset_sent = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Expires has no isset flag, so its absence is not an error and leaves the property as
          // it was before Read.
          case 4:
            if (field.Type == TType.Struct) {
              Expires = new Dalrovik.Beast.Core.Timestamp();
              Expires.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so data written with extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so the stream has already moved past the whole
      // struct when an exception is thrown.
      if (!isset_sender)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_invited)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sent)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PendingMembershipInvite");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "sender";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Sender.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "invited";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Invited.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "sent";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      Sent.Write(oprot);
      oprot.WriteFieldEnd();
      // Omitting the field when Expires is null means a fresh reader on the other side leaves
      // Expires null, keeping the optional state across a round trip.
      if (Expires != null && true) {
        field.Name = "expires";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Expires.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      PendingMembershipInvite other = that as PendingMembershipInvite;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // Object.Equals treats two null Expires values as equal, so an invite without expiry matches
      // another without expiry when the required fields match.
      return 
        System.Object.Equals(Sender, other.Sender) && 
        System.Object.Equals(Invited, other.Invited) && 
        System.Object.Equals(Sent, other.Sent) && 
        System.Object.Equals(Expires, other.Expires);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with no Expires and field hashes s, i and t, the result is ((s*397 ^ i)*397 ^
        // t)*397 ^ 0; the unchecked block lets the multiplications wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (Sender.GetHashCode());
        hashcode = (hashcode * 397) ^ (Invited.GetHashCode());
        hashcode = (hashcode * 397) ^ (Sent.GetHashCode());
        hashcode = (hashcode * 397) ^ (Expires == null ? 0 : Expires.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("PendingMembershipInvite(");
      __sb.Append(", Sender: ");
      __sb.Append(Sender== null ? "<null>" : Sender.ToString());
      __sb.Append(", Invited: ");
      __sb.Append(Invited== null ? "<null>" : Invited.ToString());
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
