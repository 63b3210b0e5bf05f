/*
 * Carries a request with an integer Version and a list of AccountRef links, and converts it to and
 * from a Thrift protocol. Read takes field 1 as I32 and field 2 as a list of AccountRef structs
 * and skips anything else. After the struct ends it throws INVALID_DATA unless both fields
 * arrived. Write sends Version always and Links only when non-null, then the stop marker. Equality
 * and hashing cover both properties.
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
  public class GetLastModifiedForLinksRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetLastModifiedForLinksRequest() {
    }

    /// <summary>
    /// Sets both fields Read requires. Passing a null links means field 2 is not written.
    /// </summary>
    public GetLastModifiedForLinksRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef> links) : this() {
      this.Version = version;
      this.Links = links;
    }

    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef> Links { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_links = false;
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
          // Version counts as present only when field 1 comes as I32. A different wire type is
          // skipped.
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Each AccountRef reads itself from the stream in order. A count of zero gives an
              // empty list, which still counts as present.
              Links = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRef _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.AccountRef();
                _elem2.Read(iprot);
                Links.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_links = true;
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
      // These checks run after ReadStructEnd, so the struct is fully consumed before either check
      // can throw.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_links)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLastModifiedForLinksRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // A null Links leaves out field 2, which Read on the receiving side requires.
      if (Links != null) {
        field.Name = "links";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Links.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRef _iter3 in Links)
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
      var other = that as GetLastModifiedForLinksRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Links match when both are null, or when both hold equal contents according to
      // TCollections.Equals. An empty list never matches null.
      return System.Object.Equals(Version, other.Version)
        && ((Links == null && other.Links == null) || (Links != null && other.Links != null && Thrift.Collections.TCollections.Equals(Links, other.Links)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With Version 5 and Links null, the first step gives 0 * 397 ^ 5 = 5, then 5 * 397 ^ 0 =
        // 1,985.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Links != null ? Thrift.Collections.TCollections.GetHashCode(Links) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetLastModifiedForLinksRequest(");
      bool __first = true;
      // Version opens the text with no comma and clears __first, so Links, when present, follows
      // after a comma.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Links != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Links: ");
        __sb.Append(Links);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
