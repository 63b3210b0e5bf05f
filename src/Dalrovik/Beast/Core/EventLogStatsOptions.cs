/*
 * Carries three required booleans (IncludeQueueStats, IncludeHistoryStats, IncludeSnapshotStats)
 * and one optional boolean (SparseQueueStats) over a Thrift protocol. Write always sends the three
 * required flags, and Read throws INVALID_DATA after the struct ends if any of them is absent. The
 * optional flag travels only when it is non-null, so it reads back as null when the writer left it
 * unset.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class EventLogStatsOptions : TAbstractBase, TBase
  {
    /// <summary>
    /// A plain bool, so a value never assigned is false and is still written as false; on the wire,
    /// unset and false look the same.
    /// </summary>
    public bool IncludeQueueStats { get; set; }

    /// <summary>
    /// Nullable: when null, Write omits field 2, and Read assigns it only if field 2 arrives.
    /// </summary>
    public bool? SparseQueueStats { get; set; }

    public bool IncludeHistoryStats { get; set; }

    public bool IncludeSnapshotStats { get; set; }

    public EventLogStatsOptions() {
    }

    /// <summary>
    /// Leaves SparseQueueStats null, so a value built this way writes only fields 1, 3 and 4.
    /// </summary>
    public EventLogStatsOptions(bool includeQueueStats, bool includeHistoryStats, bool includeSnapshotStats) : this() {
      IncludeQueueStats = includeQueueStats;
      IncludeHistoryStats = includeHistoryStats;
      IncludeSnapshotStats = includeSnapshotStats;
    }

    public void Read (TProtocol iprot)
    {
      // Field 2 has no flag because it is optional, so it never affects validation.
      bool isset_includeQueueStats = false;
      bool isset_includeHistoryStats = false;
      bool isset_includeSnapshotStats = false;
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
            if (field.Type == TType.Bool) {
              IncludeQueueStats = iprot.ReadBool();
              isset_includeQueueStats = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              // Stored as a non-null value. After Read, the property is null only if field 2 never
              // arrived and it was already null.
              SparseQueueStats = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              IncludeHistoryStats = iprot.ReadBool();
              isset_includeHistoryStats = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              IncludeSnapshotStats = iprot.ReadBool();
              isset_includeSnapshotStats = true;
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
      // For example, a stream with only fields 1 and 3 passes the first two checks and throws on
      // isset_includeSnapshotStats, after the struct has been fully consumed.
      if (!isset_includeQueueStats)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_includeHistoryStats)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_includeSnapshotStats)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventLogStatsOptions");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "includeQueueStats";
      field.Type = TType.Bool;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IncludeQueueStats);
      oprot.WriteFieldEnd();
      // This is the only conditional field; the other three are written whatever their value.
      if (SparseQueueStats != null) {
        field.Name = "sparseQueueStats";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SparseQueueStats.Value);
        oprot.WriteFieldEnd();
      }
      field.Name = "includeHistoryStats";
      field.Type = TType.Bool;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IncludeHistoryStats);
      oprot.WriteFieldEnd();
      field.Name = "includeSnapshotStats";
      field.Type = TType.Bool;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(IncludeSnapshotStats);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EventLogStatsOptions;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // For the nullable flag, Object.Equals makes null equal only to null, so null and false
      // compare unequal.
      return System.Object.Equals(IncludeQueueStats, other.IncludeQueueStats)
        && System.Object.Equals(SparseQueueStats, other.SparseQueueStats)
        && System.Object.Equals(IncludeHistoryStats, other.IncludeHistoryStats)
        && System.Object.Equals(IncludeSnapshotStats, other.IncludeSnapshotStats);
    }

    /// <summary>
    /// A null SparseQueueStats contributes 0, and so does false, because false hashes to 0 and true
    /// to 1. For example, with all flags false and sparse null, every step gives 0*397 ^ 0, and the
    /// result is 0.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 0;
          hash = (hash * 397) ^ (IncludeQueueStats.GetHashCode());
          hash = (hash * 397) ^ (SparseQueueStats != null
            ? SparseQueueStats.GetHashCode()
            : 0);
          hash = (hash * 397) ^ (IncludeHistoryStats.GetHashCode());
          hash = (hash * 397) ^ (IncludeSnapshotStats.GetHashCode());
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("EventLogStatsOptions(");
      __sb.Append(", IncludeQueueStats: ");
      __sb.Append(IncludeQueueStats);
      // The sparse entry is printed only when set, which matches what Write sends.
      if (SparseQueueStats != null) {
        __sb.Append(", SparseQueueStats: ");
        __sb.Append(SparseQueueStats);
      }
      __sb.Append(", IncludeHistoryStats: ");
      __sb.Append(IncludeHistoryStats);
      __sb.Append(", IncludeSnapshotStats: ");
      __sb.Append(IncludeSnapshotStats);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
