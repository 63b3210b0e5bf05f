/*
 * Carries a broadcast call over a Thrift protocol. The fields are a version, logged-in account
 * refs, a token, a source game ref, a timestamp, an event type string, a string-to-string metadata
 * map and a list of recipient game refs. Read accepts fields in any order and skips unknown or
 * mistyped ones, then checks one flag per field after the struct ends. Write emits the fields in
 * ID order, with list and map headers sized from the collections, so every reference field must be
 * set first. ToString prints a one-line summary.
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
  /// <summary>
  /// All eight fields are required. Auth, Metadata and Recipients are compared and hashed by
  /// content.
  /// </summary>
  public class BroadcastEventRequest : TAbstractBase, TBase
  {
    public BroadcastEventRequest()
    {
    }

    /// <summary>
    /// Each argument is stored as given, and the collections are held by reference, so later
    /// changes the caller makes to them show in this request.
    /// </summary>
    public BroadcastEventRequest(int version, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef Ref, Dalrovik.Beast.Core.Timestamp timestamp, string type, Dictionary<string, string> metadata, List<Dalrovik.Beast.Games.GameRef> recipients) : this() {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Ref = Ref;
      this.Timestamp = timestamp;
      this.Type = type;
      this.Metadata = metadata;
      this.Recipients = recipients;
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

    private Dalrovik.Beast.Core.Timestamp _Timestamp;
    public Dalrovik.Beast.Core.Timestamp Timestamp
    {
      get
      {
        return _Timestamp;
      }
      set
      {
        this._Timestamp = value;
      }
    }

    private string _Type;
    public string Type
    {
      get
      {
        return _Type;
      }
      set
      {
        this._Type = value;
      }
    }

    private Dictionary<string, string> _Metadata;
    public Dictionary<string, string> Metadata
    {
      get
      {
        return _Metadata;
      }
      set
      {
        this._Metadata = value;
      }
    }

    private List<Dalrovik.Beast.Games.GameRef> _Recipients;
    public List<Dalrovik.Beast.Games.GameRef> Recipients
    {
      get
      {
        return _Recipients;
      }
      set
      {
        this._Recipients = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      // A flag becomes true only when its field arrives with the expected type.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_ref = false;
      bool isset_timestamp = false;
      bool isset_type = false;
      bool isset_metadata = false;
      bool isset_recipients = false;
      TField field;
      iprot.ReadStructBegin();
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
            if (field.Type == TType.List) {
              {
                // A new list is built for each field 2, so a repeated field replaces the earlier
                // list. A count of 0 yields an empty list that still counts as set.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                TList _list876 = iprot.ReadListBegin();
                for( int _i877 = 0; _i877 < _list876.Count; ++_i877)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem878;
                  _elem878 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem878.Read(iprot);
                  Auth.Add(_elem878);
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
            if (field.Type == TType.Struct) {
              // A new Timestamp is made each time and reads its own nested struct.
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                // Each entry is read as a string key followed by a string value, and the number of
                // entries comes from the map header.
                Metadata = new Dictionary<string, string>();
                TMap _map879 = iprot.ReadMapBegin();
                for( int _i880 = 0; _i880 < _map879.Count; ++_i880)
                {
                  string _key881;
                  string _val882;
                  _key881 = iprot.ReadString();
                  _val882 = iprot.ReadString();
                  // The indexer assigns rather than adds, so a duplicate key keeps the last value
                  // instead of throwing. For example, keys a, a with values 1, 2 leave {a: 2}.
                  Metadata[_key881] = _val882;
                }
                iprot.ReadMapEnd();
              }
              isset_metadata = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                // Recipients are read one at a time, and each is a nested GameRef struct read from
                // the same protocol.
                Recipients = new List<Dalrovik.Beast.Games.GameRef>();
                TList _list883 = iprot.ReadListBegin();
                for( int _i884 = 0; _i884 < _list883.Count; ++_i884)
                {
                  Dalrovik.Beast.Games.GameRef _elem885;
                  _elem885 = new Dalrovik.Beast.Games.GameRef();
                  _elem885.Read(iprot);
                  Recipients.Add(_elem885);
                }
                iprot.ReadListEnd();
              }
              isset_recipients = true;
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
      // The checks run only after ReadStructEnd, so the whole struct is consumed before a failure.
      // Every missing field raises the same INVALID_DATA, which does not say which field it was.
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ref)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_metadata)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_recipients)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BroadcastEventRequest");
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
        // Auth must be non-null, because its count goes into the list header before the elements.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter886 in Auth)
        {
          _iter886.Write(oprot);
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
      // Ref and Timestamp below each write a nested struct inline and must be non-null.
      Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      Timestamp.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Type);
      oprot.WriteFieldEnd();
      field.Name = "metadata";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        // The header gives String as both key and value type, plus the entry count. For example,
        // {"a":"1"} writes (String, String, 1), then "a", then "1". Entries go out in the
        // dictionary's enumeration order.
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
        foreach (string _iter887 in Metadata.Keys)
        {
          oprot.WriteString(_iter887);
          // Each value is written right after its key, which is how Read pairs them.
          oprot.WriteString(Metadata[_iter887]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "recipients";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        // Recipients must be non-null. An empty list writes a header with count 0 and no elements.
        oprot.WriteListBegin(new TList(TType.Struct, Recipients.Count));
        foreach (Dalrovik.Beast.Games.GameRef _iter888 in Recipients)
        {
          _iter888.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      // Returns false for null or for any object that is not a BroadcastEventRequest.
      var other = that as BroadcastEventRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // TCollections.Equals compares Auth, Metadata and Recipients element by element.
      return System.Object.Equals(Version, other.Version)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(Timestamp, other.Timestamp)
        && System.Object.Equals(Type, other.Type)
        && TCollections.Equals(Metadata, other.Metadata)
        && TCollections.Equals(Recipients, other.Recipients);
    }

    /// <summary>
    /// Every reference field must be non-null here. The collection hashes come from TCollections to
    /// match the element-wise Equals.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 0;
        // Each field hash is chained with multiply-by-397 and XOR. For example, Version 1 gives
        // 0*397 ^ 1 = 1 at the first step, and the next step gives 397 ^ the Auth hash.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ TCollections.GetHashCode(Auth);
        hash = (hash * 397) ^ AuthToken.GetHashCode();
        hash = (hash * 397) ^ Ref.GetHashCode();
        hash = (hash * 397) ^ Timestamp.GetHashCode();
        hash = (hash * 397) ^ Type.GetHashCode();
        hash = (hash * 397) ^ TCollections.GetHashCode(Metadata);
        hash = (hash * 397) ^ TCollections.GetHashCode(Recipients);
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("BroadcastEventRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Auth: ");
      // Auth, Metadata and Recipients are printed through their own ToString, which shows the
      // collection type rather than its contents.
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(", Ref: ");
      __sb.Append(Ref== null ? "<null>" : Ref.ToString());
      __sb.Append(", Timestamp: ");
      // A null Ref or Timestamp prints as <null>. A null Type or AuthToken prints nothing, because
      // StringBuilder.Append of a null string adds nothing.
      __sb.Append(Timestamp== null ? "<null>" : Timestamp.ToString());
      __sb.Append(", Type: ");
      __sb.Append(Type);
      __sb.Append(", Metadata: ");
      __sb.Append(Metadata);
      __sb.Append(", Recipients: ");
      __sb.Append(Recipients);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
