/*
 * Holds a dashboard inbox message and converts it to and from the Thrift wire form. Read walks the
 * incoming fields by numeric ID and fills the properties. It then rejects the struct unless the
 * game reference, message and type all arrived. Write emits the same IDs in ascending order and
 * leaves out contents and metadata when they are null. Equals and GetHashCode cover all five
 * properties, comparing the byte array and the dictionary by content through TCollections. Read
 * and Write must agree on each field's ID and wire type, or a value written by one side is skipped
 * by the other.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Dashboard
{
  /// <summary>
  /// Request to post a message to the user's dashboard inbox. If the user is not
  /// currently online then they will granted the message on next login.
  /// </summary>
  public class SendInboxMessageRequest : TAbstractBase, TBase {

    public SendInboxMessageRequest() {
    }

    /// <summary>
    /// Sets the three fields that Read requires. Contents and Metadata stay null, so Write omits
    /// them.
    /// </summary>
    public SendInboxMessageRequest(Dalrovik.Beast.Games.GameRef gameRef, string message, string type) : this() {
      this.GameRef = gameRef;
      this.Message = message;
      this.Type = type;
    }

    /// <summary>
    /// Which game the message is for
    /// </summary>
    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    /// <summary>
    /// This is the message that the player will see when they open the site
    /// It will be displayed largely as this message so cater it accordingly
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Contents will be delivered to the game on login
    /// an example would be a currency, or some premium item
    /// </summary>
    public byte[] Contents { get; set; }

    /// <summary>
    /// This will be used to parse out contents
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// A set of additional key->value pairings to present to For example if giving a life to another user
    /// you might want to make them from facebook friend companyX +life
    /// </summary>
    public Dictionary<string, string> Metadata { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per required field. Only IDs 1, 2 and 4 are checked after the loop, so a struct
      // without contents or metadata still reads.
      bool isset_gameRef = false;
      bool isset_message = false;
      bool isset_type = false;

      TField field;
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and a repeated ID overwrites the earlier value. Only the
      // Stop marker ends the loop.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field whose wire type differs from the expected one is skipped rather than
            // misread. Its required flag stays false, so the read then fails.
            if (field.Type == TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Message = iprot.ReadString();
              isset_message = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Thrift carries binary under TType.String, which is why a byte array is checked
            // against String.
            if (field.Type == TType.String) {
              Contents = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                // Each map field gets a fresh dictionary that replaces any earlier one. The
                // indexer means a duplicate key keeps the last value: pairs (a,1) then (a,2) leave
                // a=2.
                Metadata = new Dictionary<string, string>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  string _key9;
                  string _val10;
                  _key9 = iprot.ReadString();
                  _val10 = iprot.ReadString();
                  Metadata[_key9] = _val10;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so a sender that adds new fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required checks run only after the whole struct is consumed, so the protocol is past
      // this struct even when an exception is thrown.
      if (!isset_gameRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_message)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SendInboxMessageRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "gameRef";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "message";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Message);
      oprot.WriteFieldEnd();
      // Optional fields are written only when non-null, and the reader then leaves them null.
      if (Contents != null) {
        field.Name = "contents";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Contents);
        oprot.WriteFieldEnd();
      }
      field.Name = "type";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Type);
      oprot.WriteFieldEnd();
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares its key type, value type and count up front. The reader loops
          // exactly Count times, so the count must match the number of entries written.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
          foreach (string _iter11 in Metadata.Keys)
          {
            oprot.WriteString(_iter11);
            oprot.WriteString(Metadata[_iter11]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      SendInboxMessageRequest other = that as SendInboxMessageRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // A reference property matches when both sides are null or Equals agrees. TCollections
      // compares the array and the dictionary by content.
      return ((GameRef == other.GameRef) || ((GameRef != null) && GameRef.Equals(other.GameRef)))
        && ((Message == other.Message) || ((Message != null) && Message.Equals(other.Message)))
        && TCollections.Equals(Contents, other.Contents)
        && ((Type == other.Type) || ((Type != null) && Type.Equals(other.Type)))
        && TCollections.Equals(Metadata, other.Metadata);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next property, and unchecked lets the
        // product wrap. Example: if GameRef hashes to 5, the first step gives 0*397^5 = 5, and the
        // next gives 1985 ^ the message hash. A null Metadata contributes 0.
        hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
        hashcode = (hashcode * 397) ^ Message.GetHashCode();
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Contents);
        hashcode = (hashcode * 397) ^ Type.GetHashCode();
        hashcode = (hashcode * 397) ^ ((Metadata == null) ? 0 : TCollections.GetHashCode(Metadata));
      }
      return hashcode;
    }

    public override string ToString() {
      // Builds text for debugging. Contents and Metadata appear only when they are set.
      StringBuilder __sb = new StringBuilder("SendInboxMessageRequest(");
      __sb.Append(", GameRef: ");
      __sb.Append((GameRef== null) ? "<null>" : GameRef.ToString());
      __sb.Append(", Message: ");
      __sb.Append(Message);
      if (Contents != null) {
        __sb.Append(", Contents: ");
        __sb.Append(Contents);
      }
      __sb.Append(", Type: ");
      __sb.Append(Type);
      if (Metadata != null) {
        __sb.Append(", Metadata: ");
        __sb.Append(Metadata);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
