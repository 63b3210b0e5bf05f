/*
 * Sends a list of AccountRefWithValidation entries as a Thrift struct with one required list
 * field, ID 1. Read builds each entry, lets it read its own nested fields from the shared
 * protocol, and appends it in wire order. Write announces a Struct list of Count entries, then has
 * each entry write itself. A null list is dropped on write while Read insists on the field, so an
 * empty list is what keeps the message readable. Equals and GetHashCode compare the lists item by
 * item with Thrift's collection helpers.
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
  public class LoginRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public LoginRequest() {
    }

    public LoginRequest(System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefWithValidation> accountRefs) : this() {
      this.AccountRefs = accountRefs;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefWithValidation> AccountRefs { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_accountRefs = false;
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
            // Each element is a new instance, so the list never shares objects with an earlier
            // read. A second field 1 would discard the first list.
            if (field.Type == Thrift.Protocol.TType.List) {
              AccountRefs = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefWithValidation>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRefWithValidation _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.AccountRefWithValidation();
                _elem2.Read(iprot);
                AccountRefs.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_accountRefs = true;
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
      // Thrown only when no List-typed field 1 appeared; wrong-typed or unknown fields alone end
      // here.
      if (!isset_accountRefs)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (AccountRefs != null) {
        field.Name = "accountRefs";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // This count must equal the number of entries written below, since Read loops exactly that
        // many times.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, AccountRefs.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefWithValidation _iter3 in AccountRefs)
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
      var other = that as LoginRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists that are both null are equal, but a null list and an empty list are not.
      return ((AccountRefs == null && other.AccountRefs == null) || (AccountRefs != null && other.AccountRefs != null && Thrift.Collections.TCollections.Equals(AccountRefs, other.AccountRefs)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (AccountRefs != null ? Thrift.Collections.TCollections.GetHashCode(AccountRefs) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("LoginRequest(");
      bool __first = true;
      if (AccountRefs != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AccountRefs: ");
        __sb.Append(AccountRefs);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
