using System;
using System.Text;

namespace Dalrovik.Beast.Games
{
  /// <summary>
  /// Holds a single required sequence ID. Read rejects a message without it.
  /// </summary>
  public class ApplyActionsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ApplyActionsResponse()
    {
    }

    public ApplyActionsResponse(long newActionSequenceId) : this()
    {
      this.NewActionSequenceId = newActionSequenceId;
    }

    public long NewActionSequenceId
    {
      get;
      set;
    }

    public void Read(Thrift.Protocol.TProtocol iprot)
    {
      // The flag is separate from the value because 0 is a legal NewActionSequenceId. Only the
      // flag can tell a zero from a missing field.
      bool isset_newActionSequenceId = false;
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
            // Only I64 is accepted. A field 1 sent with any other type is skipped, the flag stays
            // false, and Read throws.
            if (field.Type == Thrift.Protocol.TType.I64) {
              NewActionSequenceId = iprot.ReadI64();
              isset_newActionSequenceId = true;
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
      if (!isset_newActionSequenceId)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ApplyActionsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "newActionSequenceId";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(NewActionSequenceId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as ApplyActionsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(NewActionSequenceId, other.NewActionSequenceId);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field this reduces to the long's own hash. For example, 5 gives (0*397)^5 = 5.
        hashcode = (hashcode * 397) ^ NewActionSequenceId.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString()
    {
      var __sb = new StringBuilder("ApplyActionsResponse(");
      __sb.Append(", NewActionSequenceId: ");
      __sb.Append(NewActionSequenceId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
