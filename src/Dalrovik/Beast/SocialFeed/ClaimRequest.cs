/*
 * Carries a request built from a version, a list of logged-in account references, an auth token, a
 * game reference, a target id, a count and an optional list of applauder game references, and
 * moves it to and from a Thrift protocol stream. Read fills the properties field by field and,
 * once the struct is consumed, rejects the message if any of the six required fields is absent.
 * Write emits fields 1 to 6 in id order and adds field 7 only when Applauders is set. Equals,
 * GetHashCode and ToString cover the same seven properties and compare and hash the two lists by
 * content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  public class ClaimRequest : TAbstractBase, TBase
  {
    public int Version { get; set; }

    public List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public Dalrovik.Beast.Games.GameRef Ref { get; set; }

    public long TargetId { get; set; }

    /// <summary>
    /// Optional field: it has no constructor parameter and no required check in Read, and Write
    /// leaves it out while it is null, so a message read without field 7 keeps it null.
    /// </summary>
    public List<Dalrovik.Beast.Games.GameRef> Applauders { get; set; }

    public int Count { get; set; }
    public ClaimRequest()
    {
    }

    /// <summary>
    /// Sets every required property but leaves Applauders null, so Write omits field 7 unless
    /// Applauders is assigned afterwards.
    /// </summary>
    public ClaimRequest(int version, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef Ref, long targetId, int count) : this()
    {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Ref = Ref;
      this.TargetId = targetId;
      this.Count = count;
    }

    public void Read (TProtocol iprot)
    {
      // Each required field has one flag, set only when that field arrives with the expected wire
      // type; a field sent with the wrong type is skipped and later counts as missing.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_Ref = false;
      bool isset_targetId = false;
      bool isset_count = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order, and the loop runs until the Stop marker; cases match on
        // field id, so listing case 7 before case 6 has no effect.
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
                // A new list replaces any earlier one, so if field 2 appears twice only the last
                // copy is kept; an empty list still counts as present.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                TList _list52 = iprot.ReadListBegin();
                for( int _i53 = 0; _i53 < _list52.Count; ++_i53)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem54;
                  _elem54 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem54.Read(iprot);
                  Auth.Add(_elem54);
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
              isset_Ref = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
              isset_targetId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // This case sets no flag because Applauders is optional.
          case 7:
            if (field.Type == TType.List) {
              {
                Applauders = new List<Dalrovik.Beast.Games.GameRef>();
                TList _list55 = iprot.ReadListBegin();
                for( int _i56 = 0; _i56 < _list55.Count; ++_i56)
                {
                  Dalrovik.Beast.Games.GameRef _elem57;
                  _elem57 = new Dalrovik.Beast.Games.GameRef();
                  _elem57.Read(iprot);
                  Applauders.Add(_elem57);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Count = iprot.ReadI32();
              isset_count = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped, so a reader still accepts messages that carry fields it does
          // not know.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so the whole struct is consumed before
      // INVALID_DATA is thrown, and any properties read before the failure stay set on this
      // object.
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_Ref)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_targetId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_count)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Auth and Ref are dereferenced here without a null check, so both must be set before writing.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ClaimRequest");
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
        // The list header records the element type and the count, e.g. two accounts give
        // TList(Struct, 2), so the reader knows how many AccountRefLoggedIn structs follow.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter58 in Auth)
        {
          _iter58.Write(oprot);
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
      Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "targetId";
      field.Type = TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetId);
      oprot.WriteFieldEnd();
      field.Name = "count";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Count);
      oprot.WriteFieldEnd();
      // Field 7 is written last and only when set, matching Read, which leaves Applauders null
      // when the field is absent.
      if (Applauders != null)
      {
        field.Name = "applauders";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Applauders.Count));
          foreach (Dalrovik.Beast.Games.GameRef _iter59 in Applauders)
          {
            _iter59.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the field loop in Read, so it must follow the last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as ClaimRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Auth and Applauders get element-wise comparison through TCollections.
      return System.Object.Equals(Version, other.Version)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(TargetId, other.TargetId)
        && System.Object.Equals(Count, other.Count)
        && TCollections.Equals(Applauders, other.Applauders);
    }

    /// <summary>
    /// Each step multiplies the running value by 397 and XORs in the next member's hash, so member
    /// order matters: with Version 2 the value is 2 after the first step (an int hashes to itself)
    /// and 794 XOR the Auth hash after the second; unchecked makes the multiplication wrap on
    /// overflow even in a checked build.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;

      unchecked {
        hashcode = (hashcode * 397) ^ (Version.GetHashCode());
        // This throws if AuthToken is null, or if Ref is null. Auth and Applauders are hashed
        // element-wise through TCollections.
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Auth));
        hashcode = (hashcode * 397) ^ (AuthToken.GetHashCode());
        hashcode = (hashcode * 397) ^ (Ref.GetHashCode());
        hashcode = (hashcode * 397) ^ (TargetId.GetHashCode());
        hashcode = (hashcode * 397) ^ (Count.GetHashCode());
        // Applauders contributes 0 when null, so an instance without field 7 can still be hashed.
        hashcode = (hashcode * 397) ^ (Applauders != null ? TCollections.GetHashCode(Applauders) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Applauders appears in the text only when set, the same condition Write uses for field 7.
    /// </summary>
    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("ClaimRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Auth: ");
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(", Ref: ");
      __sb.Append(Ref== null ? "<null>" : Ref.ToString());
      __sb.Append(", TargetId: ");
      __sb.Append(TargetId);
      __sb.Append(", Count: ");
      __sb.Append(Count);
      if (Applauders != null)
      {
        __sb.Append(", Applauders: ");
        __sb.Append(Applauders);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
