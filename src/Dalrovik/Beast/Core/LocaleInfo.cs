/*
 * Carries three optional strings (country code, language code and time zone) and moves them to and
 * from a Thrift protocol. Read and Write agree on field IDs 1 to 3, so a value written by Write
 * reads back into the same property. Equals, GetHashCode and ToString all treat a null property as
 * absent. No field is required, so an empty struct reads without error and leaves each property
 * holding its earlier value, which is null on a new instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class LocaleInfo : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public LocaleInfo() {
    }

    public string CountryCode { get; set; }

    public string LanguageCode { get; set; }

    public string TimeZone { get; set; }

    /// <summary>
    /// Loops until the Stop marker, choosing the property by field ID. A known ID that arrives with
    /// a non-string type is skipped just like an unknown ID. Skip consumes the field's value, so
    /// the next ReadFieldBegin starts at the following field.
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
            if (field.Type == Thrift.Protocol.TType.String) {
              CountryCode = iprot.ReadString();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              LanguageCode = iprot.ReadString();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              TimeZone = iprot.ReadString();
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
    /// Writes only non-null properties. One TField is reused, and its Name, Type and ID are
    /// overwritten before each WriteFieldBegin; the ID has to match the case Read switches on. A
    /// fully null instance writes only the stop marker.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LocaleInfo");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (CountryCode != null) {
        field.Name = "countryCode";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CountryCode);
        oprot.WriteFieldEnd();
      }
      if (LanguageCode != null) {
        field.Name = "languageCode";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LanguageCode);
        oprot.WriteFieldEnd();
      }
      if (TimeZone != null) {
        field.Name = "timeZone";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TimeZone);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LocaleInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Static Object.Equals counts two nulls as equal, so properties left unset on both instances
      // match.
      return System.Object.Equals(CountryCode, other.CountryCode)
        && System.Object.Equals(LanguageCode, other.LanguageCode)
        && System.Object.Equals(TimeZone, other.TimeZone);
    }

    public override int GetHashCode() {
      // Starting at 0 makes the first round yield just the CountryCode hash. Each later round
      // multiplies by 397 and XORs in the next hash, and unchecked lets the product wrap on
      // overflow. A null property adds 0.
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (CountryCode != null ? CountryCode.GetHashCode() : 0);
        hash = (hash * 397) ^ (LanguageCode != null ? LanguageCode.GetHashCode() : 0);
        hash = (hash * 397) ^ (TimeZone != null ? TimeZone.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("LocaleInfo(");
      // __first decides whether a comma goes before a field, and null fields are left out. An
      // instance with only TimeZone set to UTC prints LocaleInfo(TimeZone: UTC), and an empty one
      // prints LocaleInfo().
      bool __first = true;
      if (CountryCode != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CountryCode: ");
        __sb.Append(CountryCode);
      }
      if (LanguageCode != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LanguageCode: ");
        __sb.Append(LanguageCode);
      }
      if (TimeZone != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeZone: ");
        __sb.Append(TimeZone);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
