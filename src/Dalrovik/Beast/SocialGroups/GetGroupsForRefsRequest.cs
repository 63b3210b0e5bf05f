/*
 * Holds the three inputs of a groups-for-refs request and moves them through a Thrift protocol: an
 * integer Version, a list of GameRef structs and a GroupReadOptions struct. Read demands all three
 * fields and throws INVALID_DATA after the struct ends if any is missing or arrived with the wrong
 * wire type. Write always emits Version but emits the list and the options only when non-null, so
 * both must be set for the output to satisfy Read. Equality and hashing cover all three fields,
 * and the lists are compared through TCollections.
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
  public class GetGroupsForRefsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGroupsForRefsRequest() {
    }

    public GetGroupsForRefsRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> gameRefs, Dalrovik.Beast.SocialGroups.GroupReadOptions readOptions) : this() {
      this.Version = version;
      this.GameRefs = gameRefs;
      this.ReadOptions = readOptions;
    }

    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> GameRefs { get; set; }

    public Dalrovik.Beast.SocialGroups.GroupReadOptions ReadOptions { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Each flag turns true only when its field arrives with the expected type. A matching ID
      // with another type is skipped and leaves the flag false.
      bool isset_version = false;
      bool isset_gameRefs = false;
      bool isset_readOptions = false;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              // A fresh list is made each time field 2 appears, so a repeated field replaces the
              // earlier elements rather than appending to them. A count of 0 yields an empty list
              // that still counts as present.
              GameRefs = new System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.GameRef _elem2;
                _elem2 = new Dalrovik.Beast.Games.GameRef();
                _elem2.Read(iprot);
                GameRefs.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_gameRefs = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              ReadOptions = new Dalrovik.Beast.SocialGroups.GroupReadOptions();
              ReadOptions.Read(iprot);
              isset_readOptions = true;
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
      // These checks run only after ReadStructEnd, so the whole struct, skipped fields included,
      // is consumed from the protocol before a missing field is reported.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_gameRefs)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_readOptions)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroupsForRefsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Version is a non-nullable int, so it is written every time, as 0 when it was never
      // assigned.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      if (GameRefs != null) {
        field.Name = "gameRefs";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The header carries Struct as the element type and the count taken here. Each GameRef
        // then writes its own struct in list order.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, GameRefs.Count));
        foreach (Dalrovik.Beast.Games.GameRef _iter3 in GameRefs)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (ReadOptions != null) {
        field.Name = "readOptions";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ReadOptions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetGroupsForRefsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Version compares by value. The lists are equal when both are null or when
      // TCollections.Equals accepts both non-null lists, so a null list never equals an empty one.
      // ReadOptions is compared with its own Equals through Object.Equals.
      return System.Object.Equals(Version, other.Version)
        && ((GameRefs == null && other.GameRefs == null) || (GameRefs != null && other.GameRefs != null && Thrift.Collections.TCollections.Equals(GameRefs, other.GameRefs)))
        && System.Object.Equals(ReadOptions, other.ReadOptions);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Worked example: Version 2 with both other fields null gives 2, then 2 * 397 = 794, then
        // 794 * 397 = 315218. The unchecked block lets larger values wrap instead of throwing.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (GameRefs != null ? Thrift.Collections.TCollections.GetHashCode(GameRefs) : 0);
        hash = (hash * 397) ^ (ReadOptions != null ? ReadOptions.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGroupsForRefsRequest(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      // Null fields are left out of the text rather than printed. A non-null list is appended
      // through its own ToString.
      if (GameRefs != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameRefs: ");
        __sb.Append(GameRefs);
      }
      if (ReadOptions != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReadOptions: ");
        __sb.Append(ReadOptions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
