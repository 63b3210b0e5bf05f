/*
 * Holds a request to end the help sequence in a social group and converts it to and from a Thrift
 * protocol stream. The request carries protocol version, group reference, sender, authenticated
 * accounts, auth token and the target event sequence. Read dispatches each incoming field by ID,
 * skips unknown or mistyped ones, and throws INVALID_DATA unless all six were read. Write emits
 * them in ID order 1 to 6 and then a stop marker. Equals compares the same six values, treating
 * Auth through TCollections, and GetHashCode folds them in that same order.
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

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Ends the current help sequence;
  /// 
  /// The sender of the EndHelpRequest must be the current sender
  /// of the help sequence. If that is not the case, this call will fail
  /// with CurrentSender set to the current holder of the help sequence.
  /// 
  /// On success, the state of the social group service will be broadcast
  /// to all connected clients.
  /// 
  /// </summary>
  public class EndHelpRequest : TAbstractBase, TBase
  {

    public EndHelpRequest()
    {
    }

    /// <summary>
    /// Copies the arguments without validation. GroupRef, Sender, Auth and AuthToken must be
    /// non-null before GetHashCode, and GroupRef, Sender and Auth before Write, since those calls
    /// dereference them.
    /// </summary>
    public EndHelpRequest(int version, SocialGroupRef groupRef, GameRef sender, List<AccountRefLoggedIn> auth, string authToken, long targetEventSequence) : this()
    {
      this.Version = version;
      this.GroupRef = groupRef;
      this.Sender = sender;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.TargetEventSequence = targetEventSequence;
    }

    /// <summary>
    /// Protocol version expected by the client
    /// (see SocialGroupState::Version)
    /// </summary>
    public int Version { get; set; }

    /// <summary>
    /// The group where the help sequence is occuring
    /// </summary>
    public SocialGroupRef GroupRef { get; set; }

    /// <summary>
    /// The account who sent this request
    /// </summary>
    public GameRef Sender { get; set; }

    /// <summary>
    /// The accounts validating this request with auth;
    /// it holds the authenticated accounts backing the list of AccountRefs
    /// included in the request payload -- if any (e.g. a list of accounts
    /// to invite)
    /// </summary>
    public List<AccountRefLoggedIn> Auth { get; set; }

    /// <summary>
    /// Authentication token provided by the client
    /// </summary>
    public string AuthToken { get; set; }

    /// <summary>
    /// The Game sequence id of the start of the help sequence.
    /// </summary>
    public long TargetEventSequence { get; set; }

    /// <summary>
    /// Fields may arrive in any order, and each ID is stored only when its wire type matches. For
    /// example, ID 6 must be I64, and IDs 2 and 3 must be structs.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      bool isset_version = false;
      bool isset_groupRef = false;
      bool isset_sender = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_targetEventSequence = false;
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
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // GroupRef, like Sender under ID 3, is rebuilt from a new instance, so a repeated ID
            // replaces the earlier value rather than merging into it.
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
              Sender = new GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // An empty list with count 0 still sets isset_auth, so Auth can be present while
                // holding no accounts.
                Auth = new List<AccountRefLoggedIn>();
                TList _list38 = iprot.ReadListBegin();
                for( int _i39 = 0; _i39 < _list38.Count; ++_i39)
                {
                  AccountRefLoggedIn _elem40 = new AccountRefLoggedIn();
                  _elem40.Read(iprot);
                  Auth.Add(_elem40);
                }
                iprot.ReadListEnd();
              }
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
            // TargetEventSequence is accepted only as a 64-bit integer; an I32 value with this ID
            // is skipped and leads to INVALID_DATA.
            if (field.Type == TType.I64) {
              TargetEventSequence = iprot.ReadI64();
              isset_targetEventSequence = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unrecognised IDs are consumed and ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      // The checks follow ReadStructEnd, so the stream is already past this struct even when a
      // required field is missing.
      iprot.ReadStructEnd();
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_groupRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_targetEventSequence)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits all six fields unconditionally in ID order, reusing one TField. GroupRef, Sender and
    /// Auth are dereferenced, so a null in any of them throws partway through, after earlier fields
    /// have already been written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EndHelpRequest");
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
      field.Name = "sender";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      Sender.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The declared element count comes from Auth.Count, and the loop writes exactly those
        // elements.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (AccountRefLoggedIn _iter41 in Auth)
        {
          _iter41.Write(oprot);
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
      field.Name = "targetEventSequence";
      field.Type = TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetEventSequence);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Object.Equals on Version and TargetEventSequence boxes both values and compares them by
    /// value, not by reference.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as EndHelpRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(GroupRef, other.GroupRef)
        && System.Object.Equals(Sender, other.Sender)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(TargetEventSequence, other.TargetEventSequence);
    }

    /// <summary>
    /// Folds in the same order as Equals compares. long.GetHashCode XORs the upper and lower 32
    /// bits, so a TargetEventSequence of 5 contributes 5.
    /// </summary>
    public override int GetHashCode() {
      int ret = 0;
      ret = (ret * 397) ^ (this.Version.GetHashCode());
      ret = (ret * 397) ^ (this.GroupRef.GetHashCode());
      ret = (ret * 397) ^ (this.Sender.GetHashCode());
      ret = (ret * 397) ^ (TCollections.GetHashCode(this.Auth));
      ret = (ret * 397) ^ (this.AuthToken.GetHashCode());
      ret = (ret * 397) ^ (this.TargetEventSequence.GetHashCode());
      return ret;
    }

    /// <summary>
    /// GroupRef and Sender show as &lt;null&gt; when unset, and a null AuthToken appends nothing.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("EndHelpRequest(");
      __sb.Append(", Version: ");
      __sb.Append(this.Version);
      __sb.Append(", GroupRef: ");
      __sb.Append(this.GroupRef== null ? "<null>" : this.GroupRef.ToString());
      __sb.Append(", Sender: ");
      __sb.Append(this.Sender== null ? "<null>" : this.Sender.ToString());
      __sb.Append(", Auth: ");
      __sb.Append(this.Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(this.AuthToken);
      __sb.Append(", TargetEventSequence: ");
      __sb.Append(this.TargetEventSequence);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
