/*
 * Carries a list of Gift records through a Thrift protocol and back. Read walks the incoming
 * struct field by field and rebuilds Gifts from a list of structs, letting each Gift read itself.
 * It rejects the struct if field 1 never arrived. Write emits field 1 only when Gifts is non-null,
 * then the stop marker. Equals and GetHashCode compare and hash the list by content through
 * TCollections, and ToString prints it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Gifting
{
  public class GetSentGiftsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetSentGiftsResponse() {
    }

    public GetSentGiftsResponse(System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift> gifts) : this() {
      this.Gifts = gifts;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift> Gifts { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Set only when field 1 arrives with list type. It is checked after the whole struct is
      // consumed, so an empty list still counts as present.
      bool isset_gifts = false;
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
              // A fresh list replaces any earlier one, so if field 1 repeats, the last occurrence
              // wins. Each element's Read can throw on its own missing fields, which aborts this
              // read partway through the stream.
              Gifts = new System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Gifting.Gift _elem2;
                _elem2 = new Dalrovik.Beast.Gifting.Gift();
                _elem2.Read(iprot);
                Gifts.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_gifts = true;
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
      if (!isset_gifts)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetSentGiftsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Gifts leaves field 1 out entirely, and reading that output back throws INVALID_DATA
      // because Read requires field 1.
      if (Gifts != null) {
        field.Name = "gifts";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Gifts.Count));
        foreach (Dalrovik.Beast.Gifting.Gift _iter3 in Gifts)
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
      var other = that as GetSentGiftsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((Gifts == null && other.Gifts == null) || (Gifts != null && other.Gifts != null && Thrift.Collections.TCollections.Equals(Gifts, other.Gifts)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With one field, the seed 0 times 397 stays 0, so the hash equals the list's content
        // hash, or 0 when Gifts is null.
        hash = (hash * 397) ^ (Gifts != null ? Thrift.Collections.TCollections.GetHashCode(Gifts) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetSentGiftsResponse(");
      bool __first = true;
      if (Gifts != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Gifts: ");
        __sb.Append(Gifts);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
