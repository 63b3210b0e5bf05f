/*
 * Holds the reply to an action history request: a list of ActionHistoryEntry items under field ID
 * 1 and a string under field ID 2, both optional. Read fills the properties from a Thrift protocol
 * by matching field IDs. Write emits only the properties that are not null, so the two methods
 * mirror each other. Equals, GetHashCode and ToString also treat a null property as absent, which
 * matches what Write leaves out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GetActionHistoryResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetActionHistoryResponse() {
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.ActionHistoryEntry> Actions { get; set; }

    public string Json { get; set; }

    /// <summary>
    /// Neither field is required, so a struct holding only the Stop marker leaves both properties
    /// null and raises no error.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
            // A field whose ID matches but whose wire type differs is skipped, which leaves the
            // property untouched instead of failing.
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list is built each time field 1 appears, so if the field repeats, only the
              // last occurrence's entries are kept. An empty list on the wire gives an empty list,
              // not null.
              Actions = new System.Collections.Generic.List<Dalrovik.Beast.Games.ActionHistoryEntry>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.ActionHistoryEntry _elem2;
                _elem2 = new Dalrovik.Beast.Games.ActionHistoryEntry();
                _elem2.Read(iprot);
                Actions.Add(_elem2);
              }
              iprot.ReadListEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Json = iprot.ReadString();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so data carrying extra fields still reads.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetActionHistoryResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Actions leaves field 1 out entirely, while an empty list is written with count 0,
      // so the two cases stay distinct after a round trip.
      if (Actions != null) {
        field.Name = "actions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Actions.Count));
        foreach (Dalrovik.Beast.Games.ActionHistoryEntry _iter3 in Actions)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Json != null) {
        field.Name = "json";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Json);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetActionHistoryResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The lists are compared by contents through TCollections rather than by reference, and two
      // null lists count as equal.
      return ((Actions == null && other.Actions == null) || (Actions != null && other.Actions != null && Thrift.Collections.TCollections.Equals(Actions, other.Actions)))
        && System.Object.Equals(Json, other.Json);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // unchecked lets the multiply wrap on overflow instead of throwing.
        hash = (hash * 397) ^ (Actions != null ? Thrift.Collections.TCollections.GetHashCode(Actions) : 0);
        hash = (hash * 397) ^ (Json != null ? Json.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetActionHistoryResponse(");
      bool __first = true;
      if (Actions != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Actions: ");
        // Appending the list uses List's own ToString, so the text shows the list type rather than
        // the entries.
        __sb.Append(Actions);
      }
      if (Json != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Json: ");
        __sb.Append(Json);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
