/*
 * Wraps a message identifier as raw bytes in a one-field Thrift struct with field ID 1. Read
 * requires that field, and Write always emits it. Equals and GetHashCode work on the byte contents
 * through TCollections, so two separate arrays holding the same bytes count as the same
 * identifier.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Messaging {
  /// <summary>
  /// A unique identifier of a specific message. Message IDs are unique within a single BEAST instance.
  /// </summary>
  public class MessageId : TAbstractBase, TBase {
    public MessageId() {
    }

    public MessageId(byte[] payload) : this() {
      this.Payload = payload;
    }

    /// <summary>
    /// The unique payload. This is intentionally low-level, allowing for an arbitrary identifier scheme.
    /// </summary>
    public byte[] Payload { get; set; }

    /// <summary>
    /// Loops over fields until Stop and accepts field 1 only as the String wire type, which is how
    /// Thrift carries binary data. Other IDs or types are skipped.
    /// </summary>
    public void Read (TProtocol iprot) {
      bool isset_payload = false;

      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        switch (field.ID) {
          case 1:
            if (field.Type == TType.String) {
              this.Payload = iprot.ReadBinary();
              isset_payload = true;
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
      // An identifier with no payload field is refused with INVALID_DATA, so a decoded MessageId
      // always has Payload assigned.
      if (!isset_payload)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Payload is written with no null check, so it must be set before calling. An empty array is
    /// still written as a field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MessageId");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "payload";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(Payload);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Uses TCollections.Equals on the arrays instead of comparing references, so copies of the
    /// same identifier compare equal.
    /// </summary>
    public override bool Equals(object that) {
      MessageId other = that as MessageId;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return TCollections.Equals(Payload, other.Payload);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field the result equals the hash of the Payload contents: 0 * 397 ^ h = h.
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Payload));
      }
      return hashcode;
    }

    /// <summary>
    /// Payload is appended as an object, which goes through the array's ToString rather than
    /// listing its bytes.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MessageId(");
      __sb.Append(", Payload: ");
      __sb.Append(Payload);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
