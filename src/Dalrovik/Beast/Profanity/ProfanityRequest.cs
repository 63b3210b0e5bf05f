/*
 * Carries the input to the profanity filter as a Thrift struct: an int Version at field 1 and the
 * Text at field 2, both required on read. Write always sends Version, because an int cannot be
 * null, but sends Text only when it is set. Equals, GetHashCode and ToString combine both values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Profanity
{
  public class ProfanityRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ProfanityRequest() {
    }

    public ProfanityRequest(int version, string text) : this() {
      this.Version = version;
      this.Text = text;
    }

    public int Version { get; set; }

    public string Text { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Each flag is set only when its field arrives with the expected wire type; Read uses them
      // after the loop to enforce that both fields were present.
      bool isset_version = false;
      bool isset_text = false;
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
            // Version must arrive as I32; a field 1 of any other type is skipped, which leaves the
            // flag false and later fails the required check.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Text = iprot.ReadString();
              isset_text = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field ids other than 1 and 2 are skipped so extra fields do not stop the read.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Version is checked before Text, so a struct missing both reports the Version failure;
      // either one missing throws INVALID_DATA.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_text)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ProfanityRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      // Written without a null check, so a default-built request sends version 0.
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // A null Text is omitted, which Read on the other side treats as missing and rejects.
      if (Text != null) {
        field.Name = "text";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Text);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Both values must match; Version is compared through Object.Equals on the boxed ints, and
    /// Text by string equality with null equal to null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ProfanityRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Text, other.Text);
    }

    /// <summary>
    /// Folds the fields in order with a factor of 397. For Version 2 and null Text: (0 * 397) ^ 2 =
    /// 2, then (2 * 397) ^ 0 = 794.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Text != null ? Text.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// Version is printed unconditionally and Text only if set. Version 2 with Text "hi" gives
    /// ProfanityRequest(Version: 2, Text: hi), while a null Text gives ProfanityRequest(Version:
    /// 2).
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ProfanityRequest(");
      bool __first = true;
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Text != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Text: ");
        __sb.Append(Text);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
