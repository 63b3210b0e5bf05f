/*
 * Holds a list of AccountRefLoggedIn entries and a string token, and moves them to and from a
 * Thrift protocol stream. Read walks the incoming fields by ID and rebuilds the list element by
 * element through each AccountRefLoggedIn's own Read. It rejects the struct when either field
 * never arrived. Write emits the two fields under IDs 1 and 2 in that order and leaves out a null
 * one. Equals, GetHashCode and ToString all use the same two properties, so instances that compare
 * equal also hash alike. The request types in this namespace carry an Auth as one of their fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.TradeMarket
{
  public class Auth : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Auth() {
    }

    public Auth(System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken) : this() {
      this.Auth_ = auth;
      this.AuthToken = authToken;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth_ { get; set; }

    public string AuthToken { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags record whether each field arrived with the expected wire type. They are
      // checked only after the Stop marker, so field order on the wire does not matter.
      bool isset_auth = false;
      bool isset_authToken = false;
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
              // A fresh list replaces any earlier one, so if field 1 appears twice the later
              // occurrence wins rather than being appended to.
              Auth_ = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The element count comes from the list header. A count of zero leaves an empty
              // list, which still counts as present.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                _elem2.Read(iprot);
                Auth_.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_auth = true;
            } else {
              // A field 1 with the wrong wire type is skipped and isset_auth stays false, so the
              // struct is rejected below.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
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
      // Both fields are required, and the check runs only after the whole struct has been
      // consumed. Properties assigned before the throw remain set on this instance.
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Auth");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // A null property is omitted. Because Read requires both fields, both must be set for the
      // output to read back.
      if (Auth_ != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The header declares Struct elements and the current count, so the list must not change
        // size while the loop writes it.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth_.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter3 in Auth_)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (AuthToken != null) {
        field.Name = "authToken";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AuthToken);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Auth;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two null lists count as equal, and a null list never equals a non-null one. Two non-null
      // lists are compared with TCollections.Equals. The token uses Object.Equals, which treats
      // two nulls as equal.
      return ((Auth_ == null && other.Auth_ == null) || (Auth_ != null && other.Auth_ != null && Thrift.Collections.TCollections.Equals(Auth_, other.Auth_)))
        && System.Object.Equals(AuthToken, other.AuthToken);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash. The
        // unchecked block lets overflow wrap instead of throwing. With both properties null the
        // result is 0.
        hash = (hash * 397) ^ (Auth_ != null ? Thrift.Collections.TCollections.GetHashCode(Auth_) : 0);
        hash = (hash * 397) ^ (AuthToken != null ? AuthToken.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Auth(");
      bool __first = true;
      // A field is printed only when non-null, and __first puts ", " before every printed field
      // except the first. The list is appended through its own ToString.
      if (Auth_ != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth_: ");
        __sb.Append(Auth_);
      }
      if (AuthToken != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AuthToken: ");
        __sb.Append(AuthToken);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
