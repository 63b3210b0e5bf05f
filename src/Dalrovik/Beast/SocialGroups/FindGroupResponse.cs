/*
 * Carries a list of Group structs as Thrift field 1. Read builds the list from a stream, with each
 * Group reading itself. Write sends the list header followed by each Group's own Write, in list
 * order. Equality, hashing and text output all depend on Groups alone, and a null list is treated
 * as a distinct state from an empty one.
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
  public class FindGroupResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public FindGroupResponse() {
    }

    public FindGroupResponse(System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Group> groups) : this() {
      this.Groups = groups;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Group> Groups { get; set; }

    /// <summary>
    /// Reads fields until Stop. Any ID other than 1, or a field 1 of a non-List type, is skipped so
    /// later fields still line up, and only a properly typed list sets isset_groups.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
              // The list is replaced rather than appended to, so a repeated field 1 keeps only its
              // last contents.
              Groups = new System.Collections.Generic.List<Dalrovik.Beast.SocialGroups.Group>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              // The loop runs for the count in the list header. For example, a count of 0 leaves
              // an empty list, which still satisfies the required check below.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.SocialGroups.Group _elem2;
                _elem2 = new Dalrovik.Beast.SocialGroups.Group();
                _elem2.Read(iprot);
                Groups.Add(_elem2);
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
      // Groups is required: if no List-typed field 1 was read, INVALID_DATA is thrown once the
      // struct end has been consumed.
      if (!isset_groups)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FindGroupResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // When Groups is null the field is omitted and only the Stop marker and struct end are
      // written.
      if (Groups != null) {
        field.Name = "groups";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The declared count is Groups.Count and the element type is Struct, so the reader expects
        // exactly that many Group structs to follow.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Groups.Count));
        foreach (Dalrovik.Beast.SocialGroups.Group _iter3 in Groups)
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
      var other = that as FindGroupResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both null means equal and exactly one null means unequal; two non-null lists are compared
      // by TCollections.Equals.
      return ((Groups == null && other.Groups == null) || (Groups != null && other.Groups != null && Thrift.Collections.TCollections.Equals(Groups, other.Groups)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // A single field seeded from 0 leaves the list's own hash as the result, or 0 for a null
        // list.
        hash = (hash * 397) ^ (Groups != null ? Thrift.Collections.TCollections.GetHashCode(Groups) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("FindGroupResponse(");
      bool __first = true;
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
