/*
 * Models a request carrying a required Version, a SocialGroupRef and a GroupReadOptions as Thrift
 * fields 1, 2 and 3. Read fills all three from a protocol stream and throws when any of them fails
 * to arrive with its expected type. Write always emits Version and emits the two structs only when
 * they are non-null. The nested structs read and write themselves through their own Read and
 * Write, called in field order. Equals, GetHashCode and ToString combine the three properties in
 * that same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  public class GetGroupRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public GetGroupRequest() {
    }

    /// <summary>
    /// Sets the three values Read demands. The constructor itself does not check any of them for
    /// null.
    /// </summary>
    public GetGroupRequest(int version, Dalrovik.Beast.SocialGroups.SocialGroupRef groupRef, Dalrovik.Beast.SocialGroups.GroupReadOptions readOptions) : this() {
      this.Version = version;
      this.GroupRef = groupRef;
      this.ReadOptions = readOptions;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.SocialGroups.SocialGroupRef GroupRef { get; set; }

    public Dalrovik.Beast.SocialGroups.GroupReadOptions ReadOptions { get; set; }

    /// <summary>
    /// Loops to Stop, dispatching on field ID. Each case checks the wire type first and skips a
    /// mismatch so the stream stays aligned; a case sets its flag only after a successful read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_groupRef = false;
      bool isset_readOptions = false;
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
              Version = iprot.ReadI32();
              isset_version = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A new SocialGroupRef is created on each field 2, so a repeated field replaces the
              // earlier value instead of merging into it.
              GroupRef = new Dalrovik.Beast.SocialGroups.SocialGroupRef();
              GroupRef.Read(iprot);
              isset_groupRef = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // As with groupRef, a fresh GroupReadOptions is read here, and the last field 3 in
              // the stream wins.
              ReadOptions = new Dalrovik.Beast.SocialGroups.GroupReadOptions();
              ReadOptions.Read(iprot);
              isset_readOptions = true;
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
      // The three checks run in field order after the struct end. A stream missing both groupRef
      // and readOptions therefore fails on groupRef, and all three cases throw the same
      // INVALID_DATA.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_groupRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_readOptions)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGroupRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      // Null nested structs are omitted rather than written empty. The field IDs written here must
      // match the case labels that Read switches on.
      if (GroupRef != null) {
        field.Name = "groupRef";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        GroupRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ReadOptions != null) {
        field.Name = "readOptions";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ReadOptions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetGroupRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Version compares by value. The structs compare through Object.Equals, so two nulls match
      // and a null never matches a non-null.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(GroupRef, other.GroupRef)
        && System.Object.Equals(ReadOptions, other.ReadOptions);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // Example: Version 2 with both structs null gives 2, then 2*397 = 794, then 794*397 =
        // 315218. The unchecked block lets larger products wrap instead of throwing.
        hash = (hash * 397) ^ Version.GetHashCode();
        hash = (hash * 397) ^ (GroupRef != null ? GroupRef.GetHashCode() : 0);
        hash = (hash * 397) ^ (ReadOptions != null ? ReadOptions.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetGroupRequest(");
      bool __first = true;
      // Version is printed first with no separator. Each later non-null struct is preceded by a
      // comma, and null structs are left out of the text.
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("Version: ");
      __sb.Append(Version);
      if (GroupRef != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GroupRef: ");
        __sb.Append(GroupRef);
      }
      if (ReadOptions != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReadOptions: ");
        __sb.Append(ReadOptions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
