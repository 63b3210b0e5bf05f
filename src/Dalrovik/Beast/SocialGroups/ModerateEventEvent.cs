/*
 * Holds a GameRef and a 64-bit sequence number and moves them to and from a Thrift protocol
 * stream. Read fills the two properties from field IDs 1 and 2 and rejects input that lacks either
 * one. Write emits them under the same IDs. Equals, GetHashCode and ToString compare, hash and
 * print the same two values.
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
  public class ModerateEventEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ModerateEventEvent() {
    }

    public ModerateEventEvent(Dalrovik.Beast.Games.GameRef moderator, long targetSequence) : this() {
      this.Moderator = moderator;
      this.TargetSequence = targetSequence;
    }

    /// <summary>
    /// This must be non-null before Write is called. A null value leaves field 1 out of the output,
    /// and Read then throws INVALID_DATA on that output.
    /// </summary>
    public Dalrovik.Beast.Games.GameRef Moderator { get; set; }

    /// <summary>
    /// This is a value type, so Write always emits it, and an instance that was never given a value
    /// writes 0.
    /// </summary>
    public long TargetSequence { get; set; }

    /// <summary>
    /// Fields are read in any order until the Stop marker. A known ID with the wrong wire type is
    /// skipped, and so is any unknown ID. The required checks run only after ReadStructEnd, so the
    /// whole struct is consumed before anything throws.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_moderator = false;
      bool isset_targetSequence = false;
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
              // A new GameRef is built for each occurrence, so if field 1 appears twice the last
              // one wins.
              Moderator = new Dalrovik.Beast.Games.GameRef();
              Moderator.Read(iprot);
              isset_moderator = true;
            } else {
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              TargetSequence = iprot.ReadI64();
              isset_targetSequence = true;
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
      // A flag that is still false means the field never arrived with the expected type, and both
      // such cases report the same INVALID_DATA error.
      if (!isset_moderator)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_targetSequence)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ModerateEventEvent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      if (Moderator != null) {
        field.Name = "moderator";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Moderator.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "targetSequence";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetSequence);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ModerateEventEvent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Moderator, other.Moderator)
        && System.Object.Equals(TargetSequence, other.TargetSequence);
    }

    /// <summary>
    /// The unchecked block lets the multiply by 397 wrap on overflow. For example, with Moderator
    /// null and TargetSequence 5, the first step gives 0 and the second gives 0 ^ 5 = 5, since a
    /// small non-negative long hashes to itself.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      unchecked {
        hash = (hash * 397) ^ (Moderator != null ? Moderator.GetHashCode() : 0);
        hash = (hash * 397) ^ TargetSequence.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Moderator is printed only when it is non-null, so a null moderator with sequence 5 yields
    /// ModerateEventEvent(TargetSequence: 5).
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("ModerateEventEvent(");
      bool __first = true;
      if (Moderator != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Moderator: ");
        __sb.Append(Moderator);
      }
      if(!__first) { __sb.Append(", "); }
      __first = false;
      __sb.Append("TargetSequence: ");
      __sb.Append(TargetSequence);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
