/*
 * Holds a reply carrying a list of GamePresenceOrNil entries and moves it to and from a Thrift
 * protocol. Read walks the incoming fields until the stop marker, fills Presences from field 1 and
 * throws if that field never arrived. Write emits field 1 only when Presences is non-null, then
 * the stop marker. Equals, GetHashCode and ToString all look at the one list, so they agree on
 * when two replies match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GetGamePresenceResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGamePresenceResponse() {
    }

    public GetGamePresenceResponse(System.Collections.Generic.List<Dalrovik.Beast.Games.GamePresenceOrNil> presences) : this() {
      this.Presences = presences;
    }

    public System.Collections.Generic.List<Dalrovik.Beast.Games.GamePresenceOrNil> Presences { get; set; }

    /// <summary>
    /// Reads one struct. Field 1 must arrive as a list, and a field 1 of any other type, or any
    /// other ID, is skipped, so extra fields from a sender do no harm. A repeated field 1 replaces
    /// the earlier list.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_presences = false;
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
              // Each element is read in turn by its own Read. A zero count gives an empty list,
              // which still counts as present.
              Presences = new System.Collections.Generic.List<Dalrovik.Beast.Games.GamePresenceOrNil>();
              Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                Dalrovik.Beast.Games.GamePresenceOrNil _elem2;
                _elem2 = new Dalrovik.Beast.Games.GamePresenceOrNil();
                _elem2.Read(iprot);
                Presences.Add(_elem2);
              }
              iprot.ReadListEnd();
              isset_presences = true;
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
      // A struct that ends without a valid field 1 is rejected with INVALID_DATA, even an empty
      // one holding just the stop marker.
      if (!isset_presences)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGamePresenceResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Presences != null) {
        field.Name = "presences";
        field.Type = Thrift.Protocol.TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Presences.Count));
        foreach (Dalrovik.Beast.Games.GamePresenceOrNil _iter3 in Presences)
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
      var other = that as GetGamePresenceResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Null matches null, but null and an empty list do not match. Two lists match when
      // TCollections.Equals finds their contents equal.
      return ((Presences == null && other.Presences == null) || (Presences != null && other.Presences != null && Thrift.Collections.TCollections.Equals(Presences, other.Presences)));
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Presences != null ? Thrift.Collections.TCollections.GetHashCode(Presences) : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGamePresenceResponse(");
      bool __first = true;
      if (Presences != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Presences: ");
        __sb.Append(Presences);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
