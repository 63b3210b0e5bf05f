/*
 * Carries a new-game request over a Thrift protocol: a version number, a list of logged-in account
 * references and a client version, plus optional object names, display name and birthday. Read
 * loops over incoming fields by ID and fills each property whose wire type matches. It then throws
 * INVALID_DATA if Version, Auth or ClientVersion never arrived. Write emits Version
 * unconditionally and every other property only when it is non-null, in field-ID order. Equals and
 * GetHashCode cover all six properties and compare lists by contents.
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
  public class NewGameRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public NewGameRequest() {
    }

    /// <summary>
    /// Takes only the three fields that Read requires; IncludeObjects, DisplayName and Birthday
    /// stay null until set.
    /// </summary>
    public NewGameRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, Dalrovik.Beast.Core.Version clientVersion) : this() {
      this.Version = version;
      this.Auth = auth;
      this.ClientVersion = clientVersion;
    }

    /// <summary>
    /// A plain int cannot be null, so Read tracks its presence with isset_version, and Write always
    /// sends it, giving 0 if it was never assigned.
    /// </summary>
    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public System.Collections.Generic.List<string> IncludeObjects { get; set; }

    public string DisplayName { get; set; }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public Dalrovik.Beast.Core.Timestamp Birthday { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Version needs its own flag because its default 0 looks the same as a received 0; Auth and
      // ClientVersion are tracked with flags as well rather than by null checks.
      bool isset_version = false;
      bool isset_auth = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Each field 2 builds a new list, so a repeated field replaces earlier entries; a
              // count of 0 yields an empty list that still marks Auth as present.
              Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                // Each element reads its own nested struct from the stream, in order, as many
                // times as the list header declared.
                _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                _elem2.Read(iprot);
                Auth.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Optional, so there is no presence flag: a missing field 3 leaves IncludeObjects
              // null, and a field 3 of the wrong type is skipped without error.
              IncludeObjects = new System.Collections.Generic.List<string>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                string _elem5;
                _elem5 = iprot.ReadString();
                IncludeObjects.Add(_elem5);
              }
              iprot.ReadListEnd();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              DisplayName = iprot.ReadString();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Required: the flag marks ClientVersion present once the nested Version has read
              // itself from the stream.
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Birthday = new Dalrovik.Beast.Core.Timestamp();
              Birthday.Read(iprot);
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
      // These checks run in field order after the whole struct is consumed, and any one missing
      // required field throws the same INVALID_DATA exception.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewGameRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Version is written with no presence check, so it always appears as field 1.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // Auth is written only when it is non-null, so Auth must be set for the output to pass
      // Read's check; the same holds for ClientVersion below.
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter6 in Auth)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (IncludeObjects != null) {
        field.Name = "includeObjects";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The header declares String elements and the count first, and then each string follows in
        // list order.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, IncludeObjects.Count));
        foreach (string _iter7 in IncludeObjects)
        {
          oprot.WriteString(_iter7);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (DisplayName != null) {
        field.Name = "displayName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DisplayName);
        oprot.WriteFieldEnd();
      }
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Birthday != null) {
        field.Name = "birthday";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Birthday.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as NewGameRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Version goes through Object.Equals, which boxes both ints and compares their values. Lists
      // use TCollections.Equals, with null against null counted as equal, and the remaining
      // properties rely on each type's own Equals.
      return System.Object.Equals(Version, other.Version)
        && ((Auth == null && other.Auth == null) || (Auth != null && other.Auth != null && Thrift.Collections.TCollections.Equals(Auth, other.Auth)))
        && ((IncludeObjects == null && other.IncludeObjects == null) || (IncludeObjects != null && other.IncludeObjects != null && Thrift.Collections.TCollections.Equals(IncludeObjects, other.IncludeObjects)))
        && System.Object.Equals(DisplayName, other.DisplayName)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && System.Object.Equals(Birthday, other.Birthday);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: with Version 3 and everything else null, the hash after this step is 3; each
        // later null field multiplies it by 397 (next 1191), and unchecked lets the products wrap
        // around instead of throwing.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Auth != null ? Thrift.Collections.TCollections.GetHashCode(Auth) : 0);
        hash = (hash * 397) ^ (IncludeObjects != null ? Thrift.Collections.TCollections.GetHashCode(IncludeObjects) : 0);
        hash = (hash * 397) ^ (DisplayName != null ? DisplayName.GetHashCode() : 0);
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (Birthday != null ? Birthday.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("NewGameRequest(");
      bool __first = true;
      // __first is still true here, so no separator comes before Version, and Version is always
      // printed, even when it is 0.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      // The remaining properties print only when non-null, each with a leading comma, since
      // Version has already cleared __first.
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        __sb.Append(Auth);
      }
      if (IncludeObjects != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("IncludeObjects: ");
        __sb.Append(IncludeObjects);
      }
      if (DisplayName != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DisplayName: ");
        __sb.Append(DisplayName);
      }
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      if (Birthday != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Birthday: ");
        __sb.Append(Birthday);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
