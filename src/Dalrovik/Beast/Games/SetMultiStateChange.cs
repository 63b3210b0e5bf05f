/*
 * Pairs a base key path with a list of SetMultiArg structs and moves both to and from the Thrift
 * wire format. Read takes field 1 as a string and field 2 as a list of structs, reading each
 * element through SetMultiArg.Read in turn. After the stop marker it throws unless both fields
 * arrived with the right type. Write emits each field only when it is non-null and delegates every
 * list element to SetMultiArg.Write in list order. Equals, GetHashCode and ToString cover both
 * fields.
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
  public class SetMultiStateChange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public SetMultiStateChange() {
    }

    /// <summary>
    /// Both values are stored by reference; the list is not copied.
    /// </summary>
    public SetMultiStateChange(string baseKeyPath, System.Collections.Generic.List<Dalrovik.Beast.Games.SetMultiArg> changes) : this() {
      this.BaseKeyPath = baseKeyPath;
      this.Changes = changes;
    }

    public string BaseKeyPath { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.SetMultiArg> Changes { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // There is one flag per required field, and either one left false after the loop makes Read
      // throw.
      bool isset_baseKeyPath = false;
      bool isset_changes = false;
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
              BaseKeyPath = iprot.ReadString();
              isset_baseKeyPath = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A repeated field 2 starts a fresh list and drops the elements read earlier.
              Changes = new System.Collections.Generic.List<Dalrovik.Beast.Games.SetMultiArg>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The loop bound comes from the list header. Each SetMultiArg.Read must consume
              // exactly one element so the next iteration starts at the right place.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.SetMultiArg _elem2;
                _elem2 = new Dalrovik.Beast.Games.SetMultiArg();
                _elem2.Read(iprot);
                Changes.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_changes = true;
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
      // The fields are checked in declaration order, so when both are missing the exception is
      // raised for BaseKeyPath. Both throws use the same INVALID_DATA type, so the exception type
      // does not tell which field was absent.
      if (!isset_baseKeyPath)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_changes)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetMultiStateChange");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null BaseKeyPath writes nothing for field 1, and reading that output back throws.
      if (BaseKeyPath != null) {
        field.Name = "baseKeyPath";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BaseKeyPath);
        oprot.WriteFieldEnd();
      }
      if (Changes != null) {
        field.Name = "changes";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header declares Struct elements and Changes.Count, and Read uses that count as its
        // loop bound.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Changes.Count));
        foreach (Dalrovik.Beast.Games.SetMultiArg _iter3 in Changes)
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
      var other = that as SetMultiStateChange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Strings compare by value through Object.Equals. Null lists match only each other, and
      // non-null lists go through TCollections.Equals.
      return System.Object.Equals(BaseKeyPath, other.BaseKeyPath)
        && ((Changes == null && other.Changes == null) || (Changes != null && other.Changes != null && Thrift.Collections.TCollections.Equals(Changes, other.Changes)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Worked example: with base hash b and list hash c, the first step gives b (0 * 397 ^ b)
        // and the second gives (b * 397) ^ c, wrapping on overflow inside unchecked.
        hash = (hash * 397) ^ (BaseKeyPath != null ? BaseKeyPath.GetHashCode() : 0);
        hash = (hash * 397) ^ (Changes != null ? Thrift.Collections.TCollections.GetHashCode(Changes) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SetMultiStateChange(");
      bool __first = true;
      if (BaseKeyPath != null) {
        // __first is still true here, so no separator precedes the first field. The check on the
        // next field then adds ", ".
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BaseKeyPath: ");
        __sb.Append(BaseKeyPath);
      }
      if (Changes != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Changes: ");
        // This appends the list's own ToString, which gives the type name rather than the
        // elements.
        __sb.Append(Changes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
