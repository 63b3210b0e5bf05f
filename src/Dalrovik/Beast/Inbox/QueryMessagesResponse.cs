/*
 * Carries a list of Message structs, which Read requires. Read builds a new list, takes the
 * element count from the list header and reads that many Message structs in turn, then throws
 * INVALID_DATA after the struct ends if field 1 never arrived. Write mirrors this with a
 * Struct-typed list header holding the count and each element in order, and leaves the field out
 * when Messages is null. Equality and hashing treat two null lists as equal and otherwise compare
 * the lists by contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Inbox
{
  public class QueryMessagesResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public QueryMessagesResponse() {
    }

    public QueryMessagesResponse(System.Collections.Generic.List<Dalrovik.Beast.Messaging.Message> messages) : this() {
      this.Messages = messages;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Messaging.Message> Messages { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_messages = false;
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
              // A new list replaces any earlier one, so repeated reads never append to old
              // contents; an empty list on the wire yields an empty, non-null list that still
              // satisfies the required check.
              Messages = new System.Collections.Generic.List<Dalrovik.Beast.Messaging.Message>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The loop runs to the count in the list header, so a count of 3 reads exactly three
              // Message structs, each read as a struct whatever element type the header names.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Messaging.Message _elem2;
                _elem2 = new Dalrovik.Beast.Messaging.Message();
                _elem2.Read(iprot);
                Messages.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_messages = true;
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
      if (!isset_messages)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryMessagesResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Messages != null) {
        field.Name = "messages";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header count is taken from Messages.Count before iterating, so the list must not
        // change during the write or the count and the written elements disagree.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Messages.Count));
        foreach (Dalrovik.Beast.Messaging.Message _iter3 in Messages)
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
      var other = that as QueryMessagesResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((Messages == null && other.Messages == null) || (Messages != null && other.Messages != null && Thrift.Collections.TCollections.Equals(Messages, other.Messages)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Messages != null ? Thrift.Collections.TCollections.GetHashCode(Messages) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("QueryMessagesResponse(");
      bool __first = true;
      if (Messages != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Messages: ");
        // Appending the list uses List<T>.ToString, which gives the type name rather than the
        // messages themselves.
        __sb.Append(Messages);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
