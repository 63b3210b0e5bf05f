/*
 * Pairs a 64-bit target id with a list of game references and moves that pair through a Thrift
 * protocol. Read demands both fields. Write always emits the id but emits the list only when it is
 * non-null. Equality, hashing and the text form use the same two properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  public class Claim : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Claim() {
    }

    /// <summary>
    /// Keeps the given list object, so edits to it afterwards change this claim.
    /// </summary>
    public Claim(long targetId, System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> applauders) : this() {
      this.TargetId = targetId;
      this.Applauders = applauders;
    }

    public long TargetId { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef> Applauders { get; set; }

    /// <summary>
    /// A TargetId sent with any type other than I64 is skipped and then treated as missing. That
    /// makes Read throw INVALID_DATA once the struct end has been read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_targetId = false;
      bool isset_applauders = false;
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
            if (field.Type == Thrift.Protocol.TType.I64) {
              TargetId = iprot.ReadI64();
              isset_targetId = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // The list is replaced rather than appended to, so a repeated field 2 leaves only
              // its last contents. A zero-length list still counts as present.
              Applauders = new System.Collections.Generic.List<Dalrovik.Beast.Games.GameRef>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.GameRef _elem2;
                _elem2 = new Dalrovik.Beast.Games.GameRef();
                _elem2.Read(iprot);
                Applauders.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_applauders = true;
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
      if (!isset_targetId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_applauders)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// TargetId goes out even when it is 0, because a long has no null state.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Claim");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "targetId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetId);
      oprot.WriteFieldEnd();
      if (Applauders != null) {
        field.Name = "applauders";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Applauders.Count));
        foreach (Dalrovik.Beast.Games.GameRef _iter3 in Applauders)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two claims are equal when their ids match and their lists are both null or
    /// TCollections.Equals holds for two non-null lists.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Claim;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(TargetId, other.TargetId)
        && ((Applauders == null && other.Applauders == null) || (Applauders != null && other.Applauders != null && Thrift.Collections.TCollections.Equals(Applauders, other.Applauders)));
    }

    /// <summary>
    /// Worked example with TargetId 1 and null Applauders: 0*397 ^ 1 = 1, then 1*397 ^ 0 = 397.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ TargetId.GetHashCode();
        hash = (hash * 397) ^ (Applauders != null ? Thrift.Collections.TCollections.GetHashCode(Applauders) : 0);
      }
      return hash;
    }

    /// <summary>
    /// Prints Claim(TargetId: 1) when Applauders is null. A non-null list is appended through
    /// List's ToString, which shows its type name.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Claim(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TargetId: ");
      __sb.Append(TargetId);
      if (Applauders != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Applauders: ");
        __sb.Append(Applauders);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
