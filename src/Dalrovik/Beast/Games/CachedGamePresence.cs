/*
 * Pairs a GamePresence with the Timestamp of its last update, plus an optional list of AccountRef
 * links, for transport over a Thrift protocol. Presence and LastUpdated are required: Read throws
 * INVALID_DATA after the struct end if either is absent, and Write always emits them. Links has no
 * presence flag. Write emits field 3 only when Links is non-null, and Read leaves Links null when
 * the field is absent, so a null list and an empty list travel differently.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Collections;

namespace Dalrovik.Beast.Games
{
  public class CachedGamePresence : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public CachedGamePresence()
    {
    }

    /// <summary>
    /// Sets only the two required members. Links stays null, so it is left out of the written
    /// struct until it is assigned.
    /// </summary>
    public CachedGamePresence(GamePresence presence, Dalrovik.Beast.Core.Timestamp lastUpdated) : this()
    {
      this.Presence = presence;
      this.LastUpdated = lastUpdated;
    }

    public GamePresence Presence
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.Timestamp LastUpdated
    {
      get;
      set;
    }

    /// <summary>
    /// Null means the field is not sent. An empty list is written as a list header with count 0 and
    /// reads back as an empty, non-null list.
    /// </summary>
    public List<Dalrovik.Beast.Accounts.AccountRef> Links
    {
      get;
      set;
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      bool isset_presence = false;
      bool isset_lastUpdated = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Presence = new GamePresence();
              Presence.Read(iprot);
              isset_presence = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              LastUpdated = new Dalrovik.Beast.Core.Timestamp();
              LastUpdated.Read(iprot);
              isset_lastUpdated = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // No isset flag is set here because the field is optional. A wrong wire type is
            // skipped, and Links keeps whatever value it had.
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                Links = new List<Dalrovik.Beast.Accounts.AccountRef>();
                Thrift.Protocol.TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  Dalrovik.Beast.Accounts.AccountRef _elem14 = new Dalrovik.Beast.Accounts.AccountRef();
                  _elem14.Read(iprot);
                  Links.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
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
      // Only the two required fields are checked, so a missing Links never fails decoding.
      if (!isset_presence)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_lastUpdated)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CachedGamePresence");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "presence";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Presence.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "lastUpdated";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      LastUpdated.Write(oprot);
      oprot.WriteFieldEnd();
      // This guard is what makes Links optional on the wire. Presence and LastUpdated above are
      // written without such a check, so they must be non-null.
      if (Links != null) {
        field.Name = "links";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Links.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRef _iter15 in Links)
        {
          _iter15.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as CachedGamePresence;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Links is compared through TCollections.Equals. Presence and LastUpdated rely on their own
      // Equals through Object.Equals, which also treats two nulls as equal.
      return System.Object.Equals(Presence, other.Presence)
        && System.Object.Equals(LastUpdated, other.LastUpdated)
        && TCollections.Equals(Links, other.Links);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ Presence.GetHashCode();
        hashcode = (hashcode * 397) ^ LastUpdated.GetHashCode();
        // A null Links contributes 0, so the result is the running hash of Presence and
        // LastUpdated times 397. Hashing still dereferences Presence and LastUpdated.
        hashcode = (hashcode * 397) ^ (Links != null ? TCollections.GetHashCode(Links) : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("CachedGamePresence(");
      __sb.Append(", Presence: ");
      __sb.Append(Presence== null ? "<null>" : Presence.ToString());
      __sb.Append(", LastUpdated: ");
      __sb.Append(LastUpdated== null ? "<null>" : LastUpdated.ToString());
      // Links is printed only when set, and StringBuilder.Append receives the list object itself.
      // The text therefore shows the list's ToString rather than its elements.
      if (Links != null) {
        __sb.Append(", Links: ");
        __sb.Append(Links);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
