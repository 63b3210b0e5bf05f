/*
 * Defines two Thrift structs: a game's presence record and an optional wrapper around it, each
 * reading and writing itself field by field through a TProtocol. GamePresence has five required
 * fields (ids 1 to 5) and two optional ones (ids 6 and 7). Its Read rejects input that lacks any
 * required field, and its Write emits the optional ones only when they are set. GamePresenceOrNil
 * holds an optional GamePresence and an optional list of AccountRef values, and hands nested
 * values to their own Read and Write. Both types define equality, hashing and a text form over all
 * their properties.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  /// <summary>
  /// On the wire, ids 1 to 5 must be present; ids 6 and 7 may be absent, in which case
  /// OnlineTtlSeconds and ClientVersion stay null.
  /// </summary>
  public class GamePresence : TBase
  {
    public GameRef Ref { get; set; }
    public string CachedState { get; set; }
    public Dalrovik.Beast.Presence.PresenceState State { get; set; }
    public Dalrovik.Beast.Core.Timestamp LastModified { get; set; }
    /// <summary>
    /// Display name.
    /// </summary>
    public string DisplayName { get; set; }
    /// <summary>
    /// Optional.
    /// </summary>
    public int? OnlineTtlSeconds { get; set; }
    /// <summary>
    /// Optional.
    /// </summary>
    public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

    public GamePresence() {
    }

    /// <summary>
    /// Sets only the five required fields. OnlineTtlSeconds and ClientVersion stay null, so Write
    /// omits them until they are assigned.
    /// </summary>
    public GamePresence(GameRef _ref, string cachedState, Dalrovik.Beast.Presence.PresenceState state, Dalrovik.Beast.Core.Timestamp lastModified, string displayName) : this() {
      this.Ref = _ref;
      this.CachedState = cachedState;
      this.State = state;
      this.LastModified = lastModified;
      this.DisplayName = displayName;
    }

    /// <summary>
    /// Consumes one struct by looping over field headers until a Stop marker, matching each on
    /// field id and expected wire type. A field with an unknown id or an unexpected type is passed
    /// to TProtocolUtil.Skip, which keeps the stream aligned for the next header. A repeated id
    /// overwrites the value read earlier.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Only ids 1 to 5 get flags; ids 6 and 7 need no tracking because their absence is allowed.
      bool isset_ref = false;
      bool isset_cachedState = false;
      bool isset_state = false;
      bool isset_lastModified = false;
      bool isset_displayName = false;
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
            if (field.Type == TType.Struct) {
              Ref = new GameRef();
              Ref.Read(iprot);
              isset_ref = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              CachedState = iprot.ReadString();
              isset_cachedState = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The raw int is cast with no range check, so an unlisted number still becomes a
              // PresenceState value outside the named members.
              State = (Dalrovik.Beast.Presence.PresenceState)iprot.ReadI32();
              isset_state = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              LastModified = new Dalrovik.Beast.Core.Timestamp();
              LastModified.Read(iprot);
              isset_lastModified = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              DisplayName = iprot.ReadString();
              isset_displayName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              OnlineTtlSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ClientVersion = new Dalrovik.Beast.Core.Version();
              ClientVersion.Read(iprot);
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
      // These checks run only after ReadStructEnd, so the whole struct is consumed before any
      // throw. Properties already assigned stay set on this instance.
      if (!isset_ref)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_cachedState)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_state)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lastModified)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_displayName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes ids 1 to 5 in order unconditionally, then ids 6 and 7 only when non-null. It ends
    /// with the Stop marker that Read's loop waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GamePresence");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every header; Name, Type and ID are all reset before each
      // WriteFieldBegin.
      TField field = new TField();
      field.Name = "ref";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "cachedState";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(CachedState);
      oprot.WriteFieldEnd();
      field.Name = "state";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
      field.Name = "lastModified";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      LastModified.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "displayName";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DisplayName);
      oprot.WriteFieldEnd();
      if (OnlineTtlSeconds != null) {
        field.Name = "onlineTtlSeconds";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The cast unwraps the nullable; the enclosing check guarantees it has a value.
        oprot.WriteI32((int)OnlineTtlSeconds);
        oprot.WriteFieldEnd();
      }
      if (ClientVersion != null) {
        field.Name = "clientVersion";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares every property with Object.Equals, which treats two nulls as equal and otherwise
    /// defers to the first value's Equals. State is boxed and compared by value.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as GamePresence;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(CachedState, other.CachedState)
        && System.Object.Equals(State, other.State)
        && System.Object.Equals(LastModified, other.LastModified)
        && System.Object.Equals(DisplayName, other.DisplayName)
        && System.Object.Equals(OnlineTtlSeconds, other.OnlineTtlSeconds)
        && System.Object.Equals(ClientVersion, other.ClientVersion);
    }

    /// <summary>
    /// Folds in each property by multiplying by 397 and then XOR-ing, and unchecked lets the
    /// product wrap. Starting from 0, the first step yields Ref's hash. If that hash were 5 and
    /// CachedState's were 7, the second step gives 5*397 = 1985, then 1985 XOR 7 = 1990. Optional
    /// properties contribute 0 when unset.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Ref.GetHashCode());
        hashcode = (hashcode * 397) ^ (CachedState.GetHashCode());
        hashcode = (hashcode * 397) ^ ((int) State);
        hashcode = (hashcode * 397) ^ (LastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (DisplayName.GetHashCode());
        hashcode = (hashcode * 397) ^ ((OnlineTtlSeconds.HasValue) ? OnlineTtlSeconds.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((ClientVersion != null) ? ClientVersion.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GamePresence(");
      __sb.Append(", Ref: ");
      __sb.Append(Ref == null ? "<null>" : Ref.ToString());
      __sb.Append(", CachedState: ");
      __sb.Append(CachedState);
      __sb.Append(", State: ");
      __sb.Append(State);
      __sb.Append(", LastModified: ");
      __sb.Append(LastModified== null ? "<null>" : LastModified.ToString());
      __sb.Append(", DisplayName: ");
      __sb.Append(DisplayName);
      // Optional properties appear in the text only when set.
      if (OnlineTtlSeconds != null) {
        __sb.Append(", OnlineTtlSeconds: ");
        __sb.Append(OnlineTtlSeconds);
      }
      if (ClientVersion != null) {
        __sb.Append(", ClientVersion: ");
        __sb.Append(ClientVersion== null ? "<null>" : ClientVersion.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

  /// <summary>
  /// Both properties are optional. An empty struct decodes to an instance whose Presence and Links
  /// are null, and absence never makes Read throw.
  /// </summary>
  public class GamePresenceOrNil : TBase
  {
    public GamePresence Presence { get; set; }
    public List<Dalrovik.Beast.Accounts.AccountRef> Links { get; set; }

    public GamePresenceOrNil() {
    }

    /// <summary>
    /// Uses the same loop as GamePresence.Read but has no required-field checks. The nested
    /// GamePresence.Read can still throw if the inner struct lacks its required fields.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Presence = new GamePresence();
              Presence.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // A new list replaces any earlier one, so a repeated id 2 keeps only the last list
              // read.
              Links = new List<Dalrovik.Beast.Accounts.AccountRef>();
              TList _list10 = iprot.ReadListBegin();
              // Reads exactly the count given in the list header. The header's element type isn't
              // checked, and every element is read as an AccountRef struct.
              for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
              {
                Dalrovik.Beast.Accounts.AccountRef _elem12;
                _elem12 = new Dalrovik.Beast.Accounts.AccountRef();
                _elem12.Read(iprot);
                Links.Add(_elem12);
              }
              iprot.ReadListEnd();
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
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GamePresenceOrNil");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null property is left out entirely and reads back as null. An empty Links list is
      // written with count 0 and reads back as an empty list.
      if (Presence != null) {
        field.Name = "presence";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Presence.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Links != null) {
        field.Name = "links";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header declares Struct elements and the current count, which Read uses to know how
        // many AccountRef values follow.
        oprot.WriteListBegin(new TList(TType.Struct, Links.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRef _iter13 in Links)
        {
          _iter13.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GamePresenceOrNil;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Links goes through TCollections.Equals rather than relying on List's own Equals, which
      // only compares references.
      return System.Object.Equals(Presence, other.Presence)
        && TCollections.Equals(Links, other.Links);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((Presence != null) ? Presence.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((Links != null) ? TCollections.GetHashCode(Links) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GamePresenceOrNil(");
      // __first decides whether a separator is needed, so the text has no leading comma when
      // Presence is absent.
      bool __first = true;
      if (Presence != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Presence: ");
        __sb.Append(Presence== null ? "<null>" : Presence.ToString());
      }
      if (Links != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Links: ");
        __sb.Append(Links);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }


}
