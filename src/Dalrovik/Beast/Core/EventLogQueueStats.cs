/*
 * Carries four Stats values (count, time in seconds, size and total size) and serializes them as a
 * Thrift struct in which every field is required. Read records which fields arrived and, once the
 * struct has ended, throws INVALID_DATA if any is missing. Write writes all four without checking,
 * so every property must be non-null before it runs. EventLogStatsResponse uses this type for both
 * its queue entry and its history entry.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Core
{
  public class EventLogQueueStats : TAbstractBase, TBase
  {
    public Stats Count { get; set; }

    public Stats TimeInSeconds { get; set; }

    public Stats Size { get; set; }

    public Stats TotalSize { get; set; }

    public EventLogQueueStats() {
    }

    /// <summary>
    /// Sets all four required members in one step. The parameterless constructor leaves them null,
    /// and such an instance cannot be written or hashed until each member is assigned.
    /// </summary>
    public EventLogQueueStats(Stats count, Stats timeInSeconds, Stats size, Stats totalSize) : this() {
      Count = count;
      TimeInSeconds = timeInSeconds;
      Size = size;
      TotalSize = totalSize;
    }

    public void Read (TProtocol iprot)
    {
      // These flags are local, so each Read call starts with no field marked as seen. A flag is
      // set only when its ID arrives with struct type.
      bool isset_count = false;
      bool isset_timeInSeconds = false;
      bool isset_size = false;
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
            if (field.Type == TType.Struct) {
              // A fresh Stats is created before the nested read, so a duplicate field 1 replaces
              // the earlier object rather than updating it.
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
              Size = new Stats();
              Size.Read(iprot);
              isset_size = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              TotalSize = new Stats();
              TotalSize.Read(iprot);
              isset_totalSize = true;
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
      // Validation runs only after ReadStructEnd, so the whole struct has been consumed even when
      // it throws. For example, a stream holding fields 1, 2 and 3 but not 4 leaves
      // isset_totalSize false and raises INVALID_DATA. Properties assigned before the throw keep
      // their new values.
      if (!isset_count)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timeInSeconds)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_size)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_totalSize)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields 1 to 4 in order with no null checks. A null property throws
    /// NullReferenceException partway through, after the earlier fields are already on the stream.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventLogQueueStats");
      oprot.WriteStructBegin(struc);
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
      field.Name = "size";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      Size.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "totalSize";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      TotalSize.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EventLogQueueStats;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Each member is compared through Object.Equals, so the result depends on how Stats defines
      // equality, while two null members count as equal.
      return System.Object.Equals(Count, other.Count)
        && System.Object.Equals(TimeInSeconds, other.TimeInSeconds)
        && System.Object.Equals(Size, other.Size)
        && System.Object.Equals(TotalSize, other.TotalSize);
    }

    /// <summary>
    /// Uses the same 397 multiply-and-XOR fold as DeviceInfo, but with no null guard, so every
    /// member must be set before hashing.
    /// </summary>
    public override int GetHashCode() {
      unchecked {
        int hash = 0;
          hash = (hash * 397) ^ (Count.GetHashCode());
          hash = (hash * 397) ^ (TimeInSeconds.GetHashCode());
          hash = (hash * 397) ^ (Size.GetHashCode());
          hash = (hash * 397) ^ (TotalSize.GetHashCode());
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("EventLogQueueStats(");
      __sb.Append(", Count: ");
      // A null member prints as <null>, so ToString works on a partly filled instance, unlike
      // Write and GetHashCode.
      __sb.Append(Count== null ? "<null>" : Count.ToString());
      __sb.Append(", TimeInSeconds: ");
      __sb.Append(TimeInSeconds== null ? "<null>" : TimeInSeconds.ToString());
      __sb.Append(", Size: ");
      __sb.Append(Size== null ? "<null>" : Size.ToString());
      __sb.Append(", TotalSize: ");
      __sb.Append(TotalSize== null ? "<null>" : TotalSize.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
