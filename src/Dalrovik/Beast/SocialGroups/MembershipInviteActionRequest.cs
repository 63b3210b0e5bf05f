/*
 * Carries a membership-invite action for one social group. It holds a version, the group and game
 * references, a list of logged-in account references, an auth token, and up to three optional
 * payloads: an invite, a response and a pending listing. Read requires fields 1 to 5 and throws
 * after the struct ends if any is missing; fields 6 to 8 are optional and marked absent by null.
 * Write mirrors Read's IDs and types, writing the five required fields unconditionally and each
 * payload only when it is non-null. Equals and GetHashCode both treat Auth by its contents through
 * TCollections.
 */
using Thrift.Collections;
using Thrift.Protocol;

namespace Dalrovik.Beast.SocialGroups {
  public class MembershipInviteActionRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public MembershipInviteActionRequest() {
    }

    /// <summary>
    /// Sets the five required fields. Invite, Response and Pending stay null and are not sent
    /// unless they are assigned.
    /// </summary>
    public MembershipInviteActionRequest(int version, SocialGroupRef groupRef, Dalrovik.Beast.Games.GameRef gameRef, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken) : this() {
      this.Version = version;
      this.GroupRef = groupRef;
      this.GameRef = gameRef;
      this.Auth = auth;
      this.AuthToken = authToken;
    }

    /// <summary>
    /// An int defaults to 0, so an instance built with the parameterless constructor writes version
    /// 0 rather than failing.
    /// </summary>
    public int Version { get; set; }

    public SocialGroupRef GroupRef { get; set; }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    /// <summary>
    /// Must be non-null for Write. An empty list is allowed, and when read it still counts as
    /// present.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    /// <summary>
    /// Invite, Response and Pending are independent of each other. Nothing here stops more than one
    /// of them being set, and every set one is written.
    /// </summary>
    public MembershipInvite Invite { get; set; }

    public MembershipInviteResponse Response { get; set; }

    public MembershipInvitesPending Pending { get; set; }

    /// <summary>
    /// A duplicated ID overwrites the earlier value. A duplicated field 4 replaces the whole list
    /// rather than appending to it.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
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
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I32) {
              this.Version = iprot.ReadI32();
              isset_version = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              this.GroupRef = new SocialGroupRef();
              this.GroupRef.Read(iprot);
              isset_groupRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              this.GameRef = new Dalrovik.Beast.Games.GameRef();
              this.GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // A field 4 of another wire type is skipped, which leaves isset_auth false and fails
            // the read.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                this.Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                // The list header gives the element count. For example, a count of 2 reads two
                // AccountRefLoggedIn structs in stream order, and a count of 0 leaves Auth empty
                // but still counted as set.
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                  _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem2.Read(iprot);
                  this.Auth.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_auth = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // The token is stored exactly as read, with no trimming or checking.
            if (field.Type == Thrift.Protocol.TType.String) {
              this.AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              this.Invite = new MembershipInvite();
              this.Invite.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              this.Response = new MembershipInviteResponse();
              this.Response.Read(iprot);
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              this.Pending = new MembershipInvitesPending();
              this.Pending.Read(iprot);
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
      // The checks run in field order, so the first missing field decides the throw. All of them
      // throw the same INVALID_DATA.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_groupRef)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameRef)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Required fields 1 to 5 are written in ID order whatever their content. A null GroupRef,
    /// GameRef or Auth throws partway through the write.
    /// </summary>
    public void Write (Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new Thrift.Protocol.TStruct("MembershipInviteActionRequest");
      oprot.WriteStructBegin(struc);
      TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.Version);
      oprot.WriteFieldEnd();
      field.Name = "groupRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      this.GroupRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      this.GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Struct elements and Auth.Count, and the loop then writes that many.
        // Changing Auth while the foreach runs makes it throw.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter3 in Auth)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.AuthToken);
      oprot.WriteFieldEnd();
      // Each optional payload is written only when non-null, in ID order 6 to 8.
      if (Invite != null) {
        field.Name = "invite";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        this.Invite.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Response != null) {
        field.Name = "response";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        this.Response.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Pending != null) {
        field.Name = "pending";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        this.Pending.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Version is compared as a boxed int. The optional payloads go through Object.Equals, so null
    /// matches only null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MembershipInviteActionRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Auth is compared element by element. Two separate lists holding equal elements therefore
      // make the requests equal.
      return System.Object.Equals(this.Version, other.Version)
        && System.Object.Equals(this.GroupRef, other.GroupRef)
        && System.Object.Equals(this.GameRef, other.GameRef)
        && TCollections.Equals(this.Auth, other.Auth)
        && System.Object.Equals(this.AuthToken, other.AuthToken)
        && System.Object.Equals(this.Invite, other.Invite)
        && System.Object.Equals(this.Response, other.Response)
        && System.Object.Equals(this.Pending, other.Pending);
    }

    /// <summary>
    /// Required fields are hashed unconditionally, so a null GroupRef or GameRef throws. Each
    /// optional payload adds 0 when it is null.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ this.Version.GetHashCode();
        hashcode = (hashcode * 397) ^ this.GroupRef.GetHashCode();
        hashcode = (hashcode * 397) ^ this.GameRef.GetHashCode();
        // Uses a hash of the list's contents, which matches the element comparison in Equals.
        // A null AuthToken throws here.
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(this.Auth);
        hashcode = (hashcode * 397) ^ this.AuthToken.GetHashCode();
        hashcode = (hashcode * 397) ^ (Invite != null ? Invite.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (Response != null ? Response.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (Pending != null ? Pending.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Auth is appended through List's own ToString, which gives the type name rather than the
    /// elements. A null AuthToken appends nothing.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MembershipInviteActionRequest(");
      __sb.Append(", Version: ");
      __sb.Append(this.Version);
      __sb.Append(", GroupRef: ");
      __sb.Append(this.GroupRef== null ? "<null>" : this.GroupRef.ToString());
      __sb.Append(", GameRef: ");
      __sb.Append(this.GameRef== null ? "<null>" : this.GameRef.ToString());
      __sb.Append(", Auth: ");
      __sb.Append(this.Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(this.AuthToken);
      // Optional payloads are printed only when they are set.
      if (Invite != null) {
        __sb.Append(", Invite: ");
        __sb.Append(this.Invite== null ? "<null>" : this.Invite.ToString());
      }
      if (Response != null) {
        __sb.Append(", Response: ");
        __sb.Append(this.Response== null ? "<null>" : this.Response.ToString());
      }
      if (Pending != null) {
        __sb.Append(", Pending: ");
        __sb.Append(this.Pending== null ? "<null>" : this.Pending.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
