/*
 * Bundles seven Stats values about count, time, snapshot size, growth, acceleration, history size
 * and total size, and serializes them as a Thrift struct with required field IDs 1 to 7. Read
 * builds a new Stats for each struct-typed field, records which IDs it saw, and throws
 * INVALID_DATA once the struct has ended if any of the seven is missing. Write emits every field
 * in ID order without null checks, so all seven members must be set, whether by the seven-argument
 * constructor or by assignment, before Write or GetHashCode is called. EventLogStatsResponse holds
 * one of these as its snapshot entry.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class EventLogSnapshotStats : TAbstractBase, TBase
  {
    public Stats Count { get; set; }

    public Stats TimeInSeconds { get; set; }

    public Stats SnapshotSize { get; set; }

    public Stats SnapshotGrowth { get; set; }

    public Stats SnapshotAcceleration { get; set; }

    public Stats HistorySize { get; set; }

    public Stats TotalSize { get; set; }

    public EventLogSnapshotStats() {
    }

    /// <summary>
    /// Populates all required members in one step; the arguments map in order to field IDs 1 to 7.
    /// </summary>
    public EventLogSnapshotStats(Stats count, Stats timeInSeconds, Stats snapshotSize, Stats snapshotGrowth, Stats snapshotAcceleration, Stats historySize, Stats totalSize) : this() {
      Count = count;
      TimeInSeconds = timeInSeconds;
      SnapshotSize = snapshotSize;
      SnapshotGrowth = snapshotGrowth;
      SnapshotAcceleration = snapshotAcceleration;
      HistorySize = historySize;
      TotalSize = totalSize;
    }

    public void Read (TProtocol iprot)
    {
      // All seven flags start false. A flag becomes true only when its ID arrives with struct
      // type, so a matching ID with the wrong type still counts as missing.
      bool isset_count = false;
      bool isset_timeInSeconds = false;
      bool isset_snapshotSize = false;
      bool isset_snapshotGrowth = false;
      bool isset_snapshotAcceleration = false;
      bool isset_historySize = false;
      bool isset_totalSize = false;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A brand-new Stats is assigned before reading, so a previously held object is
            // replaced, not updated; if the same ID appears twice, the later occurrence wins.
            if (field.Type == TType.Struct) {
              Count = new Stats();
              Count.Read(iprot);
              isset_count = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              TimeInSeconds = new Stats();
              TimeInSeconds.Read(iprot);
              isset_timeInSeconds = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              SnapshotSize = new Stats();
              SnapshotSize.Read(iprot);
              isset_snapshotSize = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              SnapshotGrowth = new Stats();
              SnapshotGrowth.Read(iprot);
              isset_snapshotGrowth = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              SnapshotAcceleration = new Stats();
              SnapshotAcceleration.Read(iprot);
              isset_snapshotAcceleration = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              HistorySize = new Stats();
              HistorySize.Read(iprot);
              isset_historySize = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              TotalSize = new Stats();
              TotalSize.Read(iprot);
              isset_totalSize = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, for example 8, are skipped and count toward none of the required flags.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // All seven checks raise the same INVALID_DATA, so the exception does not say which field
      // was absent. For example, a stream missing only field 5 passes the first four checks and
      // throws at isset_snapshotAcceleration.
      if (!isset_count)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timeInSeconds)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_snapshotSize)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_snapshotGrowth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_snapshotAcceleration)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_historySize)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_totalSize)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// The field IDs here must match the case numbers in Read. A null property throws after the
    /// earlier fields are already written, leaving a partial struct on the stream.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventLogSnapshotStats");
      oprot.WriteStructBegin(struc);
      // A single TField is changed for each field, so the name, type and ID are all reassigned
      // before every WriteFieldBegin.
      TField field = new TField();
      field.Name = "count";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Count.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "timeInSeconds";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      TimeInSeconds.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "snapshotSize";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      SnapshotSize.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "snapshotGrowth";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      SnapshotGrowth.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "snapshotAcceleration";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      SnapshotAcceleration.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "historySize";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      HistorySize.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "totalSize";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      TotalSize.Write(oprot);
      oprot.WriteFieldEnd();
      // The Stop marker ends the reader's loop; without it, Read would treat the following bytes
      // as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EventLogSnapshotStats;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Stops at the first unequal member. Since Object.Equals counts two nulls as equal, two
      // instances made with the parameterless constructor equal each other.
      return System.Object.Equals(Count, other.Count)
        && System.Object.Equals(TimeInSeconds, other.TimeInSeconds)
        && System.Object.Equals(SnapshotSize, other.SnapshotSize)
        && System.Object.Equals(SnapshotGrowth, other.SnapshotGrowth)
        && System.Object.Equals(SnapshotAcceleration, other.SnapshotAcceleration)
        && System.Object.Equals(HistorySize, other.HistorySize)
        && System.Object.Equals(TotalSize, other.TotalSize);
    }

    /// <summary>
    /// Runs seven rounds of hash*397 ^ member hash, which wrap silently under unchecked; a null
    /// member throws here.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 0;
          hash = (hash * 397) ^ (Count.GetHashCode());
          hash = (hash * 397) ^ (TimeInSeconds.GetHashCode());
          hash = (hash * 397) ^ (SnapshotSize.GetHashCode());
          hash = (hash * 397) ^ (SnapshotGrowth.GetHashCode());
          hash = (hash * 397) ^ (SnapshotAcceleration.GetHashCode());
          hash = (hash * 397) ^ (HistorySize.GetHashCode());
          hash = (hash * 397) ^ (TotalSize.GetHashCode());
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("EventLogSnapshotStats(");
      // ToString and Equals both accept null members and print or compare them as <null>; Write
      // and GetHashCode do not.
      __sb.Append(", Count: ");
      __sb.Append(Count== null ? "<null>" : Count.ToString());
      __sb.Append(", TimeInSeconds: ");
      __sb.Append(TimeInSeconds== null ? "<null>" : TimeInSeconds.ToString());
      __sb.Append(", SnapshotSize: ");
      __sb.Append(SnapshotSize== null ? "<null>" : SnapshotSize.ToString());
      __sb.Append(", SnapshotGrowth: ");
      __sb.Append(SnapshotGrowth== null ? "<null>" : SnapshotGrowth.ToString());
      __sb.Append(", SnapshotAcceleration: ");
      __sb.Append(SnapshotAcceleration== null ? "<null>" : SnapshotAcceleration.ToString());
      __sb.Append(", HistorySize: ");
      __sb.Append(HistorySize== null ? "<null>" : HistorySize.ToString());
      __sb.Append(", TotalSize: ");
      __sb.Append(TotalSize== null ? "<null>" : TotalSize.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
