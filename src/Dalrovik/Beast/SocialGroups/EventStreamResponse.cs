/*
 * Carries a list of Event structs as Thrift field 1. Read rebuilds the list from a protocol stream
 * and hands each element to Event.Read. Write emits the list and calls each element's Write in
 * list order, so element order is kept on both sides. Equals, GetHashCode and ToString look only
 * at Events, so the list is the whole of the value's identity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class EventStreamResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public EventStreamResponse() {
    }

    public EventStreamResponse(System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Event> events) : this() {
      this.Events = events;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Event> Events { get; set; }

    /// <summary>
    /// Reads fields until the Stop marker. Unknown IDs, and a field 1 whose type is not List, are
    /// skipped so the stream stays aligned. Only a correctly typed field 1 sets isset_events.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_events = false;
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
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A fresh list is created each time field 1 arrives, so if the field appears twice
              // the last occurrence wins instead of the two being merged.
              Events = new System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Event>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The element count comes from the list header: a header of 3 means exactly three
              // Event instances are created and read, in stream order.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.SocialGroups.Event _elem2;
                _elem2 = new Dalrovik.Beast.SocialGroups.Event();
                _elem2.Read(iprot);
                Events.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_events = true;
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
      // Field 1 is required, and this check runs only after the struct end is consumed. An empty
      // list still counts as present, but a stream with no usable events field throws
      // INVALID_DATA.
      if (!isset_events)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EventStreamResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null list is left out entirely rather than written as empty. The Stop marker follows
      // either way, which is what ends a reader's field loop.
      if (Events != null) {
        field.Name = "events";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header declares Struct elements and the current Count, which must equal the number
        // of elements the loop below writes.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Events.Count));
        foreach (Dalrovik.Beast.SocialGroups.Event _iter3 in Events)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EventStreamResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two null lists count as equal and one null list as unequal; otherwise the comparison is
      // handed to TCollections.Equals.
      return ((Events == null && other.Events == null) || (Events != null && other.Events != null && Thrift.Collections.TCollections.Equals(Events, other.Events)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Because hash starts at 0 the multiply adds nothing here, so the result is the list's
        // hash, or 0 when Events is null.
        hash = (hash * 397) ^ (Events != null ? Thrift.Collections.TCollections.GetHashCode(Events) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("EventStreamResponse(");
      bool __first = true;
      if (Events != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Events: ");
        __sb.Append(Events);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
