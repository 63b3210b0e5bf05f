/*
 * Holds the list of unsubscription strings that the push service returns, and moves it to and from
 * a Thrift protocol stream. Read walks the struct's fields until the Stop marker and rebuilds the
 * list from field 1. It rejects any message in which that field is absent. Write emits field 1
 * only when the list is non-null. Equals, GetHashCode and ToString all treat a null list and an
 * empty list as different values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Push
{
  public class GetSubscriptionsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetSubscriptionsResponse() {
    }

    /// <summary>
    /// Stores the caller's list reference as is, so later changes to that list show up in this
    /// response and in what Write sends.
    /// </summary>
    public GetSubscriptionsResponse(System.Collections.Generic.List<string> unsubscriptions) : this() {
      this.Unsubscriptions = unsubscriptions;
    }

    public System.Collections.Generic.List<string> Unsubscriptions { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Field 1 is required. If this flag is still false once the struct ends, Read throws
      // INVALID_DATA.
      bool isset_unsubscriptions = false;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              // Each occurrence of field 1 replaces the list rather than appending to it, so if
              // the field arrives twice only the second list's elements remain.
              Unsubscriptions = new System.Collections.Generic.List<string>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                string _elem2;
                _elem2 = iprot.ReadString();
                Unsubscriptions.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_unsubscriptions = true;
            } else {
              // A field 1 with a non-list wire type is skipped and does not count as present, so
              // the required check below still fails.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Unknown field IDs are skipped whole, so structs that carry extra fields still read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_unsubscriptions)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSubscriptionsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null list writes no field at all. Reading that output back then throws INVALID_DATA,
      // because field 1 is required.
      if (Unsubscriptions != null) {
        field.Name = "unsubscriptions";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Unsubscriptions.Count));
        foreach (string _iter3 in Unsubscriptions)
        {
          oprot.WriteString(_iter3);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetSubscriptionsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((Unsubscriptions == null && other.Unsubscriptions == null) || (Unsubscriptions != null && other.Unsubscriptions != null && Thrift.Collections.TCollections.Equals(Unsubscriptions, other.Unsubscriptions)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With one field the hash is (0*397) XOR the list hash. That is the collection hash from
        // TCollections, or 0 when the list is null.
        hash = (hash * 397) ^ (Unsubscriptions != null ? Thrift.Collections.TCollections.GetHashCode(Unsubscriptions) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetSubscriptionsResponse(");
      bool __first = true;
      if (Unsubscriptions != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unsubscriptions: ");
        // Appends the List's own ToString text, which is its type name, not its elements.
        __sb.Append(Unsubscriptions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
