/*
 * Carries, for one social group reference, a version number, a sender game reference, a list of
 * logged-in account references, a token string and a 64-bit target event sequence. All six fields
 * are required by Read, which throws INVALID_DATA once the struct is consumed if any is absent or
 * mistyped. Write emits them in ID order, always including the two numeric fields and omitting
 * null references. Equals, GetHashCode and ToString cover all six properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class ModerateChatRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ModerateChatRequest() {
    }

    /// <summary>
    /// Assigns all six properties directly. The parameterless constructor instead leaves Version
    /// and TargetEventSequence at 0 and the references null.
    /// </summary>
    public ModerateChatRequest(int version, Dalrovik.Beast.SocialGroups.SocialGroupRef groupRef, Dalrovik.Beast.Games.GameRef sender, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, long targetEventSequence) : this() {
      this.Version = version;
      this.GroupRef = groupRef;
      this.Sender = sender;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.TargetEventSequence = targetEventSequence;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.SocialGroups.SocialGroupRef GroupRef { get; set; }

    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    /// <summary>
    /// Field 6 on the wire, typed I64. Unlike the reference fields it has no null state, so it is
    /// written even when it is 0.
    /// </summary>
    public long TargetEventSequence { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Six flags, one per field, all of which must be true after the loop. A field with a
      // matching ID but another wire type is skipped and leaves its flag false.
      bool isset_version = false;
      bool isset_groupRef = false;
      bool isset_sender = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_targetEventSequence = false;
      Thrift.Protocol.TField field;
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
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GroupRef = new Dalrovik.Beast.SocialGroups.SocialGroupRef();
              GroupRef.Read(iprot);
              isset_groupRef = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Sender = new Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Each field 4 occurrence starts a new list, so a repeated field keeps only its last
            // list. A header count of 0 still marks the field as present.
            if (field.Type == Thrift.Protocol.TType.List) {
              Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The loop bound is the count from the list header. Each element is a fresh
              // AccountRefLoggedIn filled by its own Read, in stream order.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                _elem2.Read(iprot);
                Auth.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // The sequence is accepted only as I64. An I32 value under ID 6 is skipped, and the
            // struct then fails the required check.
            if (field.Type == Thrift.Protocol.TType.I64) {
              TargetEventSequence = iprot.ReadI64();
              isset_targetEventSequence = true;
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
      // The checks run in ID order after ReadStructEnd, so the stream is fully consumed first. The
      // exception does not name the missing field.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_groupRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_targetEventSequence)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModerateChatRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // Null references are omitted rather than written, and Read then rejects the result as
      // missing a required field.
      if (GroupRef != null) {
        field.Name = "groupRef";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        GroupRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Sender != null) {
        field.Name = "sender";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Sender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // The list header records Struct elements and Auth.Count, which is the bound Read uses to
        // decode the same number of elements.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter3 in Auth)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (AuthToken != null) {
        field.Name = "authToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      // TargetEventSequence is written unconditionally as the last field before Stop, which keeps
      // the IDs ascending.
      field.Name = "targetEventSequence";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetEventSequence);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ModerateChatRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Auth is compared by content through TCollections.Equals; two null lists are equal, and one
      // null list makes the instances unequal. TargetEventSequence and Version compare by value.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(GroupRef, other.GroupRef)
        && System.Object.Equals(Sender, other.Sender)
        && ((Auth == null && other.Auth == null) || (Auth != null && other.Auth != null && Thrift.Collections.TCollections.Equals(Auth, other.Auth)))
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(TargetEventSequence, other.TargetEventSequence);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (GroupRef != null ? GroupRef.GetHashCode() : 0);
        hash = (hash * 397) ^ (Sender != null ? Sender.GetHashCode() : 0);
        hash = (hash * 397) ^ (Auth != null ? Thrift.Collections.TCollections.GetHashCode(Auth) : 0);
        hash = (hash * 397) ^ (AuthToken != null ? AuthToken.GetHashCode() : 0);
        // long.GetHashCode folds the high 32 bits into the low 32 by XOR, so a sequence of 5
        // contributes 5 and one of 2^32 contributes 1. That value is XORed into the running hash
        // times 397, with wraparound.
        hash = (hash * 397) ^ TargetEventSequence.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ModerateChatRequest(");
      bool __first = true;
      // Version prints first and clears __first, so every following part, including the
      // always-present TargetEventSequence, is preceded by a comma.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (GroupRef != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GroupRef: ");
        __sb.Append(GroupRef);
      }
      if (Sender != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sender: ");
        __sb.Append(Sender);
      }
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        // Auth is appended as a List object, so the text shows its type name, not its elements.
        __sb.Append(Auth);
      }
      if (AuthToken != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AuthToken: ");
        __sb.Append(AuthToken);
      }
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TargetEventSequence: ");
      __sb.Append(TargetEventSequence);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
