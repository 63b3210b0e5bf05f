/*
 * Identifies an item by two strings, Id and Type, plus an optional Timestamp, carried over a
 * Thrift protocol as fields 1, 2 and 3. Read insists on both strings and treats the timestamp as
 * optional. Write omits whichever properties are null. RuleLayer holds one of these as its field
 * 1, and SubscribeToRuleLayersRequest sends a list of them, so changing the field IDs or types
 * here affects both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.GameRules
{
  public class RuleLayerRef : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public RuleLayerRef() {
    }

    /// <summary>
    /// Timestamp is not a constructor argument and stays null until it is set.
    /// </summary>
    public RuleLayerRef(string id, string type) : this() {
      this.Id = id;
      this.Type = type;
    }

    public string Id { get; set; }

    public string Type { get; set; }

    public Dalrovik.Beast.Core.Timestamp Timestamp { get; set; }

    /// <summary>
    /// The strings are checked only for presence, not content; whatever ReadString returns is
    /// stored as is.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_id = false;
      bool isset_type = false;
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
            // A string field sent with another wire type is skipped, so Id stays unset and Read
            // throws at the end even though the field ID appeared.
            if (field.Type == Thrift.Protocol.TType.String) {
              Id = iprot.ReadString();
              isset_id = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Timestamp has no isset flag. If field 3 is absent or wrongly typed, the property
            // keeps whatever value it held before Read, which is null on a fresh instance.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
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
      if (!isset_type)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RuleLayerRef");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Id or Type is left out silently; Write does not enforce what Read requires.
      if (Id != null) {
        field.Name = "id";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Type != null) {
        field.Name = "type";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Type);
        oprot.WriteFieldEnd();
      }
      if (Timestamp != null) {
        field.Name = "timestamp";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Timestamp.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RuleLayerRef;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Strings compare by value through string.Equals, which is ordinal and case-sensitive, so
      // refs that differ only in letter case are unequal.
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(Type, other.Type)
        && System.Object.Equals(Timestamp, other.Timestamp);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // String hash codes in .NET can differ between processes, so this hash is only meaningful
        // within one run.
        hash = (hash * 397) ^ (Id != null ? Id.GetHashCode() : 0);
        hash = (hash * 397) ^ (Type != null ? Type.GetHashCode() : 0);
        hash = (hash * 397) ^ (Timestamp != null ? Timestamp.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("RuleLayerRef(");
      bool __first = true;
      // Id and Type are appended as raw text without quoting, so a Type that contains ", " makes
      // the output ambiguous to read back.
      if (Id != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Type != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Timestamp != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
