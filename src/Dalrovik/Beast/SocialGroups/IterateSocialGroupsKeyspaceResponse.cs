/*
 * Holds a list of SocialGroupRef entries and a string NextCursor, and converts both to and from a
 * Thrift protocol stream. Read and Write mirror each other over field ID 1 (a list of structs) and
 * ID 2 (a string). Both fields are optional: Write leaves out whichever property is null, and Read
 * leaves a property null when its field never arrives. Equals, GetHashCode and ToString treat
 * these two properties as the whole value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class IterateSocialGroupsKeyspaceResponse : TAbstractBase, TBase
  {
    public IterateSocialGroupsKeyspaceResponse() {}

    public List<SocialGroupRef> Refs { get; set; }

    public string NextCursor { get; set; }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order. The loop ends only at the Stop marker, and every pass must
      // finish with ReadFieldEnd to stay aligned with the stream.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 with a wire type other than list is skipped, so Refs keeps its previous
            // value, which is null on a fresh instance. A repeated field 1 replaces the list
            // rather than appending to it.
            if (field.Type == TType.List) {
              {
                Refs = new List<SocialGroupRef>();
                TList _list26 = iprot.ReadListBegin();
                // The element count comes from the list header. Each element is a nested struct
                // that reads itself from the same protocol, so elements are consumed and added in
                // stream order.
                for( int _i27 = 0; _i27 < _list26.Count; ++_i27)
                {
                  SocialGroupRef _elem28 = new SocialGroupRef();
                  _elem28.Read(iprot);
                  Refs.Add(_elem28);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              NextCursor = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped by wire type, so input that carries extra fields still
          // parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("IterateSocialGroupsKeyspaceResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An empty list is still written, with count 0, and it reads back as an empty list rather
      // than null.
      if (Refs != null) {
        field.Name = "refs";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Refs.Count));
          foreach (SocialGroupRef _iter29 in Refs)
          {
            _iter29.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (NextCursor != null) {
        field.Name = "nextCursor";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NextCursor);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as IterateSocialGroupsKeyspaceResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The list is compared through TCollections.Equals rather than by List reference. NextCursor
      // goes through Object.Equals, which treats two nulls as equal.
      return TCollections.Equals(Refs, other.Refs) && System.Object.Equals(NextCursor, other.NextCursor);
    }

    public override int GetHashCode() {
      int hash = 0;
      // Each step multiplies the running value by 397 and XORs in the next property's hash, with 0
      // standing for null, so the order of the properties affects the result.
      hash = hash * 397 ^ ((Refs != null) ? TCollections.GetHashCode(Refs) : 0);
      hash = hash * 397 ^ ((NextCursor != null) ? NextCursor.GetHashCode() : 0);
      return hash;
    }

    public override string ToString() {
      var __sb = new StringBuilder("IterateSocialGroupsKeyspaceResponse(");
      bool __first = true;
      if (Refs != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Refs: ");
        __sb.Append(Refs);
      }
      if (NextCursor != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NextCursor: ");
        __sb.Append(NextCursor);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
