/*
 * Carries a request to unsubscribe from a list of rule layers for one game across a Thrift
 * protocol, together with the caller's version, client version and credentials. Read consumes
 * fields in any order, tagged by numeric ID, and skips IDs it does not know or whose wire type
 * does not match. It throws if any of the six fields never arrived. Write emits Version every time
 * and each reference field only when it is non-null, so a null field here makes the receiving Read
 * fail. Equals, GetHashCode and ToString all work over the same six properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.GameRules
{
  /// <summary>
  /// Thrift struct whose six properties are all required on read; instances are mutable, and Read
  /// overwrites them in place.
  /// </summary>
  public class UnsubscribeFromRuleLayersRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// Leaves the reference properties null and Version at 0, ready for Read to fill them or for
    /// the caller to set them.
    /// </summary>
    public UnsubscribeFromRuleLayersRequest() {
    }

    /// <summary>
    /// Stores each argument as given; the lists are held by reference, so later changes to the
    /// caller's lists show up in this request.
    /// </summary>
    public UnsubscribeFromRuleLayersRequest(int version, Dalrovik.Beast.Core.Version clientVersion, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef gameRef, System.Collections.Generic.List<Dalrovik.Beast.GameRules.RuleLayerRef> ruleLayers) : this() {
      this.Version = version;
      this.ClientVersion = clientVersion;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.GameRef = gameRef;
      this.RuleLayers = ruleLayers;
    }

    /// <summary>
    /// Wire field ID 1, type I32. It is a value type, so Write sends it even when it is still the
    /// default 0.
    /// </summary>
    public int Version { get; set; }

    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    /// <summary>
    /// Wire field ID 3, a list of structs. Null and empty are different states: an empty list is
    /// still written and still satisfies Read's required check.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.GameRules.RuleLayerRef> RuleLayers { get; set; }

    /// <summary>
    /// Reads one struct from the protocol, field by field, until the Stop marker. Then it checks
    /// that every required field was seen. Properties read before a failure keep their new values,
    /// so a failed Read can leave the object partly updated.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // One flag per required field, set only when that field arrives with the expected wire type;
      // a mistyped field is skipped and its flag stays false.
      bool isset_version = false;
      bool isset_clientVersion = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_gameRef = false;
      bool isset_ruleLayers = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // The Stop marker is the only way out of the loop. Write ends every struct with it.
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The wire type is checked before reading, because reading an I32 from a field sent as
            // another type would leave the stream out of step.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              // Skip reads past the whole value, including nested structs and lists, so the next
              // ReadFieldBegin starts at the next field.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
              isset_clientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A fresh list is made each time field 3 appears, so if the ID is repeated the last
              // occurrence replaces the earlier ones instead of being appended.
              Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              // The element count comes from the list header, and exactly that many
              // AccountRefLoggedIn structs are read. A count of 0 gives an empty, non-null list.
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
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
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Nested struct: its own Read consumes everything up to its own Stop, so this loop
              // resumes at the next field of this struct.
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.List) {
              RuleLayers = new System.Collections.Generic.List<Dalrovik.Beast.GameRules.RuleLayerRef>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                Dalrovik.Beast.GameRules.RuleLayerRef _elem5;
                _elem5 = new Dalrovik.Beast.GameRules.RuleLayerRef();
                _elem5.Read(iprot);
                RuleLayers.Add(_elem5);
              }
              iprot.ReadListEnd();
              isset_ruleLayers = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown field IDs are skipped, not rejected, so data from a sender with extra fields
            // still parses.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called once for every field consumed, whether it was read or skipped, which keeps
        // protocols that track field nesting balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required checks run only after ReadStructEnd, once all fields have been seen. Each
      // missing field raises the same INVALID_DATA error, so the exception does not say which
      // field was absent.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_clientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_gameRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_ruleLayers)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes the struct as Version followed by each non-null property in ascending field ID order,
    /// then a Stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UnsubscribeFromRuleLayersRequest");
      oprot.WriteStructBegin(struc);
      // A single TField is reused: Name, Type and ID are all reset before each WriteFieldBegin, so
      // the values of one field never carry into the next.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // Null properties are left out. Because Read requires all six, a request with any null
      // property cannot be read back.
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The list header gives the element type and count before the elements. Auth must not
        // change while this loop runs, or the count would not match the written elements.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter6 in Auth)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (AuthToken != null) {
        field.Name = "authToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      if (GameRef != null) {
        field.Name = "gameRef";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        GameRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RuleLayers != null) {
        field.Name = "ruleLayers";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RuleLayers.Count));
        foreach (Dalrovik.Beast.GameRules.RuleLayerRef _iter7 in RuleLayers)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // Ends the field sequence; without it, a reader's loop would run past the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Value equality across all six properties. A non-matching type or null gives false, and the
    /// same reference gives true without comparing fields.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UnsubscribeFromRuleLayersRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A list equals the other side's list only if both are null or both are non-null and
      // TCollections.Equals agrees. So a null list never equals an empty one.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && ((Auth == null && other.Auth == null) || (Auth != null && other.Auth != null && Thrift.Collections.TCollections.Equals(Auth, other.Auth)))
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(GameRef, other.GameRef)
        && ((RuleLayers == null && other.RuleLayers == null) || (RuleLayers != null && other.RuleLayers != null && Thrift.Collections.TCollections.Equals(RuleLayers, other.RuleLayers)));
    }

    /// <summary>
    /// Combines the fields in order with hash = hash * 397 ^ fieldHash. Example: Version 5 with
    /// ClientVersion null gives 0*397^5 = 5, then 5*397^0 = 1985. The unchecked block lets the
    /// multiply wrap instead of throwing on overflow.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (Auth != null ? Thrift.Collections.TCollections.GetHashCode(Auth) : 0);
        hash = (hash * 397) ^ (AuthToken != null ? AuthToken.GetHashCode() : 0);
        hash = (hash * 397) ^ (GameRef != null ? GameRef.GetHashCode() : 0);
        hash = (hash * 397) ^ (RuleLayers != null ? Thrift.Collections.TCollections.GetHashCode(RuleLayers) : 0);
      }
      return hash;
    }

    /// <summary>
    /// Builds a "UnsubscribeFromRuleLayersRequest(Name: value, ...)" string. Version always appears
    /// and null properties are left out, so Version 3 alone prints
    /// "UnsubscribeFromRuleLayersRequest(Version: 3)".
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("UnsubscribeFromRuleLayersRequest(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (ClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientVersion: ");
        __sb.Append(ClientVersion);
      }
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        // Append(object) uses the list's own ToString, not a per-element listing.
        __sb.Append(Auth);
      }
      if (AuthToken != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AuthToken: ");
        __sb.Append(AuthToken);
      }
      if (GameRef != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameRef: ");
        __sb.Append(GameRef);
      }
      if (RuleLayers != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RuleLayers: ");
        __sb.Append(RuleLayers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
