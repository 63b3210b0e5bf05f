/*
 * Wraps one optional AgeCheq struct so it can travel over a Thrift protocol with or without a
 * value. Read fills AgeCheq only from field 1 when it arrives as a struct. Write emits field 1
 * only when AgeCheq is non-null, so a null value goes out as an empty struct. Equals and
 * GetHashCode both treat two null values as equal.
 */
using System;
using System.Text;

namespace Dalrovik.Beast.Games
{
  public class AgeCheqOrNil : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AgeCheqOrNil()
    {
    }

    /// <summary>
    /// Stays null when field 1 is missing or arrives with a non-struct wire type. Read never clears
    /// it, so a reused instance keeps an earlier value if the field is absent.
    /// </summary>
    public AgeCheq AgeCheq
    {
      get;
      set;
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AgeCheq = new AgeCheq();
              AgeCheq.Read(iprot);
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
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AgeCheqOrNil");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Absence is encoded by leaving the field out rather than writing a null, so the reader sees
      // only the stop marker.
      if (AgeCheq != null) {
        field.Name = "ageCheq";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        AgeCheq.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as AgeCheqOrNil;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(AgeCheq, other.AgeCheq);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a zero seed the first step reduces to the member's own hash, so a null AgeCheq
        // hashes to 0. This matches Equals, where two nulls are equal.
        hashcode = (hashcode * 397) ^ (AgeCheq != null ? AgeCheq.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("AgeCheqOrNil(");
      bool __first = true;
      if (AgeCheq != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AgeCheq: ");
        __sb.Append(AgeCheq== null ? "<null>" : AgeCheq.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
