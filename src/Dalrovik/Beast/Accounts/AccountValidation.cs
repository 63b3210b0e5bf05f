/*
 * Holds up to six account-validation parts, each a nested struct with its own field id from 1 to
 * 6, and reads and writes them through a Thrift protocol. Read fills only the parts that arrive
 * with struct type and leaves the rest null. Write emits each non-null part in id order, so the
 * struct carries exactly the parts that are set. Nothing here limits how many parts may be set at
 * once. Equals, GetHashCode and ToString all go over the same six parts in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Accounts
{
  /// <summary>
  /// Each property maps to one field id: Device 1, Fake 2, Dalrovik 3, Facebook 4, GameCenter 5,
  /// GooglePlay 6.
  /// </summary>
  public class AccountValidation : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AccountValidation() {
    }

    public Dalrovik.Beast.Accounts.DeviceValidation Device { get; set; }

    public Dalrovik.Beast.Accounts.FakeValidation Fake { get; set; }

    public Dalrovik.Beast.Accounts.DalrovikValidation Dalrovik { get; set; }

    public Dalrovik.Beast.Accounts.FacebookValidation Facebook { get; set; }

    public Dalrovik.Beast.Accounts.GameCenterValidation GameCenter { get; set; }

    public Dalrovik.Beast.Accounts.GooglePlayValidation GooglePlay { get; set; }

    /// <summary>
    /// Each recognised id builds a new part and lets it read its own fields; unknown ids are
    /// skipped. A part whose id appears twice keeps the later value, and parts that never appear
    /// stay null, even if they were set before Read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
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
            // An id that arrives with a type other than struct is skipped, not read, so the part
            // keeps its earlier value.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Device = new Dalrovik.Beast.Accounts.DeviceValidation();
              Device.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Fake = new Dalrovik.Beast.Accounts.FakeValidation();
              Fake.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Dalrovik = new Dalrovik.Beast.Accounts.DalrovikValidation();
              Dalrovik.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Facebook = new Dalrovik.Beast.Accounts.FacebookValidation();
              Facebook.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GameCenter = new Dalrovik.Beast.Accounts.GameCenterValidation();
              GameCenter.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GooglePlay = new Dalrovik.Beast.Accounts.GooglePlayValidation();
              GooglePlay.Read(iprot);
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
    }

    /// <summary>
    /// Writes the non-null parts in id order 1 to 6. With every part null, only the stop marker is
    /// written, and Read turns that back into an object with all six parts null.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AccountValidation");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block sets name, type and id before writing.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Device != null) {
        field.Name = "device";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Device.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Fake != null) {
        field.Name = "fake";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Fake.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Dalrovik != null) {
        field.Name = "dalrovik";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Dalrovik.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Facebook != null) {
        field.Name = "facebook";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Facebook.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GameCenter != null) {
        field.Name = "gameCenter";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        GameCenter.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GooglePlay != null) {
        field.Name = "googlePlay";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        GooglePlay.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// All six parts must match; a null part equals only a null part, and the comparison stops at
    /// the first mismatch.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as AccountValidation;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Device, other.Device)
        && System.Object.Equals(Fake, other.Fake)
        && System.Object.Equals(Dalrovik, other.Dalrovik)
        && System.Object.Equals(Facebook, other.Facebook)
        && System.Object.Equals(GameCenter, other.GameCenter)
        && System.Object.Equals(GooglePlay, other.GooglePlay);
    }

    /// <summary>
    /// Each part is folded in by multiplying by 397 and XOR-ing in its hash, with wraparound.
    /// Example: only Fake set, hashing to 1; after Fake the hash is 1, and the four later steps
    /// multiply by 397 each: 397^4 = 24840596881, which wraps to -929206895.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Device != null ? Device.GetHashCode() : 0);
        hash = (hash * 397) ^ (Fake != null ? Fake.GetHashCode() : 0);
        hash = (hash * 397) ^ (Dalrovik != null ? Dalrovik.GetHashCode() : 0);
        hash = (hash * 397) ^ (Facebook != null ? Facebook.GetHashCode() : 0);
        hash = (hash * 397) ^ (GameCenter != null ? GameCenter.GetHashCode() : 0);
        hash = (hash * 397) ^ (GooglePlay != null ? GooglePlay.GetHashCode() : 0);
      }
      return hash;
    }

    /// <summary>
    /// A comma goes before every part except the first one printed; with all parts null, this gives
    /// "AccountValidation()".
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("AccountValidation(");
      bool __first = true;
      if (Device != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Device: ");
        __sb.Append(Device);
      }
      if (Fake != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Fake: ");
        __sb.Append(Fake);
      }
      if (Dalrovik != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dalrovik: ");
        __sb.Append(Dalrovik);
      }
      if (Facebook != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Facebook: ");
        __sb.Append(Facebook);
      }
      if (GameCenter != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameCenter: ");
        __sb.Append(GameCenter);
      }
      if (GooglePlay != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GooglePlay: ");
        __sb.Append(GooglePlay);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
