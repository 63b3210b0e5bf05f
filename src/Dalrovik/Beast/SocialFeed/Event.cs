/*
 * Represents one feed entry: a required 64-bit sequence id plus six optional nested structs for
 * different event kinds, serialized through a Thrift protocol. Read requires only field 1 and
 * fills any of fields 2 to 7 that arrive as structs. Write emits field 1 always and each nested
 * struct only when it is non-null. Nothing in Read or Write limits how many of the six are set, so
 * any combination, including none, round-trips. Equals, GetHashCode and ToString all handle null
 * nested members.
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
  public class Event : TAbstractBase, TBase
  {
    public long SequenceId { get; set; }

    public MyEvent MyEvent { get; set; }

    public FriendEvent FriendEvent { get; set; }

    public Applause Applause { get; set; }

    public Claim Claim { get; set; }

    public SilentEvent SilentEvent { get; set; }

    public ReadEvent ReadEvent { get; set; }
    public Event()
    {
    }

    /// <summary>
    /// Only SequenceId is set; all six nested members start null, and Write omits them until they
    /// are assigned.
    /// </summary>
    public Event(long sequenceId) : this()
    {
      this.SequenceId = sequenceId;
    }

    public void Read (TProtocol iprot)
    {
      // Only SequenceId has a flag, so a message carrying just field 1 is valid.
      bool isset_sequenceId = false;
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
            if (field.Type == TType.I64) {
              SequenceId = iprot.ReadI64();
              isset_sequenceId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Each nested struct is built fresh and reads itself; if a field id repeats, the
              // later instance replaces the earlier one.
              MyEvent = new MyEvent();
              MyEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              FriendEvent = new FriendEvent();
              FriendEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Applause = new Applause();
              Applause.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Claim = new Claim();
              Claim.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              SilentEvent = new SilentEvent();
              SilentEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ReadEvent = new ReadEvent();
              ReadEvent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids, such as a field 8, are skipped, and the rest of the message is still
          // read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // A message without field 1, or with field 1 sent as a type other than I64, fails here after
      // the whole struct has been consumed.
      if (!isset_sequenceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Event");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "sequenceId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SequenceId);
      oprot.WriteFieldEnd();
      // Each optional member is written only when non-null, so after a round trip a null property
      // and a missing field are the same thing.
      if (MyEvent != null)
      {
        field.Name = "myEvent";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        MyEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FriendEvent != null)
      {
        field.Name = "friendEvent";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        FriendEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Applause != null)
      {
        field.Name = "applause";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Applause.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Claim != null)
      {
        field.Name = "claim";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Claim.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SilentEvent != null)
      {
        field.Name = "silentEvent";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        SilentEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ReadEvent != null)
      {
        field.Name = "readEvent";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ReadEvent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Object.Equals handles null on either side, so two events that both lack, say, a Claim still
    /// compare equal when their other members match; non-null nested members are compared with
    /// their own Equals.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as Event;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(SequenceId, other.SequenceId)
        && System.Object.Equals(MyEvent, other.MyEvent)
        && System.Object.Equals(FriendEvent, other.FriendEvent)
        && System.Object.Equals(Applause, other.Applause)
        && System.Object.Equals(Claim, other.Claim)
        && System.Object.Equals(SilentEvent, other.SilentEvent)
        && System.Object.Equals(ReadEvent, other.ReadEvent);
    }

    /// <summary>
    /// Null nested members contribute 0, so hashing never dereferences them; with SequenceId 5 and
    /// nothing else set, the result is 5 multiplied by 397 six times, with wraparound.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;

      unchecked {
        hashcode = (hashcode * 397) ^ (SequenceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (MyEvent != null ? MyEvent.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (FriendEvent != null ? FriendEvent.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (Applause != null ? Applause.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (Claim != null ? Claim.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (SilentEvent != null ? SilentEvent.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (ReadEvent != null ? ReadEvent.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Only non-null nested members are listed, matching what Write would put on the wire.
    /// </summary>
    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("Event(");
      __sb.Append(", SequenceId: ");
      __sb.Append(SequenceId);
      if (MyEvent != null)
      {
        __sb.Append(", MyEvent: ");
        __sb.Append(MyEvent== null ? "<null>" : MyEvent.ToString());
      }
      if (FriendEvent != null)
      {
        __sb.Append(", FriendEvent: ");
        __sb.Append(FriendEvent== null ? "<null>" : FriendEvent.ToString());
      }
      if (Applause != null)
      {
        __sb.Append(", Applause: ");
        __sb.Append(Applause== null ? "<null>" : Applause.ToString());
      }
      if (Claim != null)
      {
        __sb.Append(", Claim: ");
        __sb.Append(Claim== null ? "<null>" : Claim.ToString());
      }
      if (SilentEvent != null)
      {
        __sb.Append(", SilentEvent: ");
        __sb.Append(SilentEvent== null ? "<null>" : SilentEvent.ToString());
      }
      if (ReadEvent != null)
      {
        __sb.Append(", ReadEvent: ");
        __sb.Append(ReadEvent== null ? "<null>" : ReadEvent.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
