/*
 * Carries a required list of key-path strings over a Thrift protocol. Read rebuilds the list from
 * field 1 when it arrives as a list, reading as many strings as the header declares, and throws
 * INVALID_DATA if the field never came. Write sends the list header with the element count,
 * followed by each string. Equals compares the lists by contents, and GetHashCode is built from
 * the same contents, so equal instances hash alike.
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
  public class RemoveSafeStateChange : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public RemoveSafeStateChange() {
    }

    /// <summary>
    /// Stores the caller's list reference, so later changes the caller makes to that list show up
    /// here.
    /// </summary>
    public RemoveSafeStateChange(System.Collections.Generic.List<string> keyPaths) : this() {
      this.KeyPaths = keyPaths;
    }

    public System.Collections.Generic.List<string> KeyPaths { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_keyPaths = false;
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
              // A new list per field 1 means a duplicate field replaces the earlier paths rather
              // than appending; an empty list (count 0) still marks the field present.
              KeyPaths = new System.Collections.Generic.List<string>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The loop runs exactly the count from the header, and each pass consumes one
              // string, so the stream ends at the list end marker.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                string _elem2;
                _elem2 = iprot.ReadString();
                KeyPaths.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_keyPaths = true;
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
      if (!isset_keyPaths)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveSafeStateChange");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null list writes no field 1 at all, which Read then rejects; an empty list writes a
      // header with count 0.
      if (KeyPaths != null) {
        field.Name = "keyPaths";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The count goes out before the strings, so KeyPaths must not change during the loop;
        // foreach would throw if it did.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, KeyPaths.Count));
        foreach (string _iter3 in KeyPaths)
        {
          oprot.WriteString(_iter3);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RemoveSafeStateChange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Null equals only null; two non-null lists are equal when TCollections.Equals finds
      // matching strings element by element.
      return ((KeyPaths == null && other.KeyPaths == null) || (KeyPaths != null && other.KeyPaths != null && Thrift.Collections.TCollections.Equals(KeyPaths, other.KeyPaths)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: a null list hashes to 0; otherwise the result is the contents hash from
        // TCollections, since 0*397 is 0.
        hash = (hash * 397) ^ (KeyPaths != null ? Thrift.Collections.TCollections.GetHashCode(KeyPaths) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("RemoveSafeStateChange(");
      bool __first = true;
      if (KeyPaths != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("KeyPaths: ");
        __sb.Append(KeyPaths);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
