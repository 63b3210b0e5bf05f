/*
 * Carries the message address whose unread messages are to be counted, encoded as a one-field
 * Thrift struct. Read takes the address only from field ID 1 with Struct type and treats it as
 * required. Write puts it in the same slot, so both methods must keep the same ID and type for a
 * value to round-trip. Equality and hashing both follow the Recipient value.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Messaging {
  public class GetNumberOfUnreadMessagesRequest : TAbstractBase, TBase {
    public GetNumberOfUnreadMessagesRequest() {
    }

    public GetNumberOfUnreadMessagesRequest(MessageAddress recipient) : this() {
      this.Recipient = recipient;
    }

    public MessageAddress Recipient { get; set; }

    /// <summary>
    /// Reads until the Stop field. Unknown IDs, and a field 1 with a different wire type, are
    /// passed to TProtocolUtil.Skip, which consumes their bytes so the next ReadFieldBegin starts
    /// at a field boundary.
    /// </summary>
    public void Read (TProtocol iprot) {
      bool isset_recipient = false;

      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == TType.Struct) {
              this.Recipient = new MessageAddress();
              this.Recipient.Read(iprot);
              isset_recipient = true;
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
      // A message without a usable recipient field is rejected here, so a successful Read always
      // leaves Recipient non-null.
      if (!isset_recipient)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Recipient is written unconditionally and must be non-null here. The field stop after it
    /// marks the end of the struct for the reader.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetNumberOfUnreadMessagesRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "recipient";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Recipient.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      GetNumberOfUnreadMessagesRequest other = that as GetNumberOfUnreadMessagesRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Recipient, other.Recipient);
    }

    /// <summary>
    /// With one field the result is just Recipient's hash, since 0 * 397 ^ h = h. It needs
    /// Recipient to be set.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Recipient.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GetNumberOfUnreadMessagesRequest(");
      __sb.Append(", Recipient: ");
      __sb.Append(Recipient== null ? "<null>" : Recipient.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
