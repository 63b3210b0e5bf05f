/*
 * Holds a device description made of five optional strings and an optional DevicePlatform, and
 * moves it to and from a Thrift protocol stream. Read fills properties from field IDs 1 to 6, and
 * Write emits only the properties that are set, so writing an object and reading it back into a
 * new instance gives one that Equals the original. Equals, GetHashCode and ToString each treat a
 * null property as absent, so equal objects hash alike.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class DeviceInfo : TAbstractBase, TBase
  {
    public string Name { get; set; }

    public string Idfa { get; set; }

    public string Os { get; set; }

    public string IpAddress { get; set; }

    public string Model { get; set; }

    /// <summary>
    /// Nullable so that Write can tell an unset platform, which it skips, from one whose value is
    /// zero.
    /// </summary>
    public DevicePlatform? Platform { get; set; }

    public DeviceInfo() {
    }

    /// <summary>
    /// Consumes fields until the Stop marker and assigns only the properties it finds. A property
    /// missing from the stream keeps whatever value the object held before the call, and a repeated
    /// ID overwrites the earlier value.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop check comes before the ID switch because a Stop marker ends the struct and
        // carries no usable ID.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // If the ID matches but the wire type does not, the field is skipped rather than read.
            // This still consumes its payload, so the stream stays aligned for the next field
            // header.
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Idfa = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Os = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              IpAddress = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Model = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
                // The cast accepts any 32-bit value, including values that match no named
                // DevicePlatform member; nothing here checks the range.
                this.Platform = (DevicePlatform?)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs other than 1 to 6 are consumed and ignored instead of failing the read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd follows every field, skipped ones included, which keeps the protocol's
        // field framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// One TField is reused for every property. Its name, type and ID are overwritten before each
    /// WriteFieldBegin, so those assignments must stay ahead of that call.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DeviceInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null string is left out entirely rather than written as empty, so on the reading side
      // that field simply never arrives.
      if (Name != null) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Idfa != null) {
        field.Name = "idfa";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Idfa);
        oprot.WriteFieldEnd();
      }
      if (Os != null) {
        field.Name = "os";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Os);
        oprot.WriteFieldEnd();
      }
      if (IpAddress != null) {
        field.Name = "ipAddress";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(IpAddress);
        oprot.WriteFieldEnd();
      }
      if (Model != null) {
        field.Name = "model";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Model);
        oprot.WriteFieldEnd();
      }
      if (Platform.HasValue) {
        field.Name = "platform";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Platform.Value);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's loop; without it, a reader would take the following
      // bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DeviceInfo;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Object.Equals treats two nulls as equal and a null against a value as unequal, so an unset
      // property matches only another unset one.
      return System.Object.Equals(Name, other.Name)
        && System.Object.Equals(Idfa, other.Idfa)
        && System.Object.Equals(Os, other.Os)
        && System.Object.Equals(IpAddress, other.IpAddress)
        && System.Object.Equals(Model, other.Model)
        && System.Object.Equals(Platform, other.Platform);
    }

    /// <summary>
    /// Each property is folded into the running hash by multiplying by 397 and XOR-ing, with 0 for
    /// an absent property. For example, hashes 1 and 2 in the first two slots give 0*397 ^ 1 = 1
    /// and then 1*397 ^ 2 = 399. Because of unchecked, the multiplication wraps on overflow instead
    /// of throwing.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 0;
        hash = (hash * 397) ^ (Name != null
          ? Name.GetHashCode()
          : 0);
        hash = (hash * 397) ^ (Idfa != null
          ? Idfa.GetHashCode()
          : 0);
        hash = (hash * 397) ^ (Os != null
          ? Os.GetHashCode()
          : 0);
        hash = (hash * 397) ^ (IpAddress != null
          ? IpAddress.GetHashCode()
          : 0);
        hash = (hash * 397) ^ (Model != null
          ? Model.GetHashCode()
          : 0);
        hash = (hash * 397) ^ (Platform.HasValue
          ? Platform.GetHashCode()
          : 0);
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("DeviceInfo(");
      // The first flag decides whether a separator is needed, so the output begins at the first
      // set property, for example DeviceInfo(Name: a, Os: b) when only Name and Os are set.
      bool first = true;
      if (Name != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (Idfa != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("Idfa: ");
        __sb.Append(Idfa);
      }
      if (Os != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("Os: ");
        __sb.Append(Os);
      }
      if (IpAddress != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("IpAddress: ");
        __sb.Append(IpAddress);
      }
      if (Model != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("Model: ");
        __sb.Append(Model);
      }
      if (Platform != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("Platform: ");
        __sb.Append(Platform);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
