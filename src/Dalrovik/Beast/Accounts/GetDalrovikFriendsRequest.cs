/*
 * Pairs an int Version with an AccountRef and serializes them as Thrift field 1 (I32) and field 2
 * (Struct), both required when reading. Version is a value type that Write always emits.
 * AccountRef is written only when non-null, so a null reference produces output that Read refuses.
 * Read keeps one isset flag per field and checks both after the struct ends, Version first.
 * GetHashCode folds the two fields in order, and ToString always shows Version, adding AccountRef
 * after a comma when it is present.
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
  public class GetDalrovikFriendsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetDalrovikFriendsRequest() {
    }

    public GetDalrovikFriendsRequest(int version, Dalrovik.Beast.Accounts.AccountRef accountRef) : this() {
      this.Version = version;
      this.AccountRef = accountRef;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Accounts.AccountRef AccountRef { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_accountRef = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // The nested struct reads its own fields from the same protocol. After this call the
              // stream sits at the end of the AccountRef, and the outer loop resumes with the next
              // field.
              AccountRef = new Dalrovik.Beast.Accounts.AccountRef();
              AccountRef.Read(iprot);
              isset_accountRef = true;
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
      // A missing Version is reported before a missing AccountRef. Both raise the same
      // INVALID_DATA code, so the exception does not tell the two cases apart.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_accountRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDalrovikFriendsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // There is no null check here: an unset Version is written as 0, the int default.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (AccountRef != null) {
        field.Name = "accountRef";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        AccountRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetDalrovikFriendsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(AccountRef, other.AccountRef);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Worked example: Version 2 with AccountRef null gives (0*397)^2 = 2, then (2*397)^0 =
        // 794, since an Int32's hash is its own value.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (AccountRef != null ? AccountRef.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetDalrovikFriendsRequest(");
      bool __first = true;
      // __first is still true here, so no separator goes before Version. Version clears the flag,
      // so the check before AccountRef always adds ", ".
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (AccountRef != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AccountRef: ");
        __sb.Append(AccountRef);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
