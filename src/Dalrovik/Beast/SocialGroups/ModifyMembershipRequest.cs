using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Contains all the information required to apply a SocialGroup membership change for a GameRef.
  /// 
  /// The primary use of this structure is to modify membership when a client is connected to a
  /// P2P group. In this case, any voting mechanics built in to the game will need to run and
  /// agree on the changes to make and their authenticity. This structure serves the purpose
  /// of standardising the request for those changes.
  /// 
  /// In P2P service groups, this request will be sent immediately back to the initiating client
  /// in order for that client to update the game's view of groups as soon as possible. It must
  /// then be forwarded to the game clients by the usual P2P mechanism. Though the requests may
  /// not necessarily be ordered, the responses sent on successful application of the
  /// membership requests always will be.
  /// </summary>
  public class ModifyMembershipRequest : TAbstractBase, TBase {

    /// <summary>
    /// Parameterless constructor used by Read; required fields stay null or zero until the stream
    /// sets them, so Write on a bare instance would throw.
    /// </summary>
    public ModifyMembershipRequest() {
    }

    /// <summary>
    /// Fills the five required fields; the optional membership actions (Kick, Join, Leave, Promote,
    /// Demote) stay null and are left out of the written struct.
    /// </summary>
    public ModifyMembershipRequest(int version, SocialGroupRef groupRef, Dalrovik.Beast.Games.GameRef gameRef, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken) : this() {
      this.Version = version;
      this.GroupRef = groupRef;
      this.GameRef = gameRef;
      this.Auth = auth;
      this.AuthToken = authToken;
    }

    public int Version { get; set; }

    public SocialGroupRef GroupRef { get; set; }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    /// <summary>
    /// Kick a player from the group.
    /// 
    /// This action can only be performed by a player that has permission to kick.
    /// A gaee cannot vote himself to kick himself.
    /// 
    /// If successful, the target player will no longer be a Member.
    /// </summary>
    public KickMember Kick { get; set; }

    /// <summary>
    /// A player requests to be added to a group.
    /// 
    /// In an open P2P group, this will succeed immediately. In an OpenMembership
    /// group, the game will need to guard against bad requests. In a Responder group,
    /// the game will need to accept or reject the request.
    /// </summary>
    public Join Join { get; set; }

    /// <summary>
    /// A player leaves the group.
    /// 
    /// If the group is Responder controlled, the game will have to process this request
    /// and ensure that the requesting player has permission to leave the group.
    /// 
    /// In any other case, this is a guaranteed operation.
    /// </summary>
    public Leave Leave { get; set; }

    /// <summary>
    /// Elevate the role/rank of a player in the group
    /// </summary>
    public RoleChange Promote { get; set; }

    /// <summary>
    /// Reduce the role/rank of a player in the group
    /// </summary>
    public RoleChange Demote { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per required field; these record presence on the wire, not non-null values, so a
      // missing field is caught after the loop.
      bool isset_version = false;
      bool isset_groupRef = false;
      bool isset_gameRef = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop field ends the struct; fields may arrive in any order, so the loop keys on field
        // ID rather than position.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A known ID with the wrong wire type is skipped rather than rejected, so its isset
            // flag stays false and the required-field check below still fails.
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              GroupRef = new SocialGroupRef();
              GroupRef.Read(iprot);
              isset_groupRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so a duplicated field 4 keeps only the
                // last list read.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem6 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem6.Read(iprot);
                  Auth.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
              // Set even when the list has zero elements; an empty Auth list passes the required
              // check.
              isset_auth = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // Optional action fields set no isset flag; absence simply leaves the property null.
              Kick = new KickMember();
              Kick.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Join = new Join();
              Join.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              Leave = new Leave();
              Leave.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              Promote = new RoleChange();
              Promote.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              Demote = new RoleChange();
              Demote.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped so newer senders with extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Required checks run only after the whole struct is consumed, so the stream stays aligned
      // even when validation fails.
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_groupRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Required fields are written unconditionally; a null GroupRef, GameRef, Auth or AuthToken
    /// throws a null reference error partway through, leaving a partial struct on the protocol.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ModifyMembershipRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "version";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      field.Name = "groupRef";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      GroupRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "gameRef";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter7 in Auth)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      // Each optional action is emitted only when non-null; several may be set at once, since
      // nothing here restricts the request to a single action.
      if (Kick != null && true) {
        field.Name = "kick";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Kick.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Join != null && true) {
        field.Name = "join";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Join.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Leave != null && true) {
        field.Name = "leave";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        Leave.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Promote != null && true) {
        field.Name = "promote";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        Promote.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Demote != null && true) {
        field.Name = "demote";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        Demote.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      ModifyMembershipRequest other = that as ModifyMembershipRequest;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // Auth is compared element by element, so two requests with equal but separate Auth lists
      // are equal.
      return
        System.Object.Equals(Version, other.Version) && 
        System.Object.Equals(GroupRef, other.GroupRef) && 
        System.Object.Equals(GameRef, other.GameRef) && 
        TCollections.Equals(Auth, other.Auth) && 
        System.Object.Equals(AuthToken, other.AuthToken) && 
        System.Object.Equals(Kick, other.Kick) && 
        System.Object.Equals(Join, other.Join) && 
        System.Object.Equals(Leave, other.Leave) && 
        System.Object.Equals(Promote, other.Promote) && 
        System.Object.Equals(Demote, other.Demote);
    }

    /// <summary>
    /// Required fields are hashed without null checks, so hashing an unpopulated instance throws;
    /// optional fields contribute 0 when null.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (GroupRef.GetHashCode());
        hashcode = (hashcode * 397) ^ (GameRef.GetHashCode());
        // Hashes the list contents, consistent with the element comparison of Auth in Equals.
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Auth));
        hashcode = (hashcode * 397) ^ (AuthToken.GetHashCode());
        hashcode = (hashcode * 397) ^ (Kick == null ? 0 : Kick.GetHashCode());
        hashcode = (hashcode * 397) ^ (Join == null ? 0 : Join.GetHashCode());
        hashcode = (hashcode * 397) ^ (Leave == null ? 0 : Leave.GetHashCode());
        hashcode = (hashcode * 397) ^ (Promote == null ? 0 : Promote.GetHashCode());
        hashcode = (hashcode * 397) ^ (Demote == null ? 0 : Demote.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ModifyMembershipRequest(");
      // Output starts with ", " after the opening parenthesis, e.g. "ModifyMembershipRequest(,
      // Version: 1, ...)".
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", GroupRef: ");
      __sb.Append(GroupRef== null ? "<null>" : GroupRef.ToString());
      __sb.Append(", GameRef: ");
      __sb.Append(GameRef== null ? "<null>" : GameRef.ToString());
      __sb.Append(", Auth: ");
      // Appends the list's own ToString, which prints the type name rather than the elements.
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      if (Kick != null && true) {
      __sb.Append(", Kick: ");
      __sb.Append(Kick== null ? "<null>" : Kick.ToString());
      }
      if (Join != null && true) {
      __sb.Append(", Join: ");
      __sb.Append(Join== null ? "<null>" : Join.ToString());
      }
      if (Leave != null && true) {
      __sb.Append(", Leave: ");
      __sb.Append(Leave== null ? "<null>" : Leave.ToString());
      }
      if (Promote != null && true) {
      __sb.Append(", Promote: ");
      __sb.Append(Promote== null ? "<null>" : Promote.ToString());
      }
      if (Demote != null && true) {
      __sb.Append(", Demote: ");
      __sb.Append(Demote== null ? "<null>" : Demote.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
