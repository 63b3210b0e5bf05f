/*
 * Holds the AccountRefLoggedIn entries of a request and serializes them as a Thrift struct with
 * one required list field, ID 1. Read fills Auth by calling AccountRefLoggedIn.Read once per
 * announced element and throws if the list never appears. Write mirrors that layout but leaves the
 * field out when Auth is null.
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
  public class AuthenticateRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AuthenticateRequest() {
    }

    public AuthenticateRequest(System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth) : this() {
      this.Auth = auth;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Set only after a complete list of type List is read for field 1. A wrongly typed field 1
      // is skipped and leaves this false.
      bool isset_auth = false;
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
              // Every occurrence of field 1 starts a new list, so the last one wins. An empty list
              // (count 0) still satisfies the requirement.
              Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The element count comes from the list header, so each element must be read fully
              // by AccountRefLoggedIn.Read before the next begins.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                _elem2.Read(iprot);
                Auth.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            // Fields with any other ID are skipped, keeping the reader aligned on unknown data.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AuthenticateRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null Auth produces a struct with only the stop marker, which this class's own Read would
      // reject.
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter3 in Auth)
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
      var other = that as AuthenticateRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Null on both sides counts as equal. Otherwise both lists must be non-null and match under
      // TCollections.Equals.
      return ((Auth == null && other.Auth == null) || (Auth != null && other.Auth != null && Thrift.Collections.TCollections.Equals(Auth, other.Auth)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // (0 * 397) ^ h equals h, so the hash is just the list's content hash, or 0 for null.
        hash = (hash * 397) ^ (Auth != null ? Thrift.Collections.TCollections.GetHashCode(Auth) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("AuthenticateRequest(");
      bool __first = true;
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        // List<T>.ToString gives the type name, so the items themselves are not printed.
        __sb.Append(Auth);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
