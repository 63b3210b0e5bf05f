using System.Collections.Generic;
using Thrift.Protocol;

namespace Dalrovik.Beast.SocialFeed {
  /// <summary>
  /// Represents an event describing something one of your friends has done in a game.
  /// 
  /// For example; 'Bob started a new match',
  ///             'Alice made 100 points in Word Flick',
  ///             'Mom played a word card in Word Flick and made 300 points,
  ///              recieveing a bonus for getting four words simultaniously'
  /// </summary>
  public class FriendEvent : TAbstractBase, TBase {
    public FriendEvent() {
    }

    /// <summary>
    /// Values are stored as given, with no null checks; Write and GetHashCode expect the reference
    /// fields to be set.
    /// </summary>
    public FriendEvent(string type, global::Dalrovik.Beast.Games.GameRef sender, long senderSequenceId, Dictionary<string, string> metadata, global::Dalrovik.Beast.Core.Timestamp sent, bool applauded) : this() {
      this.Type = type;
      this.Sender = sender;
      this.SenderSequenceId = senderSequenceId;
      this.Metadata = metadata;
      this.Sent = sent;
      this.Applauded = applauded;
    }

    /// <summary>
    /// The event type.
    /// These are dot-separated, higher-up in the hierachy being more
    /// general. For example, "chat.emoticon" should be trleated as a
    /// more specialized version of "chat" which may or may not display
    /// differently in clients. Clients may choose not to respect any
    /// further specializations in the event type than what they
    /// understand. This is useful for older clients still supporting
    /// new events in a best-effort manner.
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// Encoded game session referencing what game genrated the event
    /// </summary>
    public global::Dalrovik.Beast.Games.GameRef Sender { get; set; }

    /// <summary>
    /// Sequence number identifying the event in this game instance
    /// </summary>
    public long SenderSequenceId { get; set; }

    /// <summary>
    /// Contains event specific information in key-encoded form.
    /// </summary>
    public Dictionary<string, string> Metadata { get; set; }

    /// <summary>
    /// The time when the event was created.
    /// </summary>
    public global::Dalrovik.Beast.Core.Timestamp Sent { get; set; }

    /// <summary>
    /// Whether the frieds has given you applause for this event
    /// </summary>
    public bool Applauded { get; set; }

    public void Read (TProtocol iprot) {
      bool isset_type = false;
      bool isset_sender = false;
      bool isset_senderSequenceId = false;
      bool isset_metadata = false;
      bool isset_sent = false;
      bool isset_applauded = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Fields may arrive in any order and each is matched by its ID, not by position; the Stop
        // marker is the only way out of the loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else { 
              // A known ID carrying the wrong wire type is skipped like an unknown field, which
              // leaves its isset flag false and so fails the required check below.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new nested object is created before reading, so nothing from an earlier Read on
              // this instance carries over into Sender.
              Sender = new global::Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              SenderSequenceId = iprot.ReadI64();
              isset_senderSequenceId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary is built on each read, and a repeated key on the wire keeps
                // the last value rather than throwing.
                Metadata = new Dictionary<string, string>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  string _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadString();
                  Metadata[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
              isset_metadata = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Sent = new global::Dalrovik.Beast.Core.Timestamp();
              Sent.Read(iprot);
              isset_sent = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              Applauded = iprot.ReadBool();
              isset_applauded = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, not rejected, so a payload from a newer sender that
          // adds fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // All six fields are required: a struct that reaches Stop without any one of them is
      // rejected as invalid data, even though the loop accepted every field it saw.
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_senderSequenceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_metadata)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sent)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_applauded)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Every field is written unconditionally, so Type, Sender, Metadata and Sent must be non-null
    /// before calling; a null Metadata or Sender fails partway, with part of the struct already
    /// sent.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FriendEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "type";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Type);
      oprot.WriteFieldEnd();
      field.Name = "sender";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Sender.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "senderSequenceId";
      field.Type = TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SenderSequenceId);
      oprot.WriteFieldEnd();
      field.Name = "metadata";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The count written in the map header must equal the number of pairs that follow, because
        // a reader loops exactly that many times.
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
        foreach (string _iter5 in Metadata.Keys)
        {
          oprot.WriteString(_iter5);
          oprot.WriteString(Metadata[_iter5]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "sent";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      Sent.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "applauded";
      field.Type = TType.Bool;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Applauded);
      oprot.WriteFieldEnd();
      // The Stop marker is what ends the reader's field loop; leaving it out makes the reader
      // consume whatever follows as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as FriendEvent;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Metadata is compared by its contents through TCollections, not by reference, so two
      // separately read events with the same pairs are equal.
      return System.Object.Equals(Type, other.Type)
        && System.Object.Equals(Sender, other.Sender)
        && System.Object.Equals(SenderSequenceId, other.SenderSequenceId)
        && Thrift.Collections.TCollections.Equals(Metadata, other.Metadata)
        && System.Object.Equals(Sent, other.Sent)
        && System.Object.Equals(Applauded, other.Applauded);
    }

    /// <summary>
    /// Each step multiplies by 397 and XORs in the next field, so field order changes the result;
    /// unchecked lets the multiply wrap instead of throwing. Unlike Equals, this throws when Type,
    /// Sender, Metadata or Sent is null.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With the starting value 0, the first step reduces to the hash of Type alone, since 0 *
        // 397 is 0.
        hashcode = (hashcode * 397) ^ Type.GetHashCode();
        hashcode = (hashcode * 397) ^ Sender.GetHashCode();
        hashcode = (hashcode * 397) ^ SenderSequenceId.GetHashCode();
        hashcode = (hashcode * 397) ^ Thrift.Collections.TCollections.GetHashCode(Metadata);
        hashcode = (hashcode * 397) ^ Sent.GetHashCode();
        hashcode = (hashcode * 397) ^ Applauded.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("FriendEvent(");
      __sb.Append(", Type: ");
      __sb.Append(Type);
      __sb.Append(", Sender: ");
      __sb.Append(Sender== null ? "<null>" : Sender.ToString());
      __sb.Append(", SenderSequenceId: ");
      __sb.Append(SenderSequenceId);
      __sb.Append(", Metadata: ");
      __sb.Append(Metadata);
      __sb.Append(", Sent: ");
      __sb.Append(Sent== null ? "<null>" : Sent.ToString());
      __sb.Append(", Applauded: ");
      __sb.Append(Applauded);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
