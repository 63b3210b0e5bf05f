using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Messaging {
  /// <summary>
  /// An address for a recipient of a message.
  /// </summary>
  public class MessageAddress : TAbstractBase, TBase {
    public MessageAddress() {
    }

    /// <summary>
    /// Both parameters are fields that Read requires. The parameterless constructor leaves them
    /// null for Read to fill.
    /// </summary>
    public MessageAddress(global::Dalrovik.Beast.Core.ServiceObjectRef target, string category) : this() {
      this.Target = target;
      this.Category = category;
    }

    /// <summary>
    /// The service object to which the message is directed.
    /// </summary>
    public global::Dalrovik.Beast.Core.ServiceObjectRef Target { get; set; }

    /// <summary>
    /// An identifier of the category of message that is categorized by the message type/contents. In the simplest case,
    /// this may be a game-specific namespace with a limited number of message types.
    /// For more complicated cases, games can for instance include the session identifier in the category, in order to
    /// namespace their messages, or use the game identifier if BEAST is shared between multiple games.
    /// 
    /// It is recommended to use unambiguous category identifiers. An identifier that overlaps with another will cause
    /// messages to end up at other message handlers than intended for the sender.
    /// </summary>
    public string Category { get; set; }

    /// <summary>
    /// Target (1) and Category (2) are both required. A field with an unknown ID is skipped. A
    /// field with a known ID but the wrong wire type is skipped too and then counts as missing.
    /// Either missing field throws INVALID_DATA, but only after the stop marker, with the struct
    /// already consumed.
    /// </summary>
    public void Read (TProtocol iprot) {
      bool isset_target = false;
      bool isset_category = false;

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
              this.Target = new global::Dalrovik.Beast.Core.ServiceObjectRef();
              this.Target.Read(iprot);
              isset_target = true;
            } else {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              this.Category = iprot.ReadString();
              isset_category = true;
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
      if (!isset_target)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_category)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Both fields are written with no null check, so Target and Category must be set. The IDs here
    /// must stay equal to the case labels in Read.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MessageAddress");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "target";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Target.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "category";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Category);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      MessageAddress other = that as MessageAddress;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Category is compared as an ordinal, case-sensitive string. Addresses whose categories
      // differ only in letter case are therefore different addresses.
      return System.Object.Equals(Target, other.Target)
        && System.Object.Equals(Category, other.Category);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: Target hash 1 and Category hash 2 give 0 * 397 ^ 1 = 1, then 1 * 397 ^ 2 = 399.
        hashcode = (hashcode * 397) ^ (Target.GetHashCode());
        hashcode = (hashcode * 397) ^ (Category.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MessageAddress(");
      __sb.Append(", Target: ");
      __sb.Append(Target== null ? "<null>" : Target.ToString());
      __sb.Append(", Category: ");
      __sb.Append(Category);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
