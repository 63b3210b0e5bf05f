/*
 * Carries one string, FilesyncManifestUrl, as the only Thrift field, ID 1 of type String, which
 * Read requires. Write omits the field when it is null, so a value must be set for the output to
 * be readable by Read. Equals, GetHashCode and ToString all derive from this one string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Config
{
  public class AppConfigData : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AppConfigData() {
    }

    public AppConfigData(string filesyncManifestUrl) : this() {
      this.FilesyncManifestUrl = filesyncManifestUrl;
    }

    public string FilesyncManifestUrl { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_filesyncManifestUrl = false;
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
            // Only a String-typed field 1 sets the URL. A repeated field 1 overwrites the earlier
            // value, and a wrong-typed one is skipped and treated as absent.
            if (field.Type == Thrift.Protocol.TType.String) {
              FilesyncManifestUrl = iprot.ReadString();
              isset_filesyncManifestUrl = true;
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
      // Thrown after ReadStructEnd, so the struct's bytes are fully consumed before the failure.
      if (!isset_filesyncManifestUrl)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AppConfigData");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (FilesyncManifestUrl != null) {
        field.Name = "filesyncManifestUrl";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FilesyncManifestUrl);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as AppConfigData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(FilesyncManifestUrl, other.FilesyncManifestUrl);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Reduces to the string's own hash, or 0 for null, because the 397 factor multiplies the
        // initial 0.
        hash = (hash * 397) ^ (FilesyncManifestUrl != null ? FilesyncManifestUrl.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("AppConfigData(");
      // __first starts true and is checked only once, so this single field never gets a separator.
      bool __first = true;
      if (FilesyncManifestUrl != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FilesyncManifestUrl: ");
        __sb.Append(FilesyncManifestUrl);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
