/*
 * Represents an empty Thrift struct: Write emits only the struct frame and a stop marker, and Read
 * skips every field until the stop. Because it carries no state, any two instances are equal and
 * every hash code is 0.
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
  /// <summary>
  /// Contains no extra information. Success can be determined by S2BResponse.
  /// </summary>
  public class SilentEventResponse : TAbstractBase, TBase
  {
    public SilentEventResponse() {
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // With no cases, every field ID falls to the default branch, so anything a sender includes
        // is read past and discarded.
        switch (field.ID)
        {
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SilentEventResponse");
      oprot.WriteStructBegin(struc);
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      SilentEventResponse other = that as SilentEventResponse;
      if (other == null) 
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // No fields exist to compare, so any two SilentEventResponse instances are equal.
      return true;
    }

    /// <summary>
    /// Always 0, which stays consistent with Equals treating all instances as equal.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SilentEventResponse(");
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
