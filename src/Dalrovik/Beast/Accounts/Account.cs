/*
 * Holds one account record of six required members and an optional list of service object
 * references, and moves it to and from a Thrift protocol stream. Write emits fields 1 through 7 in
 * ID order, ending with a Stop marker. Read accepts the fields in any order and skips unknown or
 * mistyped ones. After the struct ends, it rejects the record with INVALID_DATA if any of the six
 * required fields never arrived. Equals, GetHashCode and ToString combine the same seven members.
 */
#define UNITY
using System;
using System.Collections.Generic;
using System.Text;
using Dalrovik.Beast.Core;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Accounts
{
  public class Account : TAbstractBase, TBase
  {
    /// <summary>
    /// Leaves every member null, so the six required ones must be set before Write or GetHashCode,
    /// which dereference them.
    /// </summary>
    public Account() {
    }

    /// <summary>
    /// Fills the six required members but not ObjectReferences, which stays null, so Write omits
    /// field 7 until a list is assigned.
    /// </summary>
    public Account(AccountRef accountRef, Timestamp created, Timestamp lastModified, string displayName, DeviceInfo deviceInfo, LocaleInfo localeInfo) : this() {
      this.AccountRef = accountRef;
      this.Created = created;
      this.LastModified = lastModified;
      this.DisplayName = displayName;
      this.DeviceInfo = deviceInfo;
      this.LocaleInfo = localeInfo;
    }

    public AccountRef AccountRef { get; set; }

    public Timestamp Created { get; set; }

    public Timestamp LastModified { get; set; }

    public string DisplayName { get; set; }

    public DeviceInfo DeviceInfo { get; set; }

    public LocaleInfo LocaleInfo { get; set; }

    /// <summary>
    /// Optional field 7: null means the field is absent from the stream, while an empty list is
    /// written with a count of 0 and read back as an empty list, not null.
    /// </summary>
    public List<ServiceObjectRef> ObjectReferences { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per required field, set only when that field arrives with the expected wire type;
      // ObjectReferences has no flag because it is optional.
      bool isset_accountRef = false;
      bool isset_created = false;
      bool isset_lastModified = false;
      bool isset_displayName = false;
      bool isset_deviceInfo = false;
      bool isset_localeInfo = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop marker ends the struct, and fields may arrive in any order before it.
        if (field.Type == TType.Stop) { 
          break;
        }
        // A field ID seen twice is simply read again, so its last occurrence wins.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              AccountRef = new AccountRef();
              AccountRef.Read(iprot);
              isset_accountRef = true;
            } else { 
              // A field with the right ID but the wrong wire type is skipped and leaves its flag
              // false, so the checks after the loop reject it.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Created = new Timestamp();
              Created.Read(iprot);
              isset_created = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              LastModified = new Timestamp();
              LastModified.Read(iprot);
              isset_lastModified = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              DisplayName = iprot.ReadString();
              isset_displayName = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              DeviceInfo = new DeviceInfo();
              DeviceInfo.Read(iprot);
              isset_deviceInfo = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              LocaleInfo = new LocaleInfo();
              LocaleInfo.Read(iprot);
              isset_localeInfo = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one; if field 7 is absent, ObjectReferences
              // keeps whatever value it had before this call, since nothing resets it.
              ObjectReferences = new List<ServiceObjectRef>();
              TList _list0 = iprot.ReadListBegin();
              // The count comes from the list header, and each element reads its own struct from
              // the current stream position.
              for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
              {
                ServiceObjectRef _elem2;
                _elem2 = new ServiceObjectRef();
                _elem2.Read(iprot);
                ObjectReferences.Add(_elem2);
              }
              iprot.ReadListEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped, so records carrying extra fields still parse.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so the whole struct is consumed even when a
      // required field is missing; the first missing one in ID order raises INVALID_DATA.
      if (!isset_accountRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_created)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lastModified)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_displayName)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_deviceInfo)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_localeInfo)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Fields go out in ID order with a Stop marker at the end, which is what Read's loop waits
    /// for; a null nested struct member throws when its Write is called.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Account");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, so Name, Type and ID are all reset before
      // each WriteFieldBegin.
      TField field = new TField();
      field.Name = "accountRef";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      AccountRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "created";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Created.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "lastModified";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      LastModified.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "displayName";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DisplayName);
      oprot.WriteFieldEnd();
      field.Name = "deviceInfo";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      DeviceInfo.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "localeInfo";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      LocaleInfo.Write(oprot);
      oprot.WriteFieldEnd();
      // Field 7 is left out entirely when null, while an empty list still writes a list header
      // with count 0.
      if (ObjectReferences != null) {
        field.Name = "objectReferences";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteListBegin(new TList(TType.Struct, ObjectReferences.Count));
        foreach (ServiceObjectRef _iter3 in ObjectReferences)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Object.Equals treats two nulls as equal and otherwise uses each member's own Equals.
    /// ObjectReferences is compared element by element.
    /// </summary>
    public override bool Equals(object that) {
      // The `as` cast yields null both for a null argument and for any object that is not an
      // Account, so both cases return false.
      var other = that as Account;
      if (other == null)
        return false;
      // The same instance skips the member-by-member comparison.
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(AccountRef, other.AccountRef)
        && System.Object.Equals(Created, other.Created)
        && System.Object.Equals(LastModified, other.LastModified)
        && System.Object.Equals(DisplayName, other.DisplayName)
        && System.Object.Equals(DeviceInfo, other.DeviceInfo)
        && System.Object.Equals(LocaleInfo, other.LocaleInfo)
        && TCollections.Equals(ObjectReferences, other.ObjectReferences);
    }

    public override int GetHashCode() {
      // Each step multiplies the running value by 397 and XORs in the next member's hash, inside
      // unchecked so overflow wraps instead of throwing; with AccountRef hashing to 1 and Created
      // to 2, the first two steps give 1, then 397 ^ 2 = 399.
      int hashcode = 0;
      unchecked {
        // The six required members are dereferenced directly, so a null one throws; only
        // ObjectReferences is guarded, mapping null to 0.
        hashcode = (hashcode * 397) ^ (AccountRef.GetHashCode());
        hashcode = (hashcode * 397) ^ (Created.GetHashCode());
        hashcode = (hashcode * 397) ^ (LastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (DisplayName.GetHashCode());
        hashcode = (hashcode * 397) ^ (DeviceInfo.GetHashCode());
        hashcode = (hashcode * 397) ^ (LocaleInfo.GetHashCode());
        hashcode = (hashcode * 397) ^ (ObjectReferences == null ? 0 : TCollections.GetHashCode(ObjectReferences));
      }
      return hashcode;
    }

    public override String ToString() {
      // Every member is appended behind a leading comma and space, the first one included.
      var __sb = new StringBuilder("Account(");
      __sb.Append(", AccountRef: ");
      __sb.Append((AccountRef == null) ? "<null>" : AccountRef.ToString());
      __sb.Append(", Created: ");
      __sb.Append((Created == null) ? "<null>" : Created.ToString());
      __sb.Append(", LastModified: ");
      __sb.Append((LastModified == null) ? "<null>" : LastModified.ToString());
      __sb.Append(", DisplayName: ");
      // DisplayName is appended as a plain string, and StringBuilder appends nothing for null, so
      // no "<null>" marker appears for it.
      __sb.Append(DisplayName);
      __sb.Append(", DeviceInfo: ");
      __sb.Append((DeviceInfo == null) ? "<null>" : DeviceInfo.ToString());
      __sb.Append(", LocaleInfo: ");
      __sb.Append((LocaleInfo == null) ? "<null>" : LocaleInfo.ToString());
      if (ObjectReferences != null) {
        __sb.Append(", ObjectReferences: ");
        // Append(object) uses the list's own ToString rather than each element's text, and this
        // section appears only when the list is non-null.
        __sb.Append(ObjectReferences);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
