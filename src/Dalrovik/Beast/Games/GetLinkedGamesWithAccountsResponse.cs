/*
 * Carries two lists, Games and Accounts, across a Thrift protocol. Read walks the incoming struct
 * field by field, fills each list from field IDs 1 and 2, and throws INVALID_DATA if either field
 * never arrived. Write emits each non-null list as a list of structs and ends with a stop marker.
 * Because Read requires both lists, both must be non-null when writing if the output is to pass
 * Read's check. Equals and GetHashCode work from the list contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GetLinkedGamesWithAccountsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetLinkedGamesWithAccountsResponse() {
    }

    /// <summary>
    /// Assigns the caller's list references directly, so later changes the caller makes to those
    /// lists show up in this response.
    /// </summary>
    public GetLinkedGamesWithAccountsResponse(System.Collections.Generic.List<Dalrovik.Beast.Games.Game> games, System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account> accounts) : this() {
      this.Games = games;
      this.Accounts = accounts;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.Game> Games { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account> Accounts { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Presence flags for the two required fields, checked only after the stop marker has been
      // read.
      bool isset_games = false;
      bool isset_accounts = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header; a Stop type marks the end of the struct and is the
        // loop's normal exit.
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 of the wrong wire type is skipped, and its flag stays false, so Read still
            // throws unless a list-typed field 1 also arrives.
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list is built each time field 1 appears, so a repeated field replaces the
              // earlier list instead of adding to it; a count of 0 gives an empty list that still
              // counts as present.
              Games = new System.Collections.Generic.List<Dalrovik.Beast.Games.Game>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.Game _elem2;
                _elem2 = new Dalrovik.Beast.Games.Game();
                _elem2.Read(iprot);
                Games.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_games = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              Accounts = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                Dalrovik.Beast.Accounts.Account _elem5;
                _elem5 = new Dalrovik.Beast.Accounts.Account();
                _elem5.Read(iprot);
                Accounts.Add(_elem5);
              }
              iprot.ReadListEnd();
              isset_accounts = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, which leaves the stream at the next field header.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Runs after ReadStructEnd, so the whole struct is consumed before failing; either list
      // missing alone is enough to throw.
      if (!isset_games)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_accounts)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetLinkedGamesWithAccountsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null list is omitted entirely rather than written empty; the same TField object is
      // reused for each header.
      if (Games != null) {
        field.Name = "games";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header states the Struct element type and the count up front, so Games must not
        // change during the loop; foreach would throw if it did.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Games.Count));
        foreach (Dalrovik.Beast.Games.Game _iter6 in Games)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Accounts != null) {
        field.Name = "accounts";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Accounts.Count));
        foreach (Dalrovik.Beast.Accounts.Account _iter7 in Accounts)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetLinkedGamesWithAccountsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two nulls count as equal, a null against a non-null as unequal, and two non-null lists are
      // compared by contents through TCollections.Equals.
      return ((Games == null && other.Games == null) || (Games != null && other.Games != null && Thrift.Collections.TCollections.Equals(Games, other.Games)))
        && ((Accounts == null && other.Accounts == null) || (Accounts != null && other.Accounts != null && Thrift.Collections.TCollections.Equals(Accounts, other.Accounts)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies the running hash by 397 and XORs in the next field, with a null
        // list contributing 0; when both lists are null the result is 0.
        hash = (hash * 397) ^ (Games != null ? Thrift.Collections.TCollections.GetHashCode(Games) : 0);
        hash = (hash * 397) ^ (Accounts != null ? Thrift.Collections.TCollections.GetHashCode(Accounts) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetLinkedGamesWithAccountsResponse(");
      bool __first = true;
      // Only non-null lists are printed, and __first decides whether a comma separator comes
      // first.
      if (Games != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Games: ");
        __sb.Append(Games);
      }
      if (Accounts != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Accounts: ");
        __sb.Append(Accounts);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
