/*
 * Carries a list of RuleLayer structs as its only field, ID 1, across a Thrift protocol. Its field
 * layout matches GetSubscribedRuleLayersForGameResponse. Read ignores the struct header returned
 * by ReadStructBegin, so field IDs and types are all it checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.GameRules
{
  public class RuleLayersResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public RuleLayersResponse() {
    }

    /// <summary>
    /// Keeps the caller's list object itself, not a copy.
    /// </summary>
    public RuleLayersResponse(System.Collections.Generic.List<Dalrovik.Beast.GameRules.RuleLayer> ruleLayers) : this() {
      this.RuleLayers = ruleLayers;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.GameRules.RuleLayer> RuleLayers { get; set; }

    /// <summary>
    /// Read requires field 1. A list of zero elements satisfies that, while a missing field throws
    /// INVALID_DATA after the struct is consumed.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_ruleLayers = false;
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
              RuleLayers = new System.Collections.Generic.List<Dalrovik.Beast.GameRules.RuleLayer>();
              // Example: a header announcing 3 Struct elements leads to three RuleLayer.Read calls
              // and a list of 3 in stream order. If the second element lacks its
              // targetClientVersion, that inner Read throws before Add, and RuleLayers holds only
              // the first element.
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.GameRules.RuleLayer _elem2;
                _elem2 = new Dalrovik.Beast.GameRules.RuleLayer();
                _elem2.Read(iprot);
                RuleLayers.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_ruleLayers = true;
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
      if (!isset_ruleLayers)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RuleLayersResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RuleLayers != null) {
        field.Name = "ruleLayers";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Every element must be non-null, since each one's Write is called directly with no check.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, RuleLayers.Count));
        foreach (Dalrovik.Beast.GameRules.RuleLayer _iter3 in RuleLayers)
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
      var other = that as RuleLayersResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A null list and an empty list are not equal: the first clause needs both to be null, and
      // the second needs both to be non-null.
      return ((RuleLayers == null && other.RuleLayers == null) || (RuleLayers != null && other.RuleLayers != null && Thrift.Collections.TCollections.Equals(RuleLayers, other.RuleLayers)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // With one field the chain is just 0 × 397 XOR the list hash, so the result equals
        // TCollections.GetHashCode of the list, or 0 when the list is null.
        hash = (hash * 397) ^ (RuleLayers != null ? Thrift.Collections.TCollections.GetHashCode(RuleLayers) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("RuleLayersResponse(");
      bool __first = true;
      if (RuleLayers != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RuleLayers: ");
        __sb.Append(RuleLayers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
