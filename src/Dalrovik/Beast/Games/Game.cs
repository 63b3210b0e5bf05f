/*
 * Holds the data for one game record and converts it to and from the Thrift wire format through a
 * TProtocol. Read walks the incoming fields by numeric ID, fills the matching properties, and
 * afterwards insists that fields 1 to 8 all arrived with their expected wire types. Write emits
 * those eight unconditionally and fields 9 to 14 only when they are non-null. Equals and
 * GetHashCode compare by value, using TCollections for the three lists. The nested types (GameRef,
 * Version, Timestamp, LocaleInfo, AccountRef, ServiceObjectRef, GameObject) each read and write
 * their own part of the stream.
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
  /// <summary>
  ///* This is top-level data for a game. From here we can get everything we need to
  /// load a game instance, including the list of objects, including runtime.
  /// *</summary>
  public class Game : TAbstractBase, TBase
  {

    /// <summary>
    /// Leaves every property null, so the eight fields that Read requires must be assigned before
    /// Write or GetHashCode is called.
    /// </summary>
    public Game()
    {
    }

    /// <summary>
    /// Fills exactly the eight fields that Read treats as required; Birthday, SessionCount,
    /// LastBackgrounded, LastLoggedOut, GameObjects and CacheVersion stay null and are therefore
    /// left out by Write.
    /// </summary>
    public Game(Dalrovik.Beast.Games.GameRef _ref, string displayName, Dalrovik.Beast.Core.Version clientVersion, Dalrovik.Beast.Core.Timestamp created, Dalrovik.Beast.Core.Timestamp lastPlayed, Dalrovik.Beast.Core.LocaleInfo localeInfo, List<Dalrovik.Beast.Accounts.AccountRef> linkedAccounts, List<Dalrovik.Beast.Core.ServiceObjectRef> objectReferences) : this()
    {
      this.Ref = _ref;
      this.DisplayName = displayName;
      this.ClientVersion = clientVersion;
      this.Created = created;
      this.LastPlayed = lastPlayed;
      this.LocaleInfo = localeInfo;
      this.LinkedAccounts = linkedAccounts;
      this.ObjectReferences = objectReferences;
    }

    /// <summary>
    /// Field 1 on the wire and required by Read; GetHashCode uses it without a null check, so it
    /// must be set before hashing.
    /// </summary>
    public Dalrovik.Beast.Games.GameRef Ref
    {
      get;
      set;
    }

    public string DisplayName
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.Version ClientVersion
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.Timestamp Created
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.Timestamp LastPlayed
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.LocaleInfo LocaleInfo
    {
      get;
      set;
    }

    /// <summary>
    /// Field 7, required. Read creates a fresh list each time the field appears, and Write always
    /// emits it, so it must not be null.
    /// </summary>
    public List<Dalrovik.Beast.Accounts.AccountRef> LinkedAccounts
    {
      get;
      set;
    }

    /// <summary>
    /// Field 9, optional: null means absent, and Write skips it.
    /// </summary>
    public Dalrovik.Beast.Core.Timestamp Birthday
    {
      get;
      set;
    }

    /// <summary>
    /// Field 12, optional; being nullable lets "not sent" (null) stay distinct from a count of
    /// zero.
    /// </summary>
    public int? SessionCount
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.Timestamp LastBackgrounded
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.Timestamp LastLoggedOut
    {
      get;
      set;
    }

    public List<Dalrovik.Beast.Core.ServiceObjectRef> ObjectReferences
    {
      get;
      set;
    }

    /// <summary>
    /// Field 10, optional; each element is decoded and encoded by GameObject's own Read and Write.
    /// </summary>
    public List<GameObject> GameObjects
    {
      get;
      set;
    }

    /// <summary>
    /// Field 11, optional 32-bit integer; null keeps it off the wire.
    /// </summary>
    public int? CacheVersion
    {
      get;
      set;
    }

    /// <summary>
    /// Decodes one struct from iprot into this instance, field by field, until the Stop marker.
    /// Properties are overwritten in place, so reusing an instance keeps any optional value that
    /// the new data does not mention.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // One flag per required field; each is set only when its field arrives with the expected
      // wire type, and all are checked after the loop.
      bool isset_AccountRef = false;
      bool isset_DisplayName = false;
      bool isset_ClientVersion = false;
      bool isset_Created = false;
      bool isset_LastPlayed = false;
      bool isset_LocaleInfo = false;
      bool isset_LinkedAccounts = false;
      bool isset_ObjectReferences = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // A Stop-typed header marks the end of the struct; Write's WriteFieldStop produces it.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field whose wire type does not match is skipped rather than read, so its flag
            // stays false and, for a required field like this one, Read throws INVALID_DATA at the
            // end.
            if (field.Type == TType.Struct) {
              this.Ref = new Dalrovik.Beast.Games.GameRef();
              this.Ref.Read(iprot);
              isset_AccountRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              this.DisplayName = iprot.ReadString();
              isset_DisplayName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              this.ClientVersion = new Dalrovik.Beast.Core.Version();
              this.ClientVersion.Read(iprot);
              isset_ClientVersion = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              this.Created = new Dalrovik.Beast.Core.Timestamp();
              this.Created.Read(iprot);
              isset_Created = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              this.LastPlayed = new Dalrovik.Beast.Core.Timestamp();
              this.LastPlayed.Read(iprot);
              isset_LastPlayed = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              this.LocaleInfo = new Dalrovik.Beast.Core.LocaleInfo();
              this.LocaleInfo.Read(iprot);
              isset_LocaleInfo = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so if ID 7 appears twice only the last
                // occurrence is kept.
                this.LinkedAccounts = new List<Dalrovik.Beast.Accounts.AccountRef>();
                TList _list15 = iprot.ReadListBegin();
                // The element count comes from the list header; each AccountRef then reads its own
                // nested struct in sequence.
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  Dalrovik.Beast.Accounts.AccountRef _elem17 = new Dalrovik.Beast.Accounts.AccountRef();
                  _elem17.Read(iprot);
                  this.LinkedAccounts.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
              isset_LinkedAccounts = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Optional fields set no flag, so their absence never causes an exception; they simply
          // keep whatever value they held before.
          case 9:
            if (field.Type == TType.Struct) {
              this.Birthday = new Dalrovik.Beast.Core.Timestamp();
              this.Birthday.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              this.SessionCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              this.LastBackgrounded = new Dalrovik.Beast.Core.Timestamp();
              this.LastBackgrounded.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              this.LastLoggedOut = new Dalrovik.Beast.Core.Timestamp();
              this.LastLoggedOut.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Placement in the switch has no effect: dispatch is by field ID, and Write emits ID 8
          // right after ID 7.
          case 8:
            if (field.Type == TType.List) {
              {
                this.ObjectReferences = new List<Dalrovik.Beast.Core.ServiceObjectRef>();
                TList _list18 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
                {
                  Dalrovik.Beast.Core.ServiceObjectRef _elem20 = new Dalrovik.Beast.Core.ServiceObjectRef();
                  _elem20.Read(iprot);
                  this.ObjectReferences.Add(_elem20);
                }
                iprot.ReadListEnd();
              }
              isset_ObjectReferences = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                this.GameObjects = new List<GameObject>();
                TList _list21 = iprot.ReadListBegin();
                for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
                {
                  GameObject _elem23 = new GameObject();
                  _elem23.Read(iprot);
                  this.GameObjects.Add(_elem23);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              this.CacheVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped according to their wire type, so data carrying extra fields
          // still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after the whole struct has been consumed, so the stream is
      // positioned past it even when an exception follows, and this instance keeps every field
      // read so far.
      if (!isset_AccountRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_DisplayName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ClientVersion)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_Created)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_LastPlayed)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_LocaleInfo)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_LinkedAccounts)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ObjectReferences)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Encodes the instance as a struct named Game. Fields 1 to 8 are written unconditionally, so
    /// they must all be set beforehand; the rest follow in ID order 9 to 14 and appear only when
    /// non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Game");
      oprot.WriteStructBegin(struc);
      // A single TField is reused; its name, type and ID are overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      field.Name = "ref";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "displayName";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.DisplayName);
      oprot.WriteFieldEnd();
      field.Name = "clientVersion";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      this.ClientVersion.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "created";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      this.Created.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "lastPlayed";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      this.LastPlayed.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "localeInfo";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      this.LocaleInfo.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "linkedAccounts";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and the current Count, which Read later uses as
        // its loop bound, so the list must not change while this loop runs.
        oprot.WriteListBegin(new TList(TType.Struct, this.LinkedAccounts.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRef _iter24 in this.LinkedAccounts)
        {
          _iter24.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "objectReferences";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, this.ObjectReferences.Count));
        foreach (Dalrovik.Beast.Core.ServiceObjectRef _iter25 in this.ObjectReferences)
        {
          _iter25.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      // A null optional field produces no bytes at all, which Read treats as absence and leaves
      // that property untouched.
      if (this.Birthday != null) {
        field.Name = "birthday";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        this.Birthday.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.GameObjects != null) {
        field.Name = "gameObjects";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, this.GameObjects.Count));
          foreach (GameObject _iter26 in this.GameObjects)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (this.CacheVersion != null) {
        field.Name = "cacheVersion";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        // Value cannot throw here because the enclosing check excludes null.
        oprot.WriteI32(this.CacheVersion.Value);
        oprot.WriteFieldEnd();
      }
      if (this.SessionCount != null) {
        field.Name = "sessionCount";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.SessionCount.Value);
        oprot.WriteFieldEnd();
      }
      if (this.LastBackgrounded != null) {
        field.Name = "lastBackgrounded";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        this.LastBackgrounded.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (this.LastLoggedOut != null) {
        field.Name = "lastLoggedOut";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        this.LastLoggedOut.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Value equality over all fourteen properties. Object.Equals treats two nulls as equal and a
    /// null against a non-null as unequal; the lists go through TCollections so their contents are
    /// compared rather than their references.
    /// </summary>
    public override bool Equals(object that)
    {
      var other = that as Game;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Ref, other.Ref)
        && System.Object.Equals(DisplayName, other.DisplayName)
        && System.Object.Equals(ClientVersion, other.ClientVersion)
        && System.Object.Equals(Created, other.Created)
        && System.Object.Equals(LastPlayed, other.LastPlayed)
        && System.Object.Equals(LocaleInfo, other.LocaleInfo)
        && TCollections.Equals(LinkedAccounts, other.LinkedAccounts)
        && System.Object.Equals(Birthday, other.Birthday)
        && System.Object.Equals(SessionCount, other.SessionCount)
        && System.Object.Equals(LastBackgrounded, other.LastBackgrounded)
        && System.Object.Equals(LastLoggedOut, other.LastLoggedOut)
        && TCollections.Equals(ObjectReferences, other.ObjectReferences)
        && TCollections.Equals(GameObjects, other.GameObjects)
        && System.Object.Equals(CacheVersion, other.CacheVersion);
    }

    /// <summary>
    /// Folds each property into an accumulator by multiplying by 397 and XOR-ing in the next hash,
    /// in the same property order Equals uses. Example: if Ref hashes to 5 and DisplayName to 3,
    /// the first step gives (0*397)^5 = 5 and the second 5*397 = 1985, then 1985^3 = 1986.
    /// unchecked makes the multiplication wrap on overflow even in a checked build.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ Ref.GetHashCode();
        hashcode = (hashcode * 397) ^ (DisplayName.GetHashCode());
        hashcode = (hashcode * 397) ^ (ClientVersion.GetHashCode());
        hashcode = (hashcode * 397) ^ (Created.GetHashCode());
        hashcode = (hashcode * 397) ^ (LastPlayed.GetHashCode());
        hashcode = (hashcode * 397) ^ (LocaleInfo.GetHashCode());
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(LinkedAccounts);
        // Optional properties contribute 0 when null, so records that omit them still hash.
        hashcode = (hashcode * 397) ^ ((Birthday == null) ? 0 : Birthday.GetHashCode());
        hashcode = (hashcode * 397) ^ ((SessionCount == null) ? 0 : SessionCount.GetHashCode());
        hashcode = (hashcode * 397) ^ ((LastBackgrounded == null) ? 0 : LastBackgrounded.GetHashCode());
        hashcode = (hashcode * 397) ^ ((LastLoggedOut == null) ? 0 : LastLoggedOut.GetHashCode());
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(ObjectReferences);
        hashcode = (hashcode * 397) ^ ((GameObjects == null) ? 0 : TCollections.GetHashCode(GameObjects));
        hashcode = (hashcode * 397) ^ ((CacheVersion == null) ? 0 : CacheVersion.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Builds a readable summary: the required fields are always listed and the optional ones only
    /// when non-null. Lists are passed to StringBuilder.Append(object), which uses each list's own
    /// ToString.
    /// </summary>
    public override string ToString() {
      var __sb = new StringBuilder("Game(");
      __sb.Append(", Ref: ");
      __sb.Append(this.Ref == null ? "<null>" : this.Ref.ToString());
      __sb.Append(", DisplayName: ");
      __sb.Append(this.DisplayName);
      __sb.Append(", ClientVersion: ");
      __sb.Append(this.ClientVersion== null ? "<null>" : this.ClientVersion.ToString());
      __sb.Append(", Created: ");
      __sb.Append(this.Created== null ? "<null>" : this.Created.ToString());
      __sb.Append(", LastPlayed: ");
      __sb.Append(this.LastPlayed== null ? "<null>" : this.LastPlayed.ToString());
      __sb.Append(", LocaleInfo: ");
      __sb.Append(this.LocaleInfo== null ? "<null>" : this.LocaleInfo.ToString());
      __sb.Append(", LinkedAccounts: ");
      __sb.Append(this.LinkedAccounts);
      if (this.Birthday != null) {
        __sb.Append(", Birthday: ");
        __sb.Append(this.Birthday== null ? "<null>" : this.Birthday.ToString());
      }
      if (this.SessionCount != null) {
        __sb.Append(", SessionCount: ");
        __sb.Append(this.SessionCount);
      }
      if (this.LastBackgrounded != null) {
        __sb.Append(", LastBackgrounded: ");
        __sb.Append(this.LastBackgrounded== null ? "<null>" : this.LastBackgrounded.ToString());
      }
      if (this.LastLoggedOut != null) {
        __sb.Append(", LastLoggedOut: ");
        __sb.Append(this.LastLoggedOut== null ? "<null>" : this.LastLoggedOut.ToString());
      }
      __sb.Append(", ObjectReferences: ");
      __sb.Append(this.ObjectReferences);
      if (this.GameObjects != null) {
        __sb.Append(", GameObjects: ");
        __sb.Append(this.GameObjects);
      }
      if (this.CacheVersion != null) {
        __sb.Append(", CacheVersion: ");
        __sb.Append(this.CacheVersion);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
