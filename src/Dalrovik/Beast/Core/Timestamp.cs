/*
 * Holds a calendar date and time of day as seven separate integer fields, and converts them to and
 * from a Thrift protocol stream. Read accepts fields in any order and matches them by IDs 1 to 7.
 * After the struct ends, it throws if any of the seven did not arrive with its expected type.
 * Write always emits all seven in ID order, followed by the stop marker. No range or calendar
 * checks are made, so a value such as month 13 passes through unchanged, and Equals, GetHashCode
 * and ToString use all seven fields.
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
  public class Timestamp : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Timestamp() {
    }

    /// <summary>
    /// The parameter order is month, day, year, not year first. Because the first six parameters
    /// are all short, swapping arguments still compiles.
    /// </summary>
    public Timestamp(short month, short day, short year, short hour, short minute, short second, int nanosecond) : this() {
      this.Month = month;
      this.Day = day;
      this.Year = year;
      this.Hour = hour;
      this.Minute = minute;
      this.Second = second;
      this.Nanosecond = nanosecond;
    }

    public short Month { get; set; }

    public short Day { get; set; }

    /// <summary>
    /// Year is a 16-bit value, so it holds -32768 through 32767 and is written as I16.
    /// </summary>
    public short Year { get; set; }

    public short Hour { get; set; }

    public short Minute { get; set; }

    public short Second { get; set; }

    /// <summary>
    /// Nanosecond is the only 32-bit field. It is read and written as I32, while the others use
    /// I16.
    /// </summary>
    public int Nanosecond { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // There is one flag per field, because value-type properties cannot be null and so cannot
      // show absence. A field skipped for a wrong type leaves its flag false.
      bool isset_month = false;
      bool isset_day = false;
      bool isset_year = false;
      bool isset_hour = false;
      bool isset_minute = false;
      bool isset_second = false;
      bool isset_nanosecond = false;
      Thrift.Protocol.TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order. Each one is placed by its ID, and a repeated ID
        // overwrites the earlier value.
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.I16) {
              Month = iprot.ReadI16();
              isset_month = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I16) {
              Day = iprot.ReadI16();
              isset_day = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I16) {
              Year = iprot.ReadI16();
              isset_year = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I16) {
              Hour = iprot.ReadI16();
              isset_hour = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.I16) {
              Minute = iprot.ReadI16();
              isset_minute = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I16) {
              Second = iprot.ReadI16();
              isset_second = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // ID 7 must be I32. An I16 here is skipped and leaves isset_nanosecond false, so Read
            // throws.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Nanosecond = iprot.ReadI32();
              isset_nanosecond = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 7 are skipped, so input carrying extra fields still reads.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The seven checks run in ID order after ReadStructEnd, so the stream is fully consumed
      // first. The first failing check throws INVALID_DATA, and the exception does not say which
      // field was missing.
      if (!isset_month)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_day)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_year)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_hour)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_minute)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_second)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_nanosecond)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Timestamp");
      oprot.WriteStructBegin(struc);
      // One TField is reused for all seven headers. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so those three assignments must stay together when fields are added.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "month";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Month);
      oprot.WriteFieldEnd();
      field.Name = "day";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Day);
      oprot.WriteFieldEnd();
      field.Name = "year";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Year);
      oprot.WriteFieldEnd();
      field.Name = "hour";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Hour);
      oprot.WriteFieldEnd();
      field.Name = "minute";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Minute);
      oprot.WriteFieldEnd();
      field.Name = "second";
      field.Type = Thrift.Protocol.TType.I16;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(Second);
      oprot.WriteFieldEnd();
      field.Name = "nanosecond";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Nanosecond);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Timestamp;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals boxes the numbers and compares their values, so two Timestamps with the same
      // seven numbers are equal whether or not they are the same instance.
      return System.Object.Equals(Month, other.Month)
        && System.Object.Equals(Day, other.Day)
        && System.Object.Equals(Year, other.Year)
        && System.Object.Equals(Hour, other.Hour)
        && System.Object.Equals(Minute, other.Minute)
        && System.Object.Equals(Second, other.Second)
        && System.Object.Equals(Nanosecond, other.Nanosecond);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Fields are folded in ID order with the same multiply-by-397 and XOR step as the other
        // structs. Every field is a value type, so there is no null case.
        hash = (hash * 397) ^ Month.GetHashCode();
        hash = (hash * 397) ^ Day.GetHashCode();
        hash = (hash * 397) ^ Year.GetHashCode();
        hash = (hash * 397) ^ Hour.GetHashCode();
        hash = (hash * 397) ^ Minute.GetHashCode();
        hash = (hash * 397) ^ Second.GetHashCode();
        hash = (hash * 397) ^ Nanosecond.GetHashCode();
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Timestamp(");
      bool __first = true;
      // __first starts true and is cleared before each field, so a comma precedes every field but
      // the first, as in Timestamp(Month: 1, Day: 2, ...).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Month: ");
      __sb.Append(Month);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Day: ");
      __sb.Append(Day);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Year: ");
      __sb.Append(Year);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Hour: ");
      __sb.Append(Hour);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Minute: ");
      __sb.Append(Minute);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Second: ");
      __sb.Append(Second);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Nanosecond: ");
      __sb.Append(Nanosecond);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
