/*
 * Records one applause, made of a target id and the game ref of the applauder, and moves it to and
 * from a Thrift protocol. Both fields are required. Read throws INVALID_DATA after the struct ends
 * if either is missing, and Write always emits both. Equals, GetHashCode and ToString use the same
 * two fields.
 */
using System;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  public class Applause : TAbstractBase, TBase
  {
    public Applause()
    {
    }

    /// <summary>
    /// The applauder ref is stored as given, not copied.
    /// </summary>
    public Applause(long targetId, Dalrovik.Beast.Games.GameRef applauder) : this() {
      this.TargetId = targetId;
      this.Applauder = applauder;
    }
    private long _TargetId;
    public long TargetId
    {
      get
      {
        return _TargetId;
      }
      set
      {
        this._TargetId = value;
      }
    }

    private Dalrovik.Beast.Games.GameRef _Applauder;
    public Dalrovik.Beast.Games.GameRef Applauder
    {
      get
      {
        return _Applauder;
      }
      set
      {
        this._Applauder = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      // A field read with the wrong type is skipped and leaves its flag false, which ends in
      // INVALID_DATA.
      bool isset_targetId = false;
      bool isset_applauder = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              TargetId = iprot.ReadI64();
              isset_targetId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new GameRef is made before each read, so a repeated field 2 replaces the old
              // one.
              Applauder = new Dalrovik.Beast.Games.GameRef();
              Applauder.Read(iprot);
              isset_applauder = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run after ReadStructEnd, so the stream is fully consumed before any rejection.
      if (!isset_targetId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_applauder)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Applause");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "targetId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetId);
      oprot.WriteFieldEnd();
      field.Name = "applauder";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Applauder must be non-null because its struct is written inline between the field markers.
      Applauder.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as Applause;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(TargetId, other.TargetId)
        && System.Object.Equals(Applauder, other.Applauder);
    }

    public override int GetHashCode() {
      unchecked {
        int hash = 0;
        hash = (hash * 397) ^ TargetId.GetHashCode();
        // Applauder must be non-null here. For example, TargetId 5 first gives 0*397 ^ 5 = 5, and
        // this step gives 1985 ^ the Applauder hash.
        hash = (hash * 397) ^ Applauder.GetHashCode();
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("Applause(");
      __sb.Append(", TargetId: ");
      __sb.Append(TargetId);
      __sb.Append(", Applauder: ");
      // A null Applauder prints as <null> rather than throwing.
      __sb.Append(Applauder== null ? "<null>" : Applauder.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
