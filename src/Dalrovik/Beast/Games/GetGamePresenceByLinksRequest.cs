/*
 * Carries a request to look up game presence for a list of AccountRef links, together with a
 * request version and an optional IncludeCachedState flag. Read decodes Thrift fields by ID: 1 is
 * the version, 2 is the links and 3 is the flag. After the struct ends, Read throws if the version
 * or the links never arrived with the expected type. Write always emits the version and emits the
 * other two only when they are not null. Links must therefore be set for Write's output to pass
 * this class's own Read.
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
  public class GetGamePresenceByLinksRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGamePresenceByLinksRequest() {
    }

    /// <summary>
    /// Sets the two values that Read requires. IncludeCachedState stays null and is not written
    /// unless it is set later.
    /// </summary>
    public GetGamePresenceByLinksRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef> links) : this() {
      this.Version = version;
      this.Links = links;
    }

    /// <summary>
    /// Not nullable, so it is written even when left at 0 and cannot signal absence.
    /// </summary>
    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef> Links { get; set; }

    /// <summary>
    /// Null means the field is not sent at all. False and null differ both in Equals and in what
    /// Write emits.
    /// </summary>
    public bool? IncludeCachedState { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags record which required fields were seen. They are checked only after
      // ReadStructEnd, so the whole struct is consumed before any error.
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
          case 1:
            // A version sent with another wire type is skipped, so it counts as missing and leads
            // to the exception below.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Each occurrence of field 2 replaces the list, so only the last one survives. An
              // empty list still sets isset_links.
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
          case 3:
            if (field.Type == Thrift.Protocol.TType.Bool) {
              IncludeCachedState = iprot.ReadBool();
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
      // A missing required field throws TProtocolException with INVALID_DATA. Properties already
      // read remain set on this object.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_links)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGamePresenceByLinksRequest");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused, with its name, type and ID overwritten before each
      // WriteFieldBegin. Read matches on the ID, not the name.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (Links != null) {
        field.Name = "links";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The list header declares struct elements and Links.Count, and then each AccountRef
        // writes itself in list order.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Links.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRef _iter3 in Links)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (IncludeCachedState != null) {
        field.Name = "includeCachedState";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // This line is reached only when a value is present, so .Value does not throw.
        oprot.WriteBool(IncludeCachedState.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetGamePresenceByLinksRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Version is boxed for Object.Equals. Links are compared by contents through TCollections,
      // with both-null counting as equal. A null flag does not equal false.
      return System.Object.Equals(Version, other.Version)
        && ((Links == null && other.Links == null) || (Links != null && other.Links != null && Thrift.Collections.TCollections.Equals(Links, other.Links)))
        && System.Object.Equals(IncludeCachedState, other.IncludeCachedState);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Int32.GetHashCode returns the value itself. For Version 3 with Links and the flag both
        // null, the hash goes 3, then 3*397 = 1191, then 1191*397 = 472827.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Links != null ? Thrift.Collections.TCollections.GetHashCode(Links) : 0);
        hash = (hash * 397) ^ (IncludeCachedState != null ? IncludeCachedState.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGamePresenceByLinksRequest(");
      bool __first = true;
      // __first is still true here, so no separator is added. Version is always printed, so every
      // later field starts with ", ".
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Links != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Links: ");
        // Appending the list uses List's own ToString, which gives the type name, not the
        // AccountRef entries.
        __sb.Append(Links);
      }
      if (IncludeCachedState != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludeCachedState: ");
        __sb.Append(IncludeCachedState);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
