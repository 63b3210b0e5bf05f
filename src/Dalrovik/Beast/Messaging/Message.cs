/*
 * Models one message in the messaging system and converts it to and from a Thrift protocol stream,
 * using field IDs 1 to 9. Recipient, State, Type and Sent are required: Read throws if any of them
 * is missing, and Write and GetHashCode use them without null checks. The remaining five fields
 * are optional. Write omits a null one, GetHashCode counts it as 0, and ToString leaves it out.
 * The constructor with arguments fills exactly the four required fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Messaging {
  /// <summary>
  /// An immutable message in the BEAST messaging system.
  /// </summary>
  public class Message : TAbstractBase, TBase {
    public Message() {
    }

    /// <summary>
    /// Sets only the fields Read requires. Id, Sender, Contents, Metadata and Expiration stay null,
    /// so Write will leave them out until they are assigned.
    /// </summary>
    public Message(MessageAddress recipient, MessageState state, string type, global::Dalrovik.Beast.Core.Timestamp sent) : this() {
      this.Recipient = recipient;
      this.State = state;
      this.Type = type;
      this.Sent = sent;
    }

    /// <summary>
    /// A unique identifier assigned to this specific message.
    /// </summary>
    public MessageId Id { get; set; }

    /// <summary>
    /// The recipient of this message.
    /// </summary>
    public MessageAddress Recipient { get; set; }

    /// <summary>
    /// The sender of this message.
    /// </summary>
    public global::Dalrovik.Beast.Core.ServiceObjectRef Sender { get; set; }

    /// <summary>
    /// The messaging state that this message is in at the moment.
    /// </summary>
    public MessageState State { get; set; }

    /// <summary>
    /// An identifier of the type of message, specifying how to interpret the contents. This can be either game-specific,
    /// or include some type from the BEAST common type library. A unique-looking identifier is recommended.
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// The arbitrary contents of this message.
    /// </summary>
    public byte[] Contents { get; set; }

    /// <summary>
    /// Some additional, optional data that may be associated with this message.
    /// </summary>
    public Dictionary<string, string> Metadata { get; set; }

    /// <summary>
    /// When the message got sent.
    /// </summary>
    public global::Dalrovik.Beast.Core.Timestamp Sent { get; set; }

    /// <summary>
    /// When the message should expire.
    /// </summary>
    public global::Dalrovik.Beast.Core.Timestamp Expiration { get; set; }

    /// <summary>
    /// Reads fields until Stop, in whatever order they arrive. Each case accepts its field only
    /// when the wire type matches and otherwise skips it. Only the four required cases set a flag,
    /// and those flags are checked after the loop.
    /// </summary>
    public void Read (TProtocol iprot) {
      bool isset_recipient = false;
      bool isset_state = false;
      bool isset_type = false;
      bool isset_sent = false;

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
              this.Id = new MessageId();
              this.Id.Read(iprot);
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              this.Recipient = new MessageAddress();
              this.Recipient.Read(iprot);
              isset_recipient = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              this.Sender = new global::Dalrovik.Beast.Core.ServiceObjectRef();
              this.Sender.Read(iprot);
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The I32 is cast straight to the enum. C# does not range-check such casts, so a
              // number outside MessageState's declared members is stored as-is.
              this.State = (MessageState)iprot.ReadI32();
              isset_state = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              this.Type = iprot.ReadString();
              isset_type = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              // Binary data travels under the String wire type in Thrift, which is why this case
              // checks TType.String before calling ReadBinary.
              this.Contents = iprot.ReadBinary();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              // A new dictionary is created even when the map is empty. A count of 0 therefore
              // gives an empty Metadata rather than null, and Write will then emit an empty map
              // instead of omitting field 7.
              this.Metadata = new Dictionary<string, string>();
              TMap metadata430 = iprot.ReadMapBegin();
              for (int _i431 = 0; _i431 < metadata430.Count; ++_i431) {
                string _key432 = iprot.ReadString();
                string _val433 = iprot.ReadString();
                // The indexer assigns rather than adds. If a key appears twice in the stream, the
                // later value silently replaces the earlier one and no exception is raised.
                this.Metadata[_key432] = _val433;
              }
              iprot.ReadMapEnd();
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              this.Sent = new global::Dalrovik.Beast.Core.Timestamp();
              this.Sent.Read(iprot);
              isset_sent = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              this.Expiration = new global::Dalrovik.Beast.Core.Timestamp();
              this.Expiration.Read(iprot);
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
      // The four required fields are checked one by one after ReadStructEnd. The first one found
      // missing raises INVALID_DATA, and fields already decoded stay assigned on this instance.
      if (!isset_recipient)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_state)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sent)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Optional fields are written only when non-null. Recipient, Type and Sent are written
    /// unconditionally and must be set. State is a value type and is always written. Fields go out
    /// in ID order, although Read does not depend on that order.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Message");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null) {
        field.Name = "id";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Id.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "recipient";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Recipient.Write(oprot);
      oprot.WriteFieldEnd();
      if (Sender != null) {
        field.Name = "sender";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Sender.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "state";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)State);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Type);
      oprot.WriteFieldEnd();
      if (Contents != null) {
        field.Name = "contents";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Contents);
        oprot.WriteFieldEnd();
      }
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // The map header records both element types and Metadata.Count, so the reader knows how
          // many key and value pairs follow. For example, a count of 2 means four strings come
          // next.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
          foreach (string _iter434 in Metadata.Keys)
          {
            oprot.WriteString(_iter434);
            oprot.WriteString(Metadata[_iter434]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "sent";
      field.Type = TType.Struct;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      Sent.Write(oprot);
      oprot.WriteFieldEnd();
      if (Expiration != null) {
        field.Name = "expiration";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        Expiration.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares all nine fields. Contents and Metadata go through TCollections.Equals rather than
    /// System.Object.Equals, because they are a byte array and a dictionary.
    /// </summary>
    public override bool Equals(object that) {
      Message other = that as Message;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Id, other.Id)
        && System.Object.Equals(Recipient, other.Recipient)
        && System.Object.Equals(Sender, other.Sender)
        && System.Object.Equals(State, other.State)
        && System.Object.Equals(Type, other.Type)
        && TCollections.Equals(Contents, other.Contents)
        && TCollections.Equals(Metadata, other.Metadata)
        && System.Object.Equals(Sent, other.Sent)
        && System.Object.Equals(Expiration, other.Expiration);
    }

    /// <summary>
    /// Folds each field in ID order as h = h * 397 ^ fieldHash, with a null optional field
    /// contributing 0. Because the multiply happens in unchecked code, it wraps around instead of
    /// throwing on overflow. For example, with only a and b non-zero, the result is a * 397 ^ b
    /// before the remaining steps are applied.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Id != null ? Id.GetHashCode(): 0);
        hashcode = (hashcode * 397) ^ (Recipient.GetHashCode());
        hashcode = (hashcode * 397) ^ (Sender != null ? Sender.GetHashCode(): 0);
        hashcode = (hashcode * 397) ^ (State.GetHashCode());
        hashcode = (hashcode * 397) ^ (Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (Contents != null ? TCollections.GetHashCode(Contents): 0);
        hashcode = (hashcode * 397) ^ (Metadata!= null ? TCollections.GetHashCode(Metadata) : 0);
        hashcode = (hashcode * 397) ^ (Sent.GetHashCode());
        hashcode = (hashcode * 397) ^ (Expiration != null ? Expiration.GetHashCode(): 0);
      }
      return hashcode;
    }

    /// <summary>
    /// The __first flag only matters for Id, which can be absent at the start. Every later field
    /// writes its own leading separator.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Message(");
      bool __first = true;
      if (Id != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id== null ? "<null>" : Id.ToString());
      }
      if(!__first) { __sb.Append(", "); }
      __sb.Append("Recipient: ");
      __sb.Append(Recipient== null ? "<null>" : Recipient.ToString());
      if (Sender != null) {
        __sb.Append(", Sender: ");
        __sb.Append(Sender== null ? "<null>" : Sender.ToString());
      }
      __sb.Append(", State: ");
      __sb.Append(State);
      __sb.Append(", Type: ");
      __sb.Append(Type);
      if (Contents != null) {
        __sb.Append(", Contents: ");
        __sb.Append(Contents);
      }
      if (Metadata != null) {
        __sb.Append(", Metadata: ");
        __sb.Append(Metadata);
      }
      __sb.Append(", Sent: ");
      __sb.Append(Sent== null ? "<null>" : Sent.ToString());
      if (Expiration != null) {
        __sb.Append(", Expiration: ");
        __sb.Append(Expiration== null ? "<null>" : Expiration.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
