/*
 * Represents a version made of three required integers, an optional revision number and an
 * optional free-text string, and converts it to and from a Thrift protocol stream. Read demands
 * IDs 1 to 3 and throws without them, while IDs 4 and 5 are taken only when present and correctly
 * typed. Write always sends the three required numbers and sends the optional ones only when they
 * are non-null. Equals, GetHashCode and ToString cover all five properties.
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
  public class Version : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Version() {
    }

    /// <summary>
    /// Sets only the required parts. Revision and Extra stay null, so Write omits IDs 4 and 5.
    /// </summary>
    public Version(int major, int minor, int patch) : this() {
      this.Major = major;
      this.Minor = minor;
      this.Patch = patch;
    }

    public int Major { get; set; }

    public int Minor { get; set; }

    public int Patch { get; set; }

    /// <summary>
    /// This is nullable so that absence can be told apart from 0. When it is null, field 4 is
    /// neither written nor shown by ToString.
    /// </summary>
    public int? Revision { get; set; }

    public string Extra { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Only the required fields have flags. Revision and Extra show presence through null
      // instead.
      bool isset_major = false;
      bool isset_minor = false;
      bool isset_patch = false;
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
              Major = iprot.ReadI32();
              isset_major = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Minor = iprot.ReadI32();
              isset_minor = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              Patch = iprot.ReadI32();
              isset_patch = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // Read never clears the optional properties. Reading into an instance that already
              // had Revision or Extra set keeps those values when IDs 4 or 5 are absent.
              Revision = iprot.ReadI32();
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              Extra = iprot.ReadString();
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
      // These checks run after the struct is fully consumed. A missing or wrongly typed major,
      // minor or patch raises INVALID_DATA.
      if (!isset_major)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_minor)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_patch)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Version");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "major";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Major);
      oprot.WriteFieldEnd();
      field.Name = "minor";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Minor);
      oprot.WriteFieldEnd();
      field.Name = "patch";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Patch);
      oprot.WriteFieldEnd();
      if (Revision != null) {
        field.Name = "revision";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // Value is read only after the null check, because reading Value of a null int? throws
        // InvalidOperationException.
        oprot.WriteI32(Revision.Value);
        oprot.WriteFieldEnd();
      }
      if (Extra != null) {
        field.Name = "extra";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Extra);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Version;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals treats two null Revisions or two null Extras as equal. Extra uses ordinal,
      // case-sensitive string equality.
      return System.Object.Equals(Major, other.Major)
        && System.Object.Equals(Minor, other.Minor)
        && System.Object.Equals(Patch, other.Patch)
        && System.Object.Equals(Revision, other.Revision)
        && System.Object.Equals(Extra, other.Extra);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Worked fold for 1.2.3 with nothing optional: 1, then 1*397 ^ 2 = 399, then 399*397 ^ 3 =
        // 158400. The two nulls each add 0 after another multiply by 397.
        hash = (hash * 397) ^ Major.GetHashCode();
        hash = (hash * 397) ^ Minor.GetHashCode();
        hash = (hash * 397) ^ Patch.GetHashCode();
        hash = (hash * 397) ^ (Revision != null ? Revision.GetHashCode() : 0);
        hash = (hash * 397) ^ (Extra != null ? Extra.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Version(");
      bool __first = true;
      // The three required numbers always print. Optional ones are appended after a comma only
      // when they are non-null, as in Version(Major: 1, Minor: 2, Patch: 3).
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Major: ");
      __sb.Append(Major);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Minor: ");
      __sb.Append(Minor);
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Patch: ");
      __sb.Append(Patch);
      if (Revision != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Revision: ");
        __sb.Append(Revision);
      }
      if (Extra != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Extra: ");
        __sb.Append(Extra);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
