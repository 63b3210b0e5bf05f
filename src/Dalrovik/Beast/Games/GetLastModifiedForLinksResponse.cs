/*
 * Holds a reply listing LinkLastModified entries and converts it to and from a Thrift protocol.
 * Read fills LinksLastModified from field 1 and throws INVALID_DATA after the struct ends if that
 * list never arrived. Write emits the list only when it is non-null. Equals, GetHashCode and
 * ToString all depend on that one list.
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
  public class GetLastModifiedForLinksResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetLastModifiedForLinksResponse() {
    }

    public GetLastModifiedForLinksResponse(System.Collections.Generic.List<Dalrovik.Beast.Games.LinkLastModified> linksLastModified) : this() {
      this.LinksLastModified = linksLastModified;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.LinkLastModified> LinksLastModified { get; set; }

    /// <summary>
    /// Reads fields until the stop marker. A field 1 of a type other than list, and any other ID,
    /// is skipped, so unknown fields from a sender are passed over.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_linksLastModified = false;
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
              // A fresh list replaces any earlier value, then exactly the declared count of
              // LinkLastModified structs is read into it. A repeated field 1 therefore keeps only
              // the last list.
              LinksLastModified = new System.Collections.Generic.List<Dalrovik.Beast.Games.LinkLastModified>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.LinkLastModified _elem2;
                _elem2 = new Dalrovik.Beast.Games.LinkLastModified();
                _elem2.Read(iprot);
                LinksLastModified.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_linksLastModified = true;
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
      // An empty struct holding only the stop marker reaches this point with the flag false and is
      // rejected.
      if (!isset_linksLastModified)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLastModifiedForLinksResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null list drops field 1 entirely, leaving a struct that Read rejects. An empty list is
      // written with a count of zero and is accepted.
      if (LinksLastModified != null) {
        field.Name = "linksLastModified";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, LinksLastModified.Count));
        foreach (Dalrovik.Beast.Games.LinkLastModified _iter3 in LinksLastModified)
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
      var other = that as GetLastModifiedForLinksResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((LinksLastModified == null && other.LinksLastModified == null) || (LinksLastModified != null && other.LinksLastModified != null && Thrift.Collections.TCollections.Equals(LinksLastModified, other.LinksLastModified)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With one field, the hash is just the list's TCollections hash, or 0 when the list is
        // null.
        hash = (hash * 397) ^ (LinksLastModified != null ? Thrift.Collections.TCollections.GetHashCode(LinksLastModified) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetLastModifiedForLinksResponse(");
      bool __first = true;
      // __first starts true, so the lone field is printed without a leading comma.
      if (LinksLastModified != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LinksLastModified: ");
        __sb.Append(LinksLastModified);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
