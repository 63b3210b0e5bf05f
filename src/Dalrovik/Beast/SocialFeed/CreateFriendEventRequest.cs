/*
 * Holds the two required parts of a friend-event request, a recipient game reference and an Event,
 * and moves them through a Thrift protocol. Read accepts fields 1 and 2 in any order, skips
 * anything else and throws INVALID_DATA unless both arrived as structs. Write always emits both,
 * so both properties must be non-null before writing or hashing.
 */
using System;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  public class CreateFriendEventRequest : TAbstractBase, TBase
  {
    public Dalrovik.Beast.Games.GameRef Recipient { get; set; }

    public Event Event { get; set; }
    public CreateFriendEventRequest()
    {
    }

    public CreateFriendEventRequest(Dalrovik.Beast.Games.GameRef recipient, Event Event) : this()
    {
      this.Recipient = recipient;
      this.Event = Event;
    }

    public void Read (TProtocol iprot)
    {
      // A field with id 1 or 2 but a type other than Struct is skipped and leaves its flag false,
      // so the message is then rejected.
      bool isset_recipient = false;
      bool isset_Event = false;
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
              Recipient = new Dalrovik.Beast.Games.GameRef();
              Recipient.Read(iprot);
              isset_recipient = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Event reads its own nested fields and checks its own SequenceId requirement, so a
              // failure inside it throws before the checks below run.
              Event = new Event();
              Event.Read(iprot);
              isset_Event = true;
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
      if (!isset_recipient)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_Event)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Recipient goes out as field 1 and Event as field 2; Read matches on these ids, not on the
    /// field names.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CreateFriendEventRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "recipient";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Recipient.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "Event";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Event.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as CreateFriendEventRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Recipient, other.Recipient)
        && System.Object.Equals(Event, other.Event);
    }

    /// <summary>
    /// Both members are dereferenced without a null check, so this throws when either is null,
    /// whereas Equals uses Object.Equals and treats two nulls as equal.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;

      unchecked {
        hashcode = (hashcode * 397) ^ (Recipient.GetHashCode());
        hashcode = (hashcode * 397) ^ (Event.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("CreateFriendEventRequest(");
      __sb.Append(", Recipient: ");
      __sb.Append(Recipient== null ? "<null>" : Recipient.ToString());
      __sb.Append(", Event: ");
      __sb.Append(Event== null ? "<null>" : Event.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
