/*
 * Moves a three-field notice to and from a Thrift protocol under IDs 1 to 3: the sender's game
 * reference, string metadata and an expiry timestamp. Read requires all three fields and throws
 * TProtocolException with INVALID_DATA after the struct ends if any did not arrive with the
 * expected type. Write skips each field that is null. Equality and hashing compare the metadata by
 * content and the two struct fields through their own Equals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class HelpRequestEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public HelpRequestEvent() {
    }

    /// <summary>
    /// References are stored directly, so the caller's dictionary is shared rather than copied.
    /// </summary>
    public HelpRequestEvent(Dalrovik.Beast.Games.GameRef from, System.Collections.Generic.Dictionary<string, string> metadata, Dalrovik.Beast.Core.Timestamp expires) : this() {
      this.From = from;
      this.Metadata = metadata;
      this.Expires = expires;
    }

    public Dalrovik.Beast.Games.GameRef From { get; set; }

    public System.Collections.Generic.Dictionary<string, string> Metadata { get; set; }

    public Dalrovik.Beast.Core.Timestamp Expires { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Flags track which fields were read with the right type, and the loop accepts fields in any
      // order.
      bool isset_from = false;
      bool isset_metadata = false;
      bool isset_expires = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The nested struct parses itself from the current stream position, so its Read has to
            // finish before ReadFieldEnd.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              From = new Dalrovik.Beast.Games.GameRef();
              From.Read(iprot);
              isset_from = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Map) {
              Metadata = new System.Collections.Generic.Dictionary<string, string>();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                string _key2;
                string _val3;
                _key2 = iprot.ReadString();
                _val3 = iprot.ReadString();
                // Duplicate keys overwrite, so the last value read for a key wins.
                Metadata[_key2] = _val3;
              }
              iprot.ReadMapEnd();
              isset_metadata = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Expires = new Dalrovik.Beast.Core.Timestamp();
              Expires.Read(iprot);
              isset_expires = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by their wire type, so extra fields from a peer are tolerated.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // All three checks raise the same INVALID_DATA exception, so the exception itself does not
      // say which field was absent.
      if (!isset_from)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_metadata)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_expires)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HelpRequestEvent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (From != null) {
        field.Name = "from";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        From.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = Thrift.Protocol.TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The map header records the entry count and marks both key and value as strings before
        // any entry is written.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, Metadata.Count));
        foreach (string _iter4 in Metadata.Keys)
        {
          oprot.WriteString(_iter4);
          oprot.WriteString(Metadata[_iter4]);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if (Expires != null) {
        field.Name = "expires";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Expires.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as HelpRequestEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A null metadata map equals only another null map, while two non-null maps are compared
      // entry by entry.
      return System.Object.Equals(From, other.From)
        && ((Metadata == null && other.Metadata == null) || (Metadata != null && other.Metadata != null && Thrift.Collections.TCollections.Equals(Metadata, other.Metadata)))
        && System.Object.Equals(Expires, other.Expires);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // The 397 multiply-and-XOR fold runs over the three fields in declaration order, so
        // changing that order changes every hash value.
        hash = (hash * 397) ^ (From != null ? From.GetHashCode() : 0);
        hash = (hash * 397) ^ (Metadata != null ? Thrift.Collections.TCollections.GetHashCode(Metadata) : 0);
        hash = (hash * 397) ^ (Expires != null ? Expires.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("HelpRequestEvent(");
      bool __first = true;
      // Only non-null fields are printed, so with all three null the result is HelpRequestEvent().
      if (From != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("From: ");
        __sb.Append(From);
      }
      if (Metadata != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Metadata: ");
        __sb.Append(Metadata);
      }
      if (Expires != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Expires: ");
        __sb.Append(Expires);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
