/*
 * Carries a session event for a game together with the caller's credentials over a Thrift
 * protocol. All five fields are required. Read records each field it accepts in an isset flag and
 * throws TProtocolException with INVALID_DATA after the struct ends if any is missing. Write emits
 * every field without null checks, so Auth, AuthToken and Ref must be set before writing. Fields
 * with unknown IDs or unexpected wire types are skipped while reading, and Equals compares Auth
 * through TCollections instead of by list reference.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GameSessionEventRequest : TAbstractBase, TBase {

    public GameSessionEventRequest() {
    }

    /// <summary>
    /// The parameter is named _ref because ref is a C# keyword; it fills the Ref property that is
    /// written as field 4.
    /// </summary>
    public GameSessionEventRequest(int version, List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, GameRef _ref, GameSessionEvent sessionEvent) : this() {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Ref = _ref;
      this.SessionEvent = sessionEvent;
    }

    public int Version { get; set; }

    public List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public GameRef Ref { get; set; }

    public GameSessionEvent SessionEvent { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset__ref = false;
      bool isset_sessionEvent = false;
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
                // A new list replaces any previous Auth before elements are appended, so reading
                // into a reused instance does not accumulate entries from an earlier Read.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                TList authList = iprot.ReadListBegin();
                // The element count comes from the list header, and each element is read as a full
                // AccountRefLoggedIn struct. A header count of 0 leaves Auth empty but still sets
                // isset_auth, so an empty list is valid while an absent one is not.
                for( int authIndex = 0; authIndex < authList.Count; ++authIndex)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn authElem;
                  authElem = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  authElem.Read(iprot);
                  Auth.Add(authElem);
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
              Ref = new GameRef();
              Ref.Read(iprot);
              isset__ref = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // The I32 is cast straight to the enum, which C# does not check, so a value outside
              // the declared members is stored as is.
              SessionEvent = (GameSessionEvent)iprot.ReadI32();
              isset_sessionEvent = true;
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
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset__ref)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sessionEvent)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameSessionEventRequest");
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
        // The list header records element type Struct and Auth.Count, which is what the read side
        // uses to know how many AccountRefLoggedIn structs follow.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn authItem in Auth)
        {
          authItem.Write(oprot);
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
      field.Name = "ref";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "sessionEvent";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      // The enum is written as its underlying int, the inverse of the cast in Read.
      oprot.WriteI32((int)SessionEvent);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GameSessionEventRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      // Version and SessionEvent are value types, so Object.Equals compares their values; Auth
      // goes through TCollections.Equals.
      return System.Object.Equals(Version, other.Version) && 
        TCollections.Equals(Auth, other.Auth) && 
        System.Object.Equals(AuthToken, other.AuthToken) && 
        System.Object.Equals(Ref, other.Ref) && 
        System.Object.Equals(SessionEvent, other.SessionEvent);
    }

    /// <summary>
    /// AuthToken and Ref are dereferenced here, so both must be non-null to hash.
    /// </summary>
    public override int GetHashCode() {
      // For example, with Version 2 the first step gives 0*397 XOR 2 = 2, and the second gives 794
      // XOR the hash of Auth. Each later field is folded in the same way, wrapping on overflow.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Auth));
        hashcode = (hashcode * 397) ^ (AuthToken.GetHashCode());
        hashcode = (hashcode * 397) ^ (Ref.GetHashCode());
        hashcode = (hashcode * 397) ^ (SessionEvent.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Auth is appended through StringBuilder.Append(object), so the text shows the list's own
    /// ToString rather than its elements.
    /// </summary>
    public override string ToString() {
      StringBuilder sb = new StringBuilder("GameSessionEventRequest(");
      sb.Append(", Version: ");
      sb.Append(Version);
      sb.Append(", Auth: ");
      sb.Append(Auth);
      sb.Append(", AuthToken: ");
      sb.Append(AuthToken);
      sb.Append(", Ref: ");
      sb.Append(Ref== null ? "<null>" : Ref.ToString());
      sb.Append(", SessionEvent: ");
      sb.Append(SessionEvent);
      sb.Append(")");
      return sb.ToString();
    }

  }

}
