/*
 * Holds a request to create a social group and converts it to and from a Thrift protocol stream.
 * The request carries six values: protocol version, authenticated accounts, auth token, game
 * reference, group name and description. Read walks the incoming fields by numeric ID in whatever
 * order they arrive, skips unknown or mistyped ones, and throws INVALID_DATA unless all six were
 * read. Write emits all six in ID order 1 to 6 and ends with a stop marker. Equals and GetHashCode
 * use the same six values, with the Auth list handled through TCollections.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.SocialGroups;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Creates a new group.
  /// 
  /// On success:
  ///  - SocialGroupState::Group will be returned with the newly created group
  ///  - The state of the social groups service will be sent to all connected 
  ///    clients.
  /// 
  /// Errors:
  ///  - InvalidProtocolVersion: the request version was set to a version not
  ///    supported by this service (see version in SocialGroupState)
  ///  - TooManyGroups: the player already owns the maximum number of groups
  ///    allowed
  /// 
  /// </summary>
  public class CreateGroupRequest : TAbstractBase, TBase
  {

    public CreateGroupRequest()
    {
    }

    /// <summary>
    /// Stores the arguments as given without checking them. Write dereferences Auth and GameRef,
    /// and GetHashCode dereferences every reference property, so these must be non-null before
    /// either is called.
    /// </summary>
    public CreateGroupRequest(int version, List<AccountRefLoggedIn> auth, string authToken, GameRef gameRef, string groupName, string groupDescription) : this()
    {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.GameRef = gameRef;
      this.GroupName = groupName;
      this.GroupDescription = groupDescription;
    }

    /// <summary>
    /// Protocol version expected by the client
    /// (see SocialGroupState::Version)
    /// </summary>
    public int Version { get; set; }

    /// <summary>
    /// The accounts validating this request with auth;
    /// it holds the authenticated accounts backing the list of AccountRefs
    /// included in the request payload (e.g. a list of accounts to invite)
    /// </summary>
    public List<AccountRefLoggedIn> Auth { get; set; }

    /// <summary>
    /// Authentication token provided by the client
    /// </summary>
    public string AuthToken { get; set; }

    /// <summary>
    /// Sent as field 4. Read replaces it with a newly built GameRef filled from the nested struct.
    /// </summary>
    public GameRef GameRef { get; set; }

    /// <summary>
    /// The name of the group to create
    /// </summary>
    public string GroupName { get; set; }

    /// <summary>
    /// The description for the group
    /// </summary>
    public string GroupDescription { get; set; }

    /// <summary>
    /// Reads fields until the Stop marker and dispatches on field ID, so the sender may emit them
    /// in any order. A repeated ID simply overwrites the earlier value.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // One flag per required field; a flag is set only after its value has been read with the
      // expected wire type.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_gameRef = false;
      bool isset_groupName = false;
      bool isset_groupDescription = false;
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else { 
              // A mistyped field is consumed without being stored. For example, a version arriving
              // as a string is skipped, isset_version stays false, and Read throws INVALID_DATA
              // after the struct ends.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any previous Auth. A zero-count list still marks the field
                // as present, so an empty Auth satisfies the requirement.
                Auth = new List<AccountRefLoggedIn>();
                TList _list22 = iprot.ReadListBegin();
                for( int _i23 = 0; _i23 < _list22.Count; ++_i23)
                {
                  AccountRefLoggedIn _elem24 = new AccountRefLoggedIn();
                  _elem24.Read(iprot);
                  Auth.Add(_elem24);
                }
                iprot.ReadListEnd();
              }
              isset_auth = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              GameRef = new GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              GroupName = iprot.ReadString();
              isset_groupName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              GroupDescription = iprot.ReadString();
              isset_groupDescription = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are consumed and ignored rather than rejected.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      // The struct end is read before the required checks, so the whole struct has been consumed
      // even when an exception follows. The checks run in ID order, and the first missing field
      // raises the exception.
      iprot.ReadStructEnd();
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_groupName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_groupDescription)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes all six fields in ascending ID order, each framed by field begin and end, then the
    /// stop marker. One TField instance is reused and overwritten for each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CreateGroupRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "version";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The list header declares struct elements and Auth.Count, which must equal the number of
        // elements the loop then writes.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (AccountRefLoggedIn _iter25 in Auth)
        {
          _iter25.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      field.Name = "gameRef";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "groupName";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(GroupName);
      oprot.WriteFieldEnd();
      field.Name = "groupDescription";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(GroupDescription);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Auth is compared through TCollections.Equals and the other members through Object.Equals,
    /// which treats two nulls as equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CreateGroupRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Version, other.Version)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(GameRef, other.GameRef)
        && System.Object.Equals(GroupName, other.GroupName)
        && System.Object.Equals(GroupDescription, other.GroupDescription);
    }

    public override int GetHashCode() {
      int ret = 0;
      // Each step multiplies the running value by 397 then XORs the next member's hash, so member
      // order matters. Starting from 0 with Version 3, int.GetHashCode gives 3 and ret becomes 3;
      // then 3*397 = 1191 is XORed with the Auth hash. Products wrap on overflow in the default
      // unchecked context.
      ret = (ret * 397) ^ (this.Version.GetHashCode());
      ret = (ret * 397) ^ (TCollections.GetHashCode(this.Auth));
      ret = (ret * 397) ^ (this.AuthToken.GetHashCode());
      ret = (ret * 397) ^ (this.GameRef.GetHashCode());
      ret = (ret * 397) ^ (this.GroupName.GetHashCode());
      ret = (ret * 397) ^ (this.GroupDescription.GetHashCode());
      return ret;
    }

    /// <summary>
    /// A null string member appends nothing through StringBuilder.Append, while a null GameRef is
    /// shown as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("CreateGroupRequest(");
      __sb.Append(", Version: ");
      __sb.Append(this.Version);
      __sb.Append(", Auth: ");
      __sb.Append(this.Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(this.AuthToken);
      __sb.Append(", GameRef: ");
      __sb.Append(this.GameRef== null ? "<null>" : this.GameRef.ToString());
      __sb.Append(", GroupName: ");
      __sb.Append(this.GroupName);
      __sb.Append(", GroupDescription: ");
      __sb.Append(this.GroupDescription);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
