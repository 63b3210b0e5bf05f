/*
 * Holds a game's feed as a list of Event structs and a flag saying whether the feed was reset, and
 * converts both to and from the Thrift wire format. Read fills them by field ID and fails with
 * INVALID_DATA unless both arrived with the expected wire types. Write always emits both fields,
 * so Events must be non-null first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  /// <param name="events"> Events that represent the game's feed. </param>
  /// <param name="reset"> Whether or not the feed was reset to server defaults. </param>
  public class SocialFeedResponse : TAbstractBase, TBase
  {
    public SocialFeedResponse() {
    }

    /// <summary>
    /// Stores the arguments as given; a null events list is accepted here but makes Write throw.
    /// </summary>
    public SocialFeedResponse(
      List<Event> events,
      bool reset) : this() {
      this.Events = events;
      this.Reset = reset;
    }

    public List<Event> Events { get; set; }

    public bool Reset { get; set; }

    public void Read (TProtocol iprot)
    {
      // The flags are set only when a field arrives with the expected wire type, and they are
      // checked after the stop marker.
      bool isset_events = false;
      bool isset_reset = false;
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
            if (field.Type == TType.List) {
              {
                // A new list is built on each occurrence of field 1, so a repeated field replaces
                // the earlier events.
                Events = new List<Event>();
                TList _list134 = iprot.ReadListBegin();
                for( int _i135 = 0; _i135 < _list134.Count; ++_i135)
                {
                  Event _elem136 = new Event();
                  _elem136.Read(iprot);
                  Events.Add(_elem136);
                }
                iprot.ReadListEnd();
              }
              isset_events = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Reset is required too, so a message that omits it fails even though false would be its
          // default.
          case 2:
            if (field.Type == TType.Bool) {
              Reset = iprot.ReadBool();
              isset_reset = true;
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
      // For example, a message containing only field 1 leaves Events filled but throws
      // INVALID_DATA at this check for field 2.
      if (!isset_events)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_reset)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Events is read without a null check, so Write throws a NullReferenceException when it is
    /// unset.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SocialFeedResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "events";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The count is written before the elements, so it must equal the number of Event structs
        // written in the loop.
        oprot.WriteListBegin(new TList(TType.Struct, Events.Count));
        foreach (Event _iter148 in Events)
        {
          _iter148.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "reset";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(Reset);
      oprot.WriteFieldEnd();
      // The stop marker ends the reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      SocialFeedResponse other = that as SocialFeedResponse;
      if (other == null) 
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Events is compared element by element, so two responses holding separately read lists
      // with the same events are equal.
      return (TCollections.Equals(Events, other.Events)) && ((Reset == other.Reset));
    }

    /// <summary>
    /// Events is hashed by its contents, in line with the element comparison in Equals; a null
    /// Events contributes 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Events));
        hashcode = (hashcode * 397) ^ (Reset.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Events goes through StringBuilder.Append, so it prints the list's type rather than each
    /// event.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SocialFeedResponse(");
      __sb.Append(", Events: ");
      __sb.Append(Events);
      __sb.Append(", Reset: ");
      __sb.Append(Reset);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
