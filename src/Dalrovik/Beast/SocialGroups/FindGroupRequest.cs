/*
 * Models a request with a required integer Version (field 1) and an optional RandomSearch struct
 * (field 2) for the Thrift protocol. Read fills both properties from a stream and rejects one that
 * lacks a correctly typed version. Write always emits Version and emits RandomSearch only when it
 * is set. Equals, GetHashCode and ToString combine both properties and treat a null RandomSearch
 * as an absent value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class FindGroupRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public FindGroupRequest() {
    }

    public FindGroupRequest(int version) : this() {
      this.Version = version;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.SocialGroups.RandomSearch RandomSearch { get; set; }

    /// <summary>
    /// Loops until Stop. A field with an unknown ID, or with a wire type that does not match, is
    /// skipped, and only a correctly typed field 1 marks the version as seen.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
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
              // RandomSearch is optional, so reading it sets no flag. If it is absent the property
              // keeps its earlier value, which is null on a new instance.
              RandomSearch = new Dalrovik.Beast.SocialGroups.RandomSearch();
              RandomSearch.Read(iprot);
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
      // Throws INVALID_DATA after the struct end when no I32 field 1 arrived. A version of 0 on
      // the wire still counts as present.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FindGroupRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Version is an int with no null state, so it is written unconditionally. The single TField
      // object is reused, and each field overwrites Name, Type and ID before WriteFieldBegin.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (RandomSearch != null) {
        field.Name = "randomSearch";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RandomSearch.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as FindGroupRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two null RandomSearch values as equal and one null as unequal;
      // otherwise it calls RandomSearch.Equals.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(RandomSearch, other.RandomSearch);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: Version 5 with no RandomSearch gives 0*397^5 = 5, then 5*397^0 = 1985.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (RandomSearch != null ? RandomSearch.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("FindGroupRequest(");
      bool __first = true;
      // __first is still true at this point, so no separator is written and Version always leads,
      // as in FindGroupRequest(Version: 5).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (RandomSearch != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RandomSearch: ");
        __sb.Append(RandomSearch);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
