/*
 * Returns two lists together: Account items as field 1 and AccountRefLoggedIn items as field 2,
 * both Thrift lists of structs and both required by Read. Read accepts the fields in whatever
 * order they arrive, keeps a separate isset flag for each list, and checks them after the struct
 * ends, Accounts first. Write emits field 1 then field 2, each only when its list is non-null,
 * with a header count that tells the reader how many nested structs follow. Equals needs both
 * lists to match. GetHashCode folds them in field order, so swapping the lists changes the hash.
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
  public class LoginResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public LoginResponse() {
    }

    public LoginResponse(System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account> accounts, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> accountRefs) : this() {
      this.Accounts = accounts;
      this.AccountRefs = accountRefs;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account> Accounts { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> AccountRefs { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_accounts = false;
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
          // A List-typed field 1 replaces Accounts wholesale. Any other type is skipped, and the
          // field then counts as missing.
          case 1:
            if (field.Type == Thrift.Protocol.TType.List) {
              Accounts = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.Account>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.Account _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.Account();
                _elem2.Read(iprot);
                Accounts.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_accounts = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 follows the same pattern; its own list header (_list3) gives its element
            // count independently of field 1.
            if (field.Type == Thrift.Protocol.TType.List) {
              AccountRefs = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem5;
                _elem5 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                _elem5.Read(iprot);
                AccountRefs.Add(_elem5);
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
      // Both lists must be present. An empty list passes, an absent one throws, and field 1 is
      // checked before field 2.
      if (!isset_accounts)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_accountRefs)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LoginResponse");
      oprot.WriteStructBegin(struc);
      // The single TField object is reused for both fields, with name, type and ID reset before
      // each WriteFieldBegin.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Accounts != null) {
        field.Name = "accounts";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Accounts.Count));
        foreach (Dalrovik.Beast.Accounts.Account _iter6 in Accounts)
        {
          _iter6.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      // This is written independently of field 1: a null Accounts still lets AccountRefs be
      // written, though Read would then reject the result.
      if (AccountRefs != null) {
        field.Name = "accountRefs";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, AccountRefs.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter7 in AccountRefs)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LoginResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each list is compared under the same null rule (both null, or both non-null and equal item
      // by item), and both parts must hold.
      return ((Accounts == null && other.Accounts == null) || (Accounts != null && other.Accounts != null && Thrift.Collections.TCollections.Equals(Accounts, other.Accounts)))
        && ((AccountRefs == null && other.AccountRefs == null) || (AccountRefs != null && other.AccountRefs != null && Thrift.Collections.TCollections.Equals(AccountRefs, other.AccountRefs)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: an Accounts hash of 5 with AccountRefs null gives 5 after this step, then
        // (5*397)^0 = 1985. unchecked lets larger products wrap instead of throwing.
        hash = (hash * 397) ^ (Accounts != null ? Thrift.Collections.TCollections.GetHashCode(Accounts) : 0);
        hash = (hash * 397) ^ (AccountRefs != null ? Thrift.Collections.TCollections.GetHashCode(AccountRefs) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("LoginResponse(");
      bool __first = true;
      if (Accounts != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Accounts: ");
        __sb.Append(Accounts);
      }
      if (AccountRefs != null) {
        // Here __first matters: the comma appears only when Accounts was printed before it.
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
