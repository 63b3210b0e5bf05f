/*
 * Wraps a single required 64-bit sequence id as a Thrift struct. Read throws INVALID_DATA if field
 * 1 never arrives as an I64, Write always emits it, and Equals and GetHashCode use only this
 * value.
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
  public class BroadcastEventResponse : TAbstractBase, TBase
  {
    public BroadcastEventResponse()
    {
    }

    /// <summary>
    /// Sets the only field. The parameterless form leaves it at 0, and Write still sends that 0.
    /// </summary>
    public BroadcastEventResponse(long sequenceId) : this() {
      this.SequenceId = sequenceId;
    }
    private long _SequenceId;
    public long SequenceId
    {
      get
      {
        return _SequenceId;
      }
      set
      {
        this._SequenceId = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      bool isset_sequenceId = false;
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
            // A field 1 of another type is skipped, which leaves the flag false and makes the read
            // fail.
            if (field.Type == TType.I64) {
              SequenceId = iprot.ReadI64();
              isset_sequenceId = true;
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
      // The check runs after ReadStructEnd, so the stream has moved past the struct even when this
      // throws.
      if (!isset_sequenceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BroadcastEventResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "sequenceId";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(SequenceId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as BroadcastEventResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares the boxed longs by value, so two responses with the same id are equal.
      return System.Object.Equals(SequenceId, other.SequenceId);
    }

    public override int GetHashCode() {
      unchecked {
        int hash = 0;
        // Because hash starts at 0, the result is just the long's own hash. For example,
        // SequenceId 5 gives 5.
        hash = (hash * 397) ^ SequenceId.GetHashCode();
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("BroadcastEventResponse(");
      __sb.Append(", SequenceId: ");
      __sb.Append(SequenceId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
