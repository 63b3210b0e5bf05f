/*
 * Wraps up to three optional statistics results, queue and history as EventLogQueueStats and
 * snapshot as EventLogSnapshotStats, in a Thrift struct. Read creates each nested object only when
 * its field arrives with struct type. The nested Read checks that object's own required fields, so
 * an incomplete child makes the whole read throw. Write, Equals, GetHashCode and ToString all
 * treat a null member as absent.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class EventLogStatsResponse : TAbstractBase, TBase
  {
    /// <summary>
    /// Stays null unless field 1 was read or the property was assigned; Write omits it when null.
    /// </summary>
    public EventLogQueueStats QueueStats { get; set; }

    /// <summary>
    /// Uses the queue stats type, so on the wire it carries the same four required Stats members.
    /// </summary>
    public EventLogQueueStats HistoryStats { get; set; }

    public EventLogSnapshotStats SnapshotStats { get; set; }

    public EventLogStatsResponse() {
    }

    /// <summary>
    /// Has no required fields, so an empty struct reads successfully and leaves all three
    /// properties as they were.
    /// </summary>
    public void Read (TProtocol iprot)
    {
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
            if (field.Type == TType.Struct) {
              // A new child is created for each occurrence, so a duplicate field 1 replaces the
              // earlier object.
              QueueStats = new EventLogQueueStats();
              QueueStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              HistoryStats = new EventLogQueueStats();
              HistoryStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              SnapshotStats = new EventLogSnapshotStats();
              SnapshotStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Each present member is written as a nested struct. A present child still needs all of its
    /// own members set, because the child's Write does no null checks.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventLogStatsResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (QueueStats != null) {
        field.Name = "queueStats";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        QueueStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (HistoryStats != null) {
        field.Name = "historyStats";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        HistoryStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SnapshotStats != null) {
        field.Name = "snapshotStats";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SnapshotStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EventLogStatsResponse;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Object.Equals makes a null member equal only to another null member; non-null children are
      // compared by their own Equals.
      return System.Object.Equals(QueueStats, other.QueueStats)
        && System.Object.Equals(HistoryStats, other.HistoryStats)
        && System.Object.Equals(SnapshotStats, other.SnapshotStats);
    }

    /// <summary>
    /// Absent members contribute 0. For example, with only SnapshotStats set, the first two steps
    /// leave the hash at 0, so the result is just that child's hash.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 0;
        hash = (hash * 397) ^ (QueueStats != null
          ? QueueStats.GetHashCode()
          : 0);
        hash = (hash * 397) ^ (HistoryStats != null
          ? HistoryStats.GetHashCode()
          : 0);
        hash = (hash * 397) ^ (SnapshotStats != null
          ? SnapshotStats.GetHashCode()
          : 0);
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("EventLogStatsResponse(");
      // The first flag suppresses the separator before the first present member, for example
      // EventLogStatsResponse(QueueStats: ..., SnapshotStats: ...).
      bool first = true;
      if (QueueStats != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("QueueStats: ");
        __sb.Append(QueueStats== null ? "<null>" : QueueStats.ToString());
      }
      if (HistoryStats != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("HistoryStats: ");
        __sb.Append(HistoryStats== null ? "<null>" : HistoryStats.ToString());
      }
      if (SnapshotStats != null) {
        if(!first) { __sb.Append(", "); }
        first = false;
        __sb.Append("SnapshotStats: ");
        __sb.Append(SnapshotStats== null ? "<null>" : SnapshotStats.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
