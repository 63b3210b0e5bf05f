/*
 * Bundles three lists, Sent and Pending of Gift and History of GiftHistory, with a 64-bit
 * SequenceId, for a Thrift protocol. Read rebuilds each list by creating one element per header
 * count and letting it read itself. It reads SequenceId as an I64 and throws INVALID_DATA unless
 * all four fields arrived. Write emits the non-null lists and always emits SequenceId, since a
 * long cannot be null. Equals and GetHashCode compare lists by content and SequenceId by value.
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
  public class GiftCenter : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GiftCenter() {
    }

    public GiftCenter(System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift> sent, System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift> pending, System.Collections.Generic.List<Dalrovik.Beast.Gifting.GiftHistory> history, long sequenceId) : this() {
      this.Sent = sent;
      this.Pending = pending;
      this.History = history;
      this.SequenceId = sequenceId;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift> Sent { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift> Pending { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Gifting.GiftHistory> History { get; set; }

    public long SequenceId { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_sent = false;
      bool isset_pending = false;
      bool isset_history = false;
      // SequenceId needs its own flag because a long defaults to 0, so a value of 0 cannot show
      // whether field 4 was present.
      bool isset_sequenceId = false;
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
              // Each list field starts a new list, so a repeated field ID replaces earlier
              // contents. A count of 0 still leaves an empty, non-null list and marks the field
              // present.
              Sent = new System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Gifting.Gift _elem2;
                _elem2 = new Dalrovik.Beast.Gifting.Gift();
                // Each Gift enforces its own required fields, so one incomplete element throws and
                // stops the whole read with Sent only partly filled.
                _elem2.Read(iprot);
                Sent.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_sent = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              Pending = new System.Collections.Generic.List<Dalrovik.Beast.Gifting.Gift>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                Dalrovik.Beast.Gifting.Gift _elem5;
                _elem5 = new Dalrovik.Beast.Gifting.Gift();
                _elem5.Read(iprot);
                Pending.Add(_elem5);
              }
              iprot.ReadListEnd();
              isset_pending = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              History = new System.Collections.Generic.List<Dalrovik.Beast.Gifting.GiftHistory>();
              Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
              for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
              {
                Dalrovik.Beast.Gifting.GiftHistory _elem8;
                _elem8 = new Dalrovik.Beast.Gifting.GiftHistory();
                _elem8.Read(iprot);
                History.Add(_elem8);
              }
              iprot.ReadListEnd();
              isset_history = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // ID 4 must arrive with an I64 header. Any other type is skipped, leaving SequenceId
            // unchanged and the flag false, which throws below.
            if (field.Type == Thrift.Protocol.TType.I64) {
              SequenceId = iprot.ReadI64();
              isset_sequenceId = true;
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
      // These checks run only after the struct end, so the stream is fully consumed even when a
      // field is missing.
      if (!isset_sent)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_pending)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_history)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sequenceId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GiftCenter");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Sent != null) {
        field.Name = "sent";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The list header declares Struct elements and Sent.Count, and the loop must write exactly
        // that many. Elements must be non-null because each one writes itself.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Sent.Count));
        foreach (Dalrovik.Beast.Gifting.Gift _iter9 in Sent)
        {
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Pending != null) {
        field.Name = "pending";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Pending and History follow the same header-then-elements pattern, each with its own
        // count.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Pending.Count));
        foreach (Dalrovik.Beast.Gifting.Gift _iter10 in Pending)
        {
          _iter10.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (History != null) {
        field.Name = "history";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, History.Count));
        foreach (Dalrovik.Beast.Gifting.GiftHistory _iter11 in History)
        {
          _iter11.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // There is no null check here: SequenceId is always written, default 0 included, so field 4
      // is always present in the output.
      field.Name = "sequenceId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SequenceId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GiftCenter;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are equal when both are null or both hold equal elements per TCollections, so one
      // null and one empty list are unequal. SequenceId compares by value.
      return ((Sent == null && other.Sent == null) || (Sent != null && other.Sent != null && Thrift.Collections.TCollections.Equals(Sent, other.Sent)))
        && ((Pending == null && other.Pending == null) || (Pending != null && other.Pending != null && Thrift.Collections.TCollections.Equals(Pending, other.Pending)))
        && ((History == null && other.History == null) || (History != null && other.History != null && Thrift.Collections.TCollections.Equals(History, other.History)))
        && System.Object.Equals(SequenceId, other.SequenceId);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Sent != null ? Thrift.Collections.TCollections.GetHashCode(Sent) : 0);
        hash = (hash * 397) ^ (Pending != null ? Thrift.Collections.TCollections.GetHashCode(Pending) : 0);
        hash = (hash * 397) ^ (History != null ? Thrift.Collections.TCollections.GetHashCode(History) : 0);
        // long.GetHashCode folds the high 32 bits into the low ones. With all lists null and
        // SequenceId 5, every earlier step leaves 0, so the result is 0*397 ^ 5 = 5.
        hash = (hash * 397) ^ SequenceId.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GiftCenter(");
      bool __first = true;
      if (Sent != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sent: ");
        __sb.Append(Sent);
      }
      if (Pending != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Pending: ");
        __sb.Append(Pending);
      }
      if (History != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("History: ");
        __sb.Append(History);
      }
      // SequenceId always prints, but __first still decides whether a separator comes before it.
      // With all lists null and SequenceId 7, the text is GiftCenter(SequenceId: 7). Lists print
      // through List's own ToString, not element by element.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("SequenceId: ");
      __sb.Append(SequenceId);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
