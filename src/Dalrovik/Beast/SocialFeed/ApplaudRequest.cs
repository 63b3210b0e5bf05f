/*
 * Carries the seven fields of an applaud call across a Thrift protocol: a version, a list of
 * logged-in account refs, a token, two game refs and two sequence numbers. Each field is required.
 * Read tracks each one with a local flag and throws INVALID_DATA after the struct ends if any is
 * missing. Write always emits all seven in ID order. Write and GetHashCode dereference the
 * reference fields, so an instance must be filled, by the seven-argument constructor or by Read,
 * before either is called.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  public class ApplaudRequest : TAbstractBase, TBase
  {
    /// <summary>
    /// Leaves every field at its default, 0 or null, so the setters or Read must fill them before
    /// Write.
    /// </summary>
    public ApplaudRequest()
    {
    }

    /// <summary>
    /// Each argument goes straight to its property, so the list and the game refs are held by
    /// reference, not copied.
    /// </summary>
    public ApplaudRequest(int version, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef Ref, long sequenceId, Dalrovik.Beast.Games.GameRef friendRef, long friendSequenceId) : this() {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Ref = Ref;
      this.SequenceId = sequenceId;
      this.FriendRef = friendRef;
      this.FriendSequenceId = friendSequenceId;
    }
    private int _Version;
    public int Version
    {
      get
      {
        return _Version;
      }
      set
      {
        this._Version = value;
      }
    }

    private List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> _Auth;
    public List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth
    {
      get
      {
        return _Auth;
      }
      set
      {
        this._Auth = value;
      }
    }

    private string _AuthToken;
    public string AuthToken
    {
      get
      {
        return _AuthToken;
      }
      set
      {
        this._AuthToken = value;
      }
    }

    private Dalrovik.Beast.Games.GameRef _Ref;
    public Dalrovik.Beast.Games.GameRef Ref
    {
      get
      {
        return _Ref;
      }
      set
      {
        this._Ref = value;
      }
    }

    private long _SequenceId;
    public long SequenceId
    {
      get
      {
        return _SequenceId;
      }
      set
      {
        this._SequenceId = value;
      }
    }

    private Dalrovik.Beast.Games.GameRef _FriendRef;
    public Dalrovik.Beast.Games.GameRef FriendRef
    {
      get
      {
        return _FriendRef;
      }
      set
      {
        this._FriendRef = value;
      }
    }

    private long _FriendSequenceId;
    public long FriendSequenceId
    {
      get
      {
        return _FriendSequenceId;
      }
      set
      {
        this._FriendSequenceId = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      // Each required field has one flag. A field that arrives with the wrong type is skipped and
      // leaves its flag false, so it is reported as missing.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_ref = false;
      bool isset_sequenceId = false;
      bool isset_friendRef = false;
      bool isset_friendSequenceId = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Fields may arrive in any order because the switch keys only on ID. A repeated ID
        // overwrites the earlier value.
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
            if (field.Type == TType.List) {
              {
                // A new list is built each time field 2 is read, so a repeat replaces the old list
                // instead of appending to it. A list with count 0 still sets the flag.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                TList _list872 = iprot.ReadListBegin();
                for( int _i873 = 0; _i873 < _list872.Count; ++_i873)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem874;
                  _elem874 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  // Each element reads its own nested struct from the same protocol, which
                  // advances the stream past it before the next element.
                  _elem874.Read(iprot);
                  Auth.Add(_elem874);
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
              Ref = new Dalrovik.Beast.Games.GameRef();
              Ref.Read(iprot);
              isset_ref = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              SequenceId = iprot.ReadI64();
              isset_sequenceId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              FriendRef = new Dalrovik.Beast.Games.GameRef();
              FriendRef.Read(iprot);
              isset_friendRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              FriendSequenceId = iprot.ReadI64();
              isset_friendSequenceId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so the whole struct is consumed even when the
      // result is rejected. Properties read before the throw keep their new values.
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ref)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sequenceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_friendRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_friendSequenceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ApplaudRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused for all seven fields, with Name, Type and ID reset before each
      // WriteFieldBegin.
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
        // The list header records element type Struct and Auth.Count, so Auth must be non-null.
        // For example, two accounts write a header of (Struct, 2) followed by two structs.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter875 in Auth)
        {
          _iter875.Write(oprot);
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
      field.Name = "Ref";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // Ref writes its nested struct inline and must be non-null. FriendRef below has the same
      // requirement.
      Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "sequenceId";
      field.Type = TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SequenceId);
      oprot.WriteFieldEnd();
      field.Name = "friendRef";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      FriendRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "friendSequenceId";
      field.Type = TType.I64;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(FriendSequenceId);
      oprot.WriteFieldEnd();
      // The stop marker closes the field list, and Read loops until it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Returns false for null or for an object that is not an ApplaudRequest. The same reference
    /// short-circuits to true.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as ApplaudRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Auth is compared element by element, so two requests holding equal but distinct Auth lists
      // are equal. Ref and FriendRef use their own Equals.
      return System.Object.Equals(Version, other.Version)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(SequenceId, other.SequenceId)
        && System.Object.Equals(FriendRef, other.FriendRef)
        && System.Object.Equals(FriendSequenceId, other.FriendSequenceId);
    }

    public override int GetHashCode() {
      unchecked {
        int hash = 0;
        // Each step multiplies the running hash by 397 and XORs in the next field's hash, and
        // unchecked lets it wrap. AuthToken, Ref and FriendRef must be non-null here. TCollections
        // hashes Auth by content, which matches Equals.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ TCollections.GetHashCode(Auth);
        hash = (hash * 397) ^ AuthToken.GetHashCode();
        hash = (hash * 397) ^ Ref.GetHashCode();
        hash = (hash * 397) ^ SequenceId.GetHashCode();
        hash = (hash * 397) ^ FriendRef.GetHashCode();
        hash = (hash * 397) ^ FriendSequenceId.GetHashCode();
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("ApplaudRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Auth: ");
      // Auth is appended through List's own ToString, which does not list the elements.
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(", Ref: ");
      // A null Ref prints as <null> instead of throwing.
      __sb.Append(Ref== null ? "<null>" : Ref.ToString());
      __sb.Append(", SequenceId: ");
      __sb.Append(SequenceId);
      __sb.Append(", FriendRef: ");
      __sb.Append(FriendRef== null ? "<null>" : FriendRef.ToString());
      __sb.Append(", FriendSequenceId: ");
      __sb.Append(FriendSequenceId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
