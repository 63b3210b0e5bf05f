/*
 * Carries the event data for an ended help sequence, the 64-bit sequence id where that sequence
 * started, and moves it to and from a Thrift protocol stream. Read takes field 1 only when it is
 * an I64, skips anything else, and throws INVALID_DATA if the value never arrived. Write always
 * emits it as field 1 followed by the stop marker.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Dalrovik.Beast.SocialGroups;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// EndHelpRequest event data
  /// </summary>
  public class EndHelpRequestEvent : TAbstractBase, TBase
  {

    public EndHelpRequestEvent()
    {
    }

    /// <summary>
    /// The field is a value type, so it stays 0 when the parameterless constructor is used, and
    /// Write still sends that 0.
    /// </summary>
    public EndHelpRequestEvent(long targetEventSequence) : this()
    {
      this.TargetEventSequence = targetEventSequence;
    }

    /// <summary>
    /// The Game sequence id of the start of the help sequence.
    /// </summary>
    public long TargetEventSequence { get; set; }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      bool isset_targetEventSequence = false;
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
              TargetEventSequence = iprot.ReadI64();
              isset_targetEventSequence = true;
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
      // A struct holding only a mistyped or unknown field reaches this check with the flag false
      // and is rejected.
      if (!isset_targetEventSequence)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EndHelpRequestEvent");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "targetEventSequence";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetEventSequence);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EndHelpRequestEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(TargetEventSequence, other.TargetEventSequence);
    }

    /// <summary>
    /// With one member the result is 0*397 XOR the long's hash. For 5 that is 5, and for 2^32 the
    /// lower half 0 XOR the upper half 1 gives 1.
    /// </summary>
    public override int GetHashCode() {
      int ret = 0;
      ret = (ret * 397) ^ (this.TargetEventSequence.GetHashCode());
      return ret;
    }

    public override string ToString() {
      var __sb = new StringBuilder("EndHelpRequestEvent(");
      __sb.Append(", TargetEventSequence: ");
      __sb.Append(this.TargetEventSequence);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
