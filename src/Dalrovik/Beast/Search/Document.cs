/*
 * Holds a search document, an id string plus a map from field names to Value structs, and moves it
 * through a Thrift protocol. Read requires both the id and the map. Write omits either one when it
 * is null. Equals, GetHashCode and ToString all work from the same two properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Search
{
  public class Document : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Document() {
    }

    public Document(string id, System.Collections.Generic.Dictionary<string, Dalrovik.Beast.Search.Value> fields) : this() {
      this.Id = id;
      this.Fields = fields;
    }

    public string Id { get; set; }

    public System.Collections.Generic.Dictionary<string, Dalrovik.Beast.Search.Value> Fields { get; set; }

    /// <summary>
    /// Consumes fields until Stop. ID 1 must be a string and ID 2 a map; anything else, including a
    /// right ID with the wrong type, is skipped. A missing id or map throws INVALID_DATA after the
    /// struct end is read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_fields = false;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
              isset_id = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Map) {
              // Each entry is a string key followed by a Value struct read in place. Assigning
              // through the indexer lets a repeated key overwrite the earlier value instead of
              // throwing, so the dictionary can hold fewer entries than the header count.
              Fields = new System.Collections.Generic.Dictionary<string, Dalrovik.Beast.Search.Value>();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                string _key2;
                Dalrovik.Beast.Search.Value _val3;
                _key2 = iprot.ReadString();
                _val3 = new Dalrovik.Beast.Search.Value();
                _val3.Read(iprot);
                Fields[_key2] = _val3;
              }
              iprot.ReadMapEnd();
              isset_fields = true;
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
      if (!isset_id)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_fields)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Both properties are reference types and each is written only when non-null. A Document with
    /// a null Id or Fields produces a struct that Read here refuses.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Document");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Fields != null) {
        field.Name = "fields";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The map header records string keys, struct values and the entry count. Entries follow in
        // the dictionary's enumeration order, each key written just before its value.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.Struct, Fields.Count));
        foreach (string _iter4 in Fields.Keys)
        {
          oprot.WriteString(_iter4);
          Fields[_iter4].Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Ids compare through System.Object.Equals. Maps are equal when both are null or when
    /// TCollections.Equals holds for two non-null maps.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Document;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Id, other.Id)
        && ((Fields == null && other.Fields == null) || (Fields != null && other.Fields != null && Thrift.Collections.TCollections.Equals(Fields, other.Fields)));
    }

    /// <summary>
    /// Null properties contribute 0, so a Document with both Id and Fields null hashes to 0.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Id != null ? Id.GetHashCode() : 0);
        hash = (hash * 397) ^ (Fields != null ? Thrift.Collections.TCollections.GetHashCode(Fields) : 0);
      }
      return hash;
    }

    /// <summary>
    /// Either property may be missing, so __first decides whether a comma precedes Fields. With
    /// both null the result is just Document(). The map is appended through Dictionary's ToString,
    /// which prints the type name rather than the entries.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Document(");
      bool __first = true;
      if (Id != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Fields != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Fields: ");
        __sb.Append(Fields);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
