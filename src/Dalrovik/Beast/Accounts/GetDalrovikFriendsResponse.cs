/*
 * Serializes a list of Account items, Friends, as the single required Thrift list field, ID 1.
 * Read walks the list header's count, building one Account per entry that reads itself from the
 * shared protocol. Write writes the header with the list's Count, then has each Account write
 * itself in list order. A null Friends list is omitted on write but must be present on read, so an
 * empty list is what carries zero entries. Equals, GetHashCode and ToString depend only on
 * Friends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Accounts
{
  public class GetDalrovikFriendsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetDalrovikFriendsResponse() {
    }

    public GetDalrovikFriendsResponse(System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account> friends) : this() {
      this.Friends = friends;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account> Friends { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_friends = false;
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
            // Only a List-typed field 1 is accepted. Each element is read in full before the next,
            // so element count and order match the writer's.
            if (field.Type == Thrift.Protocol.TType.List) {
              Friends = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.Account _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.Account();
                _elem2.Read(iprot);
                Friends.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_friends = true;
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
      // Raised after the struct end when no List-typed field 1 was seen; an empty list does not
      // trigger it.
      if (!isset_friends)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDalrovikFriendsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Friends != null) {
        field.Name = "friends";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Friends.Count));
        foreach (Dalrovik.Beast.Accounts.Account _iter3 in Friends)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetDalrovikFriendsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two nulls count as equal. Otherwise both lists must be non-null and match item by item.
      return ((Friends == null && other.Friends == null) || (Friends != null && other.Friends != null && Thrift.Collections.TCollections.Equals(Friends, other.Friends)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With a single field the result is the list's collection hash unchanged, or 0 for null.
        hash = (hash * 397) ^ (Friends != null ? Thrift.Collections.TCollections.GetHashCode(Friends) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetDalrovikFriendsResponse(");
      bool __first = true;
      if (Friends != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Friends: ");
        // Shows the list's type name via List<T>.ToString rather than its entries.
        __sb.Append(Friends);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
