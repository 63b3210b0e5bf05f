/*
 * Carries a list of 32-bit ints named GameRefToGroup and a list of Group structs across a Thrift
 * protocol. Read requires both lists and throws INVALID_DATA once the struct ends if either is
 * absent or arrived with another wire type. Write omits any list that is null, so both must be
 * assigned before writing for the result to be readable by Read. Each Group element is read and
 * written by its own Read and Write, which also enforce Group's required field.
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
  public class GetGroupsForRefsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGroupsForRefsResponse() {
    }

    public GetGroupsForRefsResponse(System.Collections.Generic.List<int> gameRefToGroup, System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Group> groups) : this() {
      this.GameRefToGroup = gameRefToGroup;
      this.Groups = groups;
    }

    public System.Collections.Generic.List<int> GameRefToGroup { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Group> Groups { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Each flag records that its list arrived as a List. An empty list still sets the flag.
      bool isset_gameRefToGroup = false;
      bool isset_groups = false;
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
              // The element type in the list header is not checked here; each of the Count
              // elements is read with ReadI32.
              GameRefToGroup = new System.Collections.Generic.List<int>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                int _elem2;
                _elem2 = iprot.ReadI32();
                GameRefToGroup.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_gameRefToGroup = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // Each element is a new Group filled by Group.Read. If that group lacks its ref,
              // Group.Read throws, and the exception ends this whole read.
              Groups = new System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Group>();
              Thrift.Protocol.TList _list3 = iprot.ReadListBegin();
              for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                Dalrovik.Beast.SocialGroups.Group _elem5;
                _elem5 = new Dalrovik.Beast.SocialGroups.Group();
                _elem5.Read(iprot);
                Groups.Add(_elem5);
              }
              iprot.ReadListEnd();
              isset_groups = true;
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
      // Both checks follow ReadStructEnd, so every field, known or skipped, has been consumed
      // before a missing list is reported.
      if (!isset_gameRefToGroup)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_groups)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroupsForRefsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (GameRefToGroup != null) {
        field.Name = "gameRefToGroup";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The list header declares I32 elements and the count taken here, matching the per-element
        // ReadI32 on the read side.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, GameRefToGroup.Count));
        foreach (int _iter6 in GameRefToGroup)
        {
          oprot.WriteI32(_iter6);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      if (Groups != null) {
        field.Name = "groups";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Groups.Count));
        foreach (Dalrovik.Beast.SocialGroups.Group _iter7 in Groups)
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
      var other = that as GetGroupsForRefsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each pair of lists is equal when both are null or when TCollections.Equals accepts both. A
      // null list and an empty list are not equal.
      return ((GameRefToGroup == null && other.GameRefToGroup == null) || (GameRefToGroup != null && other.GameRefToGroup != null && Thrift.Collections.TCollections.Equals(GameRefToGroup, other.GameRefToGroup)))
        && ((Groups == null && other.Groups == null) || (Groups != null && other.Groups != null && Thrift.Collections.TCollections.Equals(Groups, other.Groups)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Worked example: with GameRefToGroup null and Groups hashing to h, the first step gives 0
        // and the second gives 0 * 397 ^ h, which is just h.
        hash = (hash * 397) ^ (GameRefToGroup != null ? Thrift.Collections.TCollections.GetHashCode(GameRefToGroup) : 0);
        hash = (hash * 397) ^ (Groups != null ? Thrift.Collections.TCollections.GetHashCode(Groups) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGroupsForRefsResponse(");
      bool __first = true;
      if (GameRefToGroup != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameRefToGroup: ");
        __sb.Append(GameRefToGroup);
      }
      if (Groups != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Groups: ");
        __sb.Append(Groups);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
