/*
 * Holds a request to apply a batch of Action structs to one game. It carries a version, a list of
 * logged-in account references, an auth token, the target GameRef, the actions and the current
 * action sequence id. All six fields are required. Read decodes fields by ID in any order and,
 * once the struct ends, throws INVALID_DATA if any presence flag is still false. Write emits all
 * six in ID order. Each list element is read by creating a fresh struct and letting it Read itself
 * from the same protocol, and Write mirrors this by calling each element's Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Collections;

namespace Dalrovik.Beast.Games
{
  public class ApplyActionsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ApplyActionsRequest()
    {
    }

    /// <summary>
    /// Sets every required field in one step, so an instance built here can be written without
    /// further assignments.
    /// </summary>
    public ApplyActionsRequest(int version, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, GameRef game, List<Action> actions, long currentActionSequenceId) : this()
    {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Game = game;
      this.Actions = actions;
      this.CurrentActionSequenceId = currentActionSequenceId;
    }

    public int Version
    {
      get;
      set;
    }

    public List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth
    {
      get;
      set;
    }

    public string AuthToken
    {
      get;
      set;
    }

    public GameRef Game
    {
      get;
      set;
    }

    public List<Action> Actions
    {
      get;
      set;
    }

    /// <summary>
    /// Read accepts this value only when the wire type is I64. Any other type is skipped, and the
    /// request then fails the required check.
    /// </summary>
    public long CurrentActionSequenceId
    {
      get;
      set;
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_game = false;
      bool isset_actions = false;
      bool isset_currentActionSequenceId = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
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
            // A field 2 with a non-list type is skipped, which leaves Auth untouched and
            // isset_auth false, so INVALID_DATA is thrown later.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 2 appears twice only the last
                // list survives.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                // The loop count comes from the list header, and each element reads itself from
                // the same protocol. For example, a header count of 3 means three nested
                // AccountRefLoggedIn reads, then ReadListEnd.
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem2.Read(iprot);
                  Auth.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_auth = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Game = new GameRef();
              Game.Read(iprot);
              isset_game = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Actions = new List<Action>();
                Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
                // Follows the same pattern as Auth. A header count of 0 produces an empty but
                // non-null Actions list, which still counts as present.
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  Action _elem5 = new Action();
                  _elem5.Read(iprot);
                  Actions.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
              isset_actions = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I64) {
              CurrentActionSequenceId = iprot.ReadI64();
              isset_currentActionSequenceId = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are consumed with Skip, so data written with extra fields still
          // decodes.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run in field-ID order and the first missing field throws. The exception carries
      // no field name, only INVALID_DATA.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_game)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_actions)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_currentActionSequenceId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Write dereferences Auth, Game and Actions and writes every field unconditionally, so all
    /// reference fields need to be set first. One TField instance is reused, with Name, Type and ID
    /// reassigned before each WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ApplyActionsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The list header declares the element type and count before any element is written. For
      // example, two accounts give a header of (Struct, 2) followed by two nested structs.
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
      foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter6 in Auth)
      {
        _iter6.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      field.Name = "game";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      Game.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "actions";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Actions.Count));
      foreach (Action _iter7 in Actions)
      {
        _iter7.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
      field.Name = "currentActionSequenceId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(CurrentActionSequenceId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as ApplyActionsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Version and CurrentActionSequenceId are boxed for Object.Equals, which compares their
      // values. The lists go through TCollections.Equals, so distinct List instances with equal
      // elements in the same order compare equal.
      return System.Object.Equals(Version, other.Version)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Game, other.Game)
        && TCollections.Equals(Actions, other.Actions)
        && System.Object.Equals(CurrentActionSequenceId, other.CurrentActionSequenceId);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running hash by 397 and XORs in the next member. With Version 1
        // the first step gives 0*397 ^ 1 = 1, and the next step starts from 1*397 = 397 before
        // XORing in the Auth hash.
        hashcode = (hashcode * 397) ^ Version.GetHashCode();
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Auth);
        // AuthToken and Game are dereferenced here, so hashing needs both to be non-null.
        hashcode = (hashcode * 397) ^ AuthToken.GetHashCode();
        hashcode = (hashcode * 397) ^ Game.GetHashCode();
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Actions);
        hashcode = (hashcode * 397) ^ CurrentActionSequenceId.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("ApplyActionsRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Auth: ");
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(", Game: ");
      __sb.Append(Game== null ? "<null>" : Game.ToString());
      __sb.Append(", Actions: ");
      __sb.Append(Actions);
      __sb.Append(", CurrentActionSequenceId: ");
      __sb.Append(CurrentActionSequenceId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
