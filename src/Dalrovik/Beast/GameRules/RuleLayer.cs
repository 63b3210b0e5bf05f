/*
 * Describes one layer by a RuleLayerRef, a target client Version and an optional start and end
 * Timestamp, carried over a Thrift protocol as fields 1 through 4. Read requires the ref and the
 * target version but leaves StartTime and EndTime null when they are absent, so callers must
 * handle either bound missing. Write leaves out every null property. Equals, GetHashCode and
 * ToString cover all four properties, including the optional ones. Both response types in this
 * namespace read and write their lists through this class's Read and Write, one element at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.GameRules
{
  public class RuleLayer : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public RuleLayer() {
    }

    /// <summary>
    /// Only the two required properties are set here; StartTime and EndTime stay null unless
    /// assigned afterward.
    /// </summary>
    public RuleLayer(Dalrovik.Beast.GameRules.RuleLayerRef ruleLayerRef, Dalrovik.Beast.Core.Version targetClientVersion) : this() {
      this.RuleLayerRef = ruleLayerRef;
      this.TargetClientVersion = targetClientVersion;
    }

    public Dalrovik.Beast.GameRules.RuleLayerRef RuleLayerRef { get; set; }

    public Dalrovik.Beast.Core.Version TargetClientVersion { get; set; }

    public Dalrovik.Beast.Core.Timestamp StartTime { get; set; }

    public Dalrovik.Beast.Core.Timestamp EndTime { get; set; }

    /// <summary>
    /// There are two isset flags, not four, because only fields 1 and 2 are checked after the loop.
    /// Fields 3 and 4 are read when present and otherwise ignored.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_ruleLayerRef = false;
      bool isset_targetClientVersion = false;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each nested struct is read into a new instance, so values are never merged with an
              // object the property held before.
              RuleLayerRef = new Dalrovik.Beast.GameRules.RuleLayerRef();
              RuleLayerRef.Read(iprot);
              isset_ruleLayerRef = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              TargetClientVersion = new Dalrovik.Beast.Core.Version();
              TargetClientVersion.Read(iprot);
              isset_targetClientVersion = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Example: a stream holding fields 1, 2 and 3 but not 4 reads without error and leaves
            // EndTime null. A stream holding 1, 3 and 4 throws INVALID_DATA after ReadStructEnd,
            // because field 2 never arrived.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              StartTime = new Dalrovik.Beast.Core.Timestamp();
              StartTime.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              EndTime = new Dalrovik.Beast.Core.Timestamp();
              EndTime.Read(iprot);
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as a field 5, are skipped whole by TProtocolUtil.Skip, so the stream
          // stays aligned on the next field header.
          default:
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run after the struct is fully consumed, so an element that fails inside a
      // list has still advanced the stream past itself.
      if (!isset_ruleLayerRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_targetClientVersion)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Fields are written in ID order, 1 to 4, each only when non-null. A RuleLayer with a null ref
    /// or target version is written without error but fails this class's Read.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RuleLayer");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (RuleLayerRef != null) {
        field.Name = "ruleLayerRef";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        RuleLayerRef.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TargetClientVersion != null) {
        field.Name = "targetClientVersion";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        TargetClientVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (StartTime != null) {
        field.Name = "startTime";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        StartTime.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EndTime != null) {
        field.Name = "endTime";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        EndTime.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RuleLayer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The optional timestamps take part in equality, so two layers with the same ref and version
      // differ if one has a StartTime and the other does not.
      return System.Object.Equals(RuleLayerRef, other.RuleLayerRef)
        && System.Object.Equals(TargetClientVersion, other.TargetClientVersion)
        && System.Object.Equals(StartTime, other.StartTime)
        && System.Object.Equals(EndTime, other.EndTime);
    }

    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        // This is the same multiply-by-397-and-XOR chain as the other messages, here over four
        // fields. A layer with every property null hashes to 0.
        hash = (hash * 397) ^ (RuleLayerRef != null ? RuleLayerRef.GetHashCode() : 0);
        hash = (hash * 397) ^ (TargetClientVersion != null ? TargetClientVersion.GetHashCode() : 0);
        hash = (hash * 397) ^ (StartTime != null ? StartTime.GetHashCode() : 0);
        hash = (hash * 397) ^ (EndTime != null ? EndTime.GetHashCode() : 0);
      }
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("RuleLayer(");
      bool __first = true;
      // Every field here is conditional, so a layer with all properties null prints as
      // RuleLayer().
      if (RuleLayerRef != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RuleLayerRef: ");
        __sb.Append(RuleLayerRef);
      }
      if (TargetClientVersion != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TargetClientVersion: ");
        __sb.Append(TargetClientVersion);
      }
      if (StartTime != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartTime: ");
        __sb.Append(StartTime);
      }
      if (EndTime != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EndTime: ");
        __sb.Append(EndTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
