/*
 * Describes one named action on a named object, with an optional list of state changes and an
 * optional Future, as a Thrift struct. Read parses fields by ID, skips unknown or mistyped ones,
 * and throws only when Name or ObjectName is missing. Write emits only non-null properties.
 * Equals, GetHashCode and ToString compare, hash and print the same four properties.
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
  /// <summary>
  /// Thrift struct with two required strings (Name, ObjectName) and two optional parts (Changes,
  /// Future).
  /// </summary>
  public class Action : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Action() {
    }

    /// <summary>
    /// Sets only the two required strings; Changes and Future stay null until they are set or read.
    /// </summary>
    public Action(string name, string objectName) : this() {
      this.Name = name;
      this.ObjectName = objectName;
    }

    public string Name { get; set; }

    public string ObjectName { get; set; }

    /// <summary>
    /// Wire field ID 3. It is optional: no required check covers it, so a message without it leaves
    /// the property at whatever value it had before Read.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.Games.StateChange> Changes { get; set; }

    public Dalrovik.Beast.Future.Future Future { get; set; }

    /// <summary>
    /// Parses fields until Stop. Only Name and ObjectName are tracked, so Changes and Future may be
    /// absent without error.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Only the required fields get flags; optional fields need no tracking because their absence
      // is allowed.
      bool isset_name = false;
      bool isset_objectName = false;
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
              Name = iprot.ReadString();
              isset_name = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ObjectName = iprot.ReadString();
              isset_objectName = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list replaces any earlier one, so a repeated field 3 keeps only the last
              // list read.
              Changes = new System.Collections.Generic.List<Dalrovik.Beast.Games.StateChange>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.StateChange _elem2;
                _elem2 = new Dalrovik.Beast.Games.StateChange();
                _elem2.Read(iprot);
                Changes.Add(_elem2);
              }
              iprot.ReadListEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Future's own Read consumes the nested struct through its Stop marker before this
              // loop continues.
              Future = new Dalrovik.Beast.Future.Future();
              Future.Read(iprot);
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
      // Runs after ReadStructEnd. A missing or mistyped Name or ObjectName throws INVALID_DATA.
      if (!isset_name)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_objectName)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes each non-null property in field ID order, then Stop. A null Name or ObjectName is
    /// omitted, which Read on the other side rejects.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Action");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Name != null) {
        field.Name = "name";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (ObjectName != null) {
        field.Name = "objectName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ObjectName);
        oprot.WriteFieldEnd();
      }
      if (Changes != null) {
        field.Name = "changes";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The count is taken from Changes before the loop, so the list must not change while it is
        // being written.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Changes.Count));
        foreach (Dalrovik.Beast.Games.StateChange _iter3 in Changes)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Future != null) {
        field.Name = "future";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Future.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when both strings match, both Futures are equal by Object.Equals, and the Changes
    /// lists are both null or both non-null and equal by TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Action;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Name, other.Name)
        && System.Object.Equals(ObjectName, other.ObjectName)
        && ((Changes == null && other.Changes == null) || (Changes != null && other.Changes != null && Thrift.Collections.TCollections.Equals(Changes, other.Changes)))
        && System.Object.Equals(Future, other.Future);
    }

    /// <summary>
    /// Same 397-multiply-and-xor scheme over the four properties, with 0 for a null one. Example:
    /// Name null and ObjectName null give 0, then 0.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Name != null ? Name.GetHashCode() : 0);
        hash = (hash * 397) ^ (ObjectName != null ? ObjectName.GetHashCode() : 0);
        hash = (hash * 397) ^ (Changes != null ? Thrift.Collections.TCollections.GetHashCode(Changes) : 0);
        hash = (hash * 397) ^ (Future != null ? Future.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// Lists only the non-null properties, so an Action with everything null prints "Action()".
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Action(");
      bool __first = true;
      if (Name != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (ObjectName != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ObjectName: ");
        __sb.Append(ObjectName);
      }
      if (Changes != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Changes: ");
        __sb.Append(Changes);
      }
      if (Future != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Future: ");
        __sb.Append(Future);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
