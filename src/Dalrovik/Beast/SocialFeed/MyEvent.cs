/*
 * Holds an event record made of a type string, a Timestamp, a string-to-string metadata map and a
 * list of GameRef applauders, and moves it to and from a Thrift protocol as a struct whose fields
 * carry IDs 1 to 4. Read consumes fields until the Stop marker and skips unknown IDs and fields
 * with an unexpected wire type. After the struct ends, Read throws TProtocolException with
 * INVALID_DATA if any of the four fields was not read. Write emits only non-null properties, so
 * all four must be set for Read to accept the output. Equals and GetHashCode compare by value, and
 * the collections are compared by content through TCollections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  public class MyEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public MyEvent() {
    }

    /// <summary>
    /// Stores the given references as they are, so later changes made through the caller's
    /// dictionary or list show up in this event.
    /// </summary>
    public MyEvent(string type, Dalrovik.Beast.Core.Timestamp sent, System.Collections.Generic.Dictionary<string, string> metadata, System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> applauders) : this() {
      this.Type = type;
      this.Sent = sent;
      this.Metadata = metadata;
      this.Applauders = applauders;
    }

    public string Type { get; set; }

    public Dalrovik.Beast.Core.Timestamp Sent { get; set; }

    public System.Collections.Generic.Dictionary<string, string> Metadata { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> Applauders { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Each flag turns true only when its field arrives with the expected wire type, and the four
      // checks after ReadStructEnd use them to reject incomplete input.
      bool isset_type = false;
      bool isset_sent = false;
      bool isset_metadata = false;
      bool isset_applauders = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop field ends the struct, and nothing after it belongs to this event.
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else {
              // A field 1 with a non-string wire type is skipped and leaves isset_type false, so
              // the read still fails at the end.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new Timestamp is built on every read and replaces any Sent object set before
              // Read was called.
              Sent = new Dalrovik.Beast.Core.Timestamp();
              Sent.Read(iprot);
              isset_sent = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Map) {
              // The new map replaces any earlier Metadata. Entries go through the indexer, not
              // Add, so a repeated key keeps its last value: the pairs (a,1) then (a,2) leave a
              // mapped to 2.
              Metadata = new System.Collections.Generic.Dictionary<string, string>();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                string _key2;
                string _val3;
                _key2 = iprot.ReadString();
                _val3 = iprot.ReadString();
                Metadata[_key2] = _val3;
              }
              iprot.ReadMapEnd();
              // A map with zero entries still counts as read and leaves an empty dictionary.
              isset_metadata = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Elements keep their wire order and duplicates are kept, and a zero-count list
              // still marks the field as read.
              Applauders = new System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef>();
              Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
              for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
              {
                Dalrovik.Beast.Games.GameRef _elem6;
                _elem6 = new Dalrovik.Beast.Games.GameRef();
                _elem6.Read(iprot);
                Applauders.Add(_elem6);
              }
              iprot.ReadListEnd();
              isset_applauders = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so a struct that carries extra fields still
          // decodes.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so the whole struct has been consumed even when
      // the read fails, and properties read before the throw stay set on this instance.
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sent)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_metadata)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_applauders)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MyEvent");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and each block sets Name, Type and ID before WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Type != null) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (Sent != null) {
        field.Name = "sent";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Sent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The header states the entry count up front, and the loop below must write exactly that
        // many key/value pairs.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, Metadata.Count));
        foreach (string _iter7 in Metadata.Keys)
        {
          oprot.WriteString(_iter7);
          oprot.WriteString(Metadata[_iter7]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (Applauders != null) {
        field.Name = "applauders";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Applauders.Count));
        foreach (Dalrovik.Beast.Games.GameRef _iter8 in Applauders)
        {
          _iter8.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reader's field loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MyEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Type and Sent use Object.Equals, which treats two nulls as equal. Each collection matches
      // only when both sides are null, or both are non-null with equal contents, so an empty
      // Metadata never equals a null one.
      return System.Object.Equals(Type, other.Type)
        && System.Object.Equals(Sent, other.Sent)
        && ((Metadata == null && other.Metadata == null) || (Metadata != null && other.Metadata != null && Thrift.Collections.TCollections.Equals(Metadata, other.Metadata)))
        && ((Applauders == null && other.Applauders == null) || (Applauders != null && other.Applauders != null && Thrift.Collections.TCollections.Equals(Applauders, other.Applauders)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next property's hash, with null giving 0,
        // and unchecked lets the product wrap. With only Type set and its hash h, the result is
        // h*397*397*397 with wraparound.
        hash = (hash * 397) ^ (Type != null ? Type.GetHashCode() : 0);
        hash = (hash * 397) ^ (Sent != null ? Sent.GetHashCode() : 0);
        hash = (hash * 397) ^ (Metadata != null ? Thrift.Collections.TCollections.GetHashCode(Metadata) : 0);
        hash = (hash * 397) ^ (Applauders != null ? Thrift.Collections.TCollections.GetHashCode(Applauders) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MyEvent(");
      bool __first = true;
      // Only non-null properties are printed, separated by commas; with Type "x" and the rest null
      // the text is MyEvent(Type: x).
      if (Type != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Sent != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sent: ");
        __sb.Append(Sent);
      }
      if (Metadata != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Metadata: ");
        __sb.Append(Metadata);
      }
      if (Applauders != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Applauders: ");
        __sb.Append(Applauders);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
