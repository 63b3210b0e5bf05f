/*
 * Carries a version number, an Authentication struct, a GameRef recipient and a limit, all four
 * required on read, plus optional Before and Since message ids. Read maps field ids 1 to 6 onto
 * those values, skips unknown or mistyped fields, and throws INVALID_DATA after the struct ends if
 * a required one was absent. Write emits the fields in id order, always including Version and
 * Limit because ints cannot be null, and leaves out every null reference. Equals and GetHashCode
 * cover all six values, so two requests differing only in Before or Since are distinct.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Inbox
{
  public class QueryMessagesRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public QueryMessagesRequest() {
    }

    public QueryMessagesRequest(int version, Dalrovik.Beast.Inbox.Authentication auth, Dalrovik.Beast.Games.GameRef recipient, int limit) : this() {
      this.Version = version;
      this.Auth = auth;
      this.Recipient = recipient;
      this.Limit = limit;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Inbox.Authentication Auth { get; set; }

    public Dalrovik.Beast.Games.GameRef Recipient { get; set; }

    public int Limit { get; set; }

    /// <summary>
    /// Before and Since are optional: Read never requires them, and Write leaves them out when
    /// null.
    /// </summary>
    public Dalrovik.Beast.Messaging.MessageId Before { get; set; }

    public Dalrovik.Beast.Messaging.MessageId Since { get; set; }

    /// <summary>
    /// Read assigns only the fields present on the wire and never clears the others, so reading
    /// into a reused instance keeps earlier Before and Since values when the new data lacks them.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_recipient = false;
      bool isset_limit = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Version and Limit are taken as raw 32-bit ints with no range check here, so zero
              // or negative limits pass through unchanged.
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Auth = new Dalrovik.Beast.Inbox.Authentication();
              Auth.Read(iprot);
              isset_auth = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Recipient = new Dalrovik.Beast.Games.GameRef();
              Recipient.Read(iprot);
              isset_recipient = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Limit = iprot.ReadI32();
              isset_limit = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh MessageId is built before each nested read, so the nested Read fills a new
              // object instead of overwriting the earlier Before value.
              Before = new Dalrovik.Beast.Messaging.MessageId();
              Before.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Since = new Dalrovik.Beast.Messaging.MessageId();
              Since.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Each required flag is checked only after ReadStructEnd, so the struct is fully consumed
      // before an absent field raises INVALID_DATA.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_recipient)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_limit)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryMessagesRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // Auth and Recipient are skipped here when null even though Read requires them, so both must
      // be set for the output to read back.
      if (Auth != null) {
        field.Name = "auth";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Auth.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Recipient != null) {
        field.Name = "recipient";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Recipient.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "limit";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Limit);
      oprot.WriteFieldEnd();
      if (Before != null) {
        field.Name = "before";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Before.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Since != null) {
        field.Name = "since";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Since.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as QueryMessagesRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals handles null on both sides, so two requests with null Before compare equal,
      // and nested structs compare through their own Equals.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Auth, other.Auth)
        && System.Object.Equals(Recipient, other.Recipient)
        && System.Object.Equals(Limit, other.Limit)
        && System.Object.Equals(Before, other.Before)
        && System.Object.Equals(Since, other.Since);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Fields are folded in id order, and a null reference contributes 0; reordering these
        // steps changes every hash value.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (Auth != null ? Auth.GetHashCode() : 0);
        hash = (hash * 397) ^ (Recipient != null ? Recipient.GetHashCode() : 0);
        hash = (hash * 397) ^ Limit.GetHashCode();
        hash = (hash * 397) ^ (Before != null ? Before.GetHashCode() : 0);
        hash = (hash * 397) ^ (Since != null ? Since.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("QueryMessagesRequest(");
      bool __first = true;
      // Because __first starts true, no separator is added before Version; later fields get a
      // leading comma only once something has been written.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (Auth != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Auth: ");
        __sb.Append(Auth);
      }
      if (Recipient != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Recipient: ");
        __sb.Append(Recipient);
      }
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Limit: ");
      __sb.Append(Limit);
      if (Before != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Before: ");
        __sb.Append(Before);
      }
      if (Since != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Since: ");
        __sb.Append(Since);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
