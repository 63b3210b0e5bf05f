/*
 * Carries the outcome of a membership change as a Thrift struct whose only field is the optional
 * Join result under field ID 1. Read fills it from a protocol stream and Write emits it, while
 * Equals, GetHashCode and ToString all treat a null Join as an absent field.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Returns information about the changes made in a ModifyMembershipRequest.
  /// 
  /// If the request itself was accepted, these response structures will be correlated
  /// with the parts of the request.
  /// </summary>
  public class ModifyMembershipResponse : TAbstractBase, TBase {

    public ModifyMembershipResponse() {
    }

    public JoinResponse Join { get; set; }

    /// <summary>
    /// No field is required, so an empty struct reads back with Join left null and no exception is
    /// thrown; unknown IDs, or a field 1 of another type, are skipped.
    /// </summary>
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
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Join = new JoinResponse();
              Join.Read(iprot);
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
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ModifyMembershipResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When Join is null, only the stop marker is written, so the reader sees an empty struct.
      if (Join != null && true) {
        field.Name = "join";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Join.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      ModifyMembershipResponse other = that as ModifyMembershipResponse;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return 
        System.Object.Equals(Join, other.Join);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With the seed at zero, this single step reduces to Join's own hash, so the result is
        // that hash, or 0 when Join is null.
        hashcode = (hashcode * 397) ^ (Join == null ? 0 : Join.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ModifyMembershipResponse(");
      bool __first = true;
      if (Join != null && true) {
        if (!__first) { __sb.Append(", "); }
        __first = false;
      __sb.Append("Join: ");
      __sb.Append(Join== null ? "<null>" : Join.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
