/*
 * Carries a presence update made of a version number, a list of logged-in account references, an
 * auth token string, a game reference, a client version and a cached-state string. It converts
 * these to and from the Thrift wire format, building nested structs through their own Read
 * methods. Read requires all six fields: after the stop marker it throws INVALID_DATA if any of
 * IDs 1 to 6 never arrived with its expected type. Write always emits Version and emits the other
 * five only when non-null, so all of them must be set for the output to read back.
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
  public class UpdateGamePresenceRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public UpdateGamePresenceRequest() {
    }

    /// <summary>
    /// Every property is set from a parameter, and references are stored as given rather than
    /// copied.
    /// </summary>
    public UpdateGamePresenceRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef game, Dalrovik.Beast.Core.Version clientVersion, string cachedState) : this() {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Game = game;
      this.ClientVersion = clientVersion;
      this.CachedState = cachedState;
    }

    /// <summary>
    /// Version is an int and so never null; a default-constructed request sends 0.
    /// </summary>
    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    /// <summary>
    /// AuthToken and CachedState are plain strings, read and written as Thrift String fields 3 and
    /// 6.
    /// </summary>
    public string AuthToken { get; set; }

    public Dalrovik.Beast.Games.GameRef Game { get; set; }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public string CachedState { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // There is one flag per field, and each is set only when its field arrives with the right
      // type.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_game = false;
      bool isset_clientVersion = false;
      bool isset_cachedState = false;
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
            // A wrong-typed field 1 is skipped and leaves the flag false, so Read throws even
            // though the stream itself was consumed without error.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Read builds a new list and reads each AccountRefLoggedIn in turn, taking the count
              // from the list header. A repeated field 2 discards the earlier list.
              Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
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
            // An empty string still counts as present; only absence or a wrong type fails the
            // check below.
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Game and ClientVersion are replaced with fresh objects before their Read, so
              // nothing from a previous value survives.
              Game = new Dalrovik.Beast.Games.GameRef();
              Game.Read(iprot);
              isset_game = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.String) {
              CachedState = iprot.ReadString();
              isset_cachedState = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown IDs are skipped by their wire type, so extra fields from another writer do
            // not break reading.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run in field order after ReadStructEnd, and properties read before the throw
      // remain assigned on this object.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_game)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_cachedState)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateGamePresenceRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Version is written first and without a null check.
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter3 in Auth)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // A null string field is left off the wire entirely rather than written as empty, and Read
      // then rejects the result.
      if (AuthToken != null) {
        field.Name = "authToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      if (Game != null) {
        field.Name = "game";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Game.Write(oprot);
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
      if (CachedState != null) {
        field.Name = "cachedState";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CachedState);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpdateGamePresenceRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Strings compare by value, and Game and ClientVersion use their own Equals. Auth is equal
      // only when both lists are null or TCollections.Equals holds.
      return System.Object.Equals(Version, other.Version)
        && ((Auth == null && other.Auth == null) || (Auth != null && other.Auth != null && Thrift.Collections.TCollections.Equals(Auth, other.Auth)))
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Game, other.Game)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && System.Object.Equals(CachedState, other.CachedState);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // There are six rounds of multiply-by-397 and XOR, wrapping inside unchecked. With Version
        // 1 and everything else null, the running value goes 1, 397, 157609 and so on, each null
        // field multiplying once more until it wraps past 32 bits.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Auth != null ? Thrift.Collections.TCollections.GetHashCode(Auth) : 0);
        hash = (hash * 397) ^ (AuthToken != null ? AuthToken.GetHashCode() : 0);
        hash = (hash * 397) ^ (Game != null ? Game.GetHashCode() : 0);
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (CachedState != null ? CachedState.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("UpdateGamePresenceRequest(");
      bool __first = true;
      // __first starts true, so this guard adds nothing and the text opens with Version.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        // The Auth list prints through List.ToString, which gives the type name rather than its
        // elements.
        __sb.Append(Auth);
      }
      if (AuthToken != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AuthToken: ");
        __sb.Append(AuthToken);
      }
      if (Game != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Game: ");
        __sb.Append(Game);
      }
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      if (CachedState != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CachedState: ");
        __sb.Append(CachedState);
      }
      // The closing parenthesis is added whether or not any optional field was printed.
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
