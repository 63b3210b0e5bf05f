/*
 * Carries a request with an integer Version, a list of AccountRef and the client's Version struct,
 * and converts it to and from a Thrift protocol. Here the account list is field 2 and the client
 * version is field 3, so matching rests on those IDs rather than on the layout the other requests
 * use. Read skips unknown or mistyped fields and, after the struct ends, throws INVALID_DATA
 * unless all three fields arrived. Write sends Version always and the other two only when
 * non-null. Equals, GetHashCode and ToString cover all three properties.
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
  public class GetLinkedGamesRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetLinkedGamesRequest() {
    }

    /// <summary>
    /// Sets all three fields Read requires. A null list or client version is simply not written.
    /// </summary>
    public GetLinkedGamesRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef> accountRefs, Dalrovik.Beast.Core.Version clientVersion) : this() {
      this.Version = version;
      this.AccountRefs = accountRefs;
      this.ClientVersion = clientVersion;
    }

    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef> AccountRefs { get; set; }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_accountRefs = false;
      bool isset_clientVersion = false;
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
            // Field 1 counts only when sent as I32. Otherwise it is skipped and the check at the
            // end throws.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list replaces any earlier one and receives exactly the declared count of
              // AccountRefs. A zero count still sets the flag.
              AccountRefs = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRef>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRef _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.AccountRef();
                _elem2.Read(iprot);
                AccountRefs.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_accountRefs = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // ClientVersion is ID 3 here, unlike the requests that put it at ID 2. A sender using
            // ID 2 for it would have the struct skipped as a mistyped field 2.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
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
      // These checks run in ID order after the whole struct is consumed. Any missing field gives
      // the same INVALID_DATA error.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_accountRefs)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLinkedGamesRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused, with Name, Type and ID reset for each field. Fields go out in ID
      // order 1, 2, 3.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (AccountRefs != null) {
        field.Name = "accountRefs";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header declares struct elements and the list's current Count, then each AccountRef
        // writes itself.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, AccountRefs.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRef _iter3 in AccountRefs)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetLinkedGamesRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The list is compared by contents through TCollections.Equals, and ClientVersion through
      // its own Equals via Object.Equals, which also treats two nulls as equal.
      return System.Object.Equals(Version, other.Version)
        && ((AccountRefs == null && other.AccountRefs == null) || (AccountRefs != null && other.AccountRefs != null && Thrift.Collections.TCollections.Equals(AccountRefs, other.AccountRefs)))
        && System.Object.Equals(ClientVersion, other.ClientVersion);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With Version 2 and both other fields null, the steps give 2, then 2 * 397 = 794, then
        // 794 * 397 = 315,218.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (AccountRefs != null ? Thrift.Collections.TCollections.GetHashCode(AccountRefs) : 0);
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetLinkedGamesRequest(");
      bool __first = true;
      // Version is printed first without a comma and clears __first, so each later non-null field
      // is preceded by one.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (AccountRefs != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AccountRefs: ");
        __sb.Append(AccountRefs);
      }
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
