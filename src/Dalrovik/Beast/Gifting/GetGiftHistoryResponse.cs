/*
 * Returns gift history as a required list of GiftHistory structs in field 1. Read builds the list
 * element by element and throws INVALID_DATA if the field never arrives as a list. Write emits a
 * list header carrying the count, followed by each element. Equals compares the lists item by item
 * and GetHashCode hashes their contents, so two responses holding equal histories match.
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
  public class GetGiftHistoryResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGiftHistoryResponse() {
    }

    public GetGiftHistoryResponse(System.Collections.Generic.List<Dalrovik.Beast.Gifting.GiftHistory> history) : this() {
      this.History = history;
    }

    /// <summary>
    /// Read requires this field; an empty list is valid and is written as a header with count 0.
    /// </summary>
    public System.Collections.Generic.List<Dalrovik.Beast.Gifting.GiftHistory> History { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_history = false;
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
              // Replaces any earlier History. The TList header count sets how many elements are
              // read; for example, a count of 2 reads two GiftHistory structs in order.
              History = new System.Collections.Generic.List<Dalrovik.Beast.Gifting.GiftHistory>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Gifting.GiftHistory _elem2;
                _elem2 = new Dalrovik.Beast.Gifting.GiftHistory();
                _elem2.Read(iprot);
                History.Add(_elem2);
              }
              iprot.ReadListEnd();
              // The flag is set only after the full list, including ReadListEnd, has been
              // consumed.
              isset_history = true;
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
      if (!isset_history)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGiftHistoryResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null History omits field 1, so Read would then reject the struct; keep it non-null, even
      // if empty, when the output must read back.
      if (History != null) {
        field.Name = "history";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The element type is written as Struct, which lets a reader skip the list without knowing
        // GiftHistory.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, History.Count));
        foreach (Dalrovik.Beast.Gifting.GiftHistory _iter3 in History)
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
      var other = that as GetGiftHistoryResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Null equals only null; otherwise TCollections compares the two lists' elements.
      return ((History == null && other.History == null) || (History != null && other.History != null && Thrift.Collections.TCollections.Equals(History, other.History)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // The hash is based on content, matching the element-wise Equals above.
        hash = (hash * 397) ^ (History != null ? Thrift.Collections.TCollections.GetHashCode(History) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGiftHistoryResponse(");
      bool __first = true;
      if (History != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("History: ");
        __sb.Append(History);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
