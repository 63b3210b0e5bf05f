/*
 * Carries a device description, a locale description and a display name as a three-field Thrift
 * struct, all of them required. Write emits fields 1 to 3 in order and then a Stop marker. Read
 * accepts the fields in any order and skips unknown or mistyped ones. After the struct ends, it
 * throws INVALID_DATA if any field is missing. Equals, GetHashCode and ToString use the same three
 * members.
 */
#define UNITY
using System;
using System.Text;
using Dalrovik.Beast.Core;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Accounts
{
  public class AccountMetadata : TAbstractBase, TBase
  {
    /// <summary>
    /// All three members start null and must be set before Write or GetHashCode, which dereference
    /// them.
    /// </summary>
    public AccountMetadata() {
    }

    public AccountMetadata(DeviceInfo deviceInfo, LocaleInfo localeInfo, string displayName) : this() {
      this.DeviceInfo = deviceInfo;
      this.LocaleInfo = localeInfo;
      this.DisplayName = displayName;
    }

    public DeviceInfo DeviceInfo { get; set; }

    public LocaleInfo LocaleInfo { get; set; }

    public string DisplayName { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_deviceInfo = false;
      bool isset_localeInfo = false;
      // The flags record which required fields arrived with the expected wire type.
      bool isset_displayName = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              DeviceInfo = new DeviceInfo();
              DeviceInfo.Read(iprot);
              isset_deviceInfo = true;
            } else { 
              // A mistyped field 1 is skipped, leaving its flag false, so the check after the loop
              // throws.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              LocaleInfo = new LocaleInfo();
              LocaleInfo.Read(iprot);
              isset_localeInfo = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              DisplayName = iprot.ReadString();
              isset_displayName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so a stream carrying extra fields still parses.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run in field order after ReadStructEnd, and the first missing field raises
      // INVALID_DATA.
      if (!isset_deviceInfo)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_localeInfo)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_displayName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AccountMetadata");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "deviceInfo";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // DeviceInfo writes its own nested struct, and a null value throws here.
      DeviceInfo.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "localeInfo";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      LocaleInfo.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "displayName";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DisplayName);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      // A null argument or one that is not an AccountMetadata becomes null here and compares
      // unequal.
      var other = that as AccountMetadata;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(DeviceInfo, other.DeviceInfo)
        && System.Object.Equals(LocaleInfo, other.LocaleInfo)
        && System.Object.Equals(DisplayName, other.DisplayName);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      // Same chain of multiplying by 397 and XORing as in Account, where unchecked lets the
      // product wrap; none of the three members is null-guarded, so a null one throws.
      unchecked {
        hashcode = (hashcode * 397) ^ (DeviceInfo.GetHashCode());
        hashcode = (hashcode * 397) ^ (LocaleInfo.GetHashCode());
        hashcode = (hashcode * 397) ^ (DisplayName.GetHashCode());
      }
      return hashcode;
    }

    public override String ToString() {
      var __sb = new StringBuilder("AccountMetadata(");
      __sb.Append(", DeviceInfo: ");
      __sb.Append((DeviceInfo == null) ? "<null>" : DeviceInfo.ToString());
      __sb.Append(", LocaleInfo: ");
      __sb.Append((LocaleInfo == null) ? "<null>" : LocaleInfo.ToString());
      __sb.Append(", DisplayName: ");
      // A null DisplayName appends nothing rather than a "<null>" marker.
      __sb.Append(DisplayName);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
