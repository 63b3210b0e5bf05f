/*
 * Asks for an AgeCheq struct to be attached to a game. It carries a version, logged-in account
 * references, an auth token, the GameRef and the AgeCheq, and all five fields are required. Read
 * decodes fields by ID and builds nested structs and the account list by letting each new instance
 * read itself from the same protocol. After the struct end it throws INVALID_DATA for any field
 * that did not arrive with the expected type. Write emits all five fields in ID order with no null
 * checks. Equals, GetHashCode and ToString cover the same five members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Collections;

namespace Dalrovik.Beast.Games
{
  public class AssociateAgeCheqWithGameRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AssociateAgeCheqWithGameRequest()
    {
    }

    /// <summary>
    /// Fills all five required fields. An instance made with the parameterless constructor needs
    /// each reference field assigned before Write or GetHashCode is called, because both
    /// dereference them.
    /// </summary>
    public AssociateAgeCheqWithGameRequest(int version, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, GameRef game, AgeCheq ageCheq) : this()
    {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Game = game;
      this.AgeCheq = ageCheq;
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

    /// <summary>
    /// Required here, unlike the optional AgeCheq in AgeCheqOrNil, so a request without it fails to
    /// decode.
    /// </summary>
    public AgeCheq AgeCheq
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
      // There is one flag per required field. A field skipped for having the wrong wire type
      // leaves its flag false, just as a missing one does.
      bool isset_ageCheq = false;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Auth is replaced by a new list each time field 2 arrives, so only the last
                // occurrence is kept. A list with count 0 still sets isset_auth.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                Thrift.Protocol.TList _list8 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem10 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem10.Read(iprot);
                  Auth.Add(_elem10);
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
            // The new AgeCheq reads its own nested fields from the same protocol before this loop
            // calls ReadFieldEnd.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AgeCheq = new AgeCheq();
              AgeCheq.Read(iprot);
              isset_ageCheq = true;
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
      // All five checks follow ReadStructEnd, so a failure leaves the protocol positioned after
      // this struct. Properties already read stay assigned on the instance.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_game)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_ageCheq)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AssociateAgeCheqWithGameRequest");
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
      // The header (Struct, Auth.Count) comes before the elements. For example, one logged-in
      // account writes a count of 1 and then that account's struct.
      oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
      foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter11 in Auth)
      {
        _iter11.Write(oprot);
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
      field.Name = "ageCheq";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      AgeCheq.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as AssociateAgeCheqWithGameRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Version is compared by value through Object.Equals. Auth uses TCollections.Equals to
      // compare element by element, and the two structs rely on their own Equals.
      return System.Object.Equals(Version, other.Version)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Game, other.Game)
        && System.Object.Equals(AgeCheq, other.AgeCheq);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each member's hash is XORed into the previous total times 397. Version 2 contributes 2
        // on the first step, and that becomes 794 before Auth's hash is XORed in.
        hashcode = (hashcode * 397) ^ Version.GetHashCode();
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Auth);
        hashcode = (hashcode * 397) ^ AuthToken.GetHashCode();
        hashcode = (hashcode * 397) ^ Game.GetHashCode();
        hashcode = (hashcode * 397) ^ AgeCheq.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("AssociateAgeCheqWithGameRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Auth: ");
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(", Game: ");
      __sb.Append(Game== null ? "<null>" : Game.ToString());
      __sb.Append(", AgeCheq: ");
      __sb.Append(AgeCheq== null ? "<null>" : AgeCheq.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
