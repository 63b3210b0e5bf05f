/*
 * Carries a login service name and service id and serializes them as a Thrift struct with two
 * required string fields, ids 1 and 2. Read accepts the fields in any order and skips unknown ids
 * or wrong wire types. It throws TProtocolException once the stop marker is reached if either
 * field never arrived, while Write emits both fields in id order. Equals, GetHashCode and ToString
 * work on the two strings.
 */
using Thrift.Protocol;

namespace Dalrovik.Beast.Accounts {
  /// <summary>
  /// An account key is a service name, service id pair for selecting an
  /// existing account on login.
  /// </summary>
  public class AccountRef : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AccountRef() {
    }

    public AccountRef(string serviceName, string serviceId) : this() {
      this.ServiceName = serviceName;
      this.ServiceId = serviceId;
    }

    /// <summary>
    /// Unique name (identifier) for the login service.
    /// </summary>
    public string ServiceName { get; set; }

    /// <summary>
    /// ID (key) clients should send to automatically login to this account.
    /// </summary>
    public string ServiceId { get; set; }

    /// <summary>
    /// Walks field headers until the Stop marker. It stores field 1 into ServiceName and field 2
    /// into ServiceId only when the wire type is String, and skips every other id or type so the
    /// stream stays aligned for the next header. A repeated id overwrites the earlier value.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_serviceName = false;
      bool isset_serviceId = false;
      TField field;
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
            if (field.Type == Thrift.Protocol.TType.String) {
              ServiceName = iprot.ReadString();
              isset_serviceName = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              ServiceId = iprot.ReadString();
              isset_serviceId = true;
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
      // Presence is judged only after the whole struct is consumed. For example, if field 1
      // arrived as an i32, it was skipped and isset_serviceName stayed false, so this throws
      // INVALID_DATA even though ServiceId was already assigned.
      if (!isset_serviceName)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_serviceId)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes field 1 then field 2, then the Stop marker, reusing one TField whose name, type and
    /// id are reset before each WriteFieldBegin.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("AccountRef");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "serviceName";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ServiceName);
      oprot.WriteFieldEnd();
      field.Name = "serviceId";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ServiceId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as AccountRef;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      return System.Object.Equals(ServiceName, other.ServiceName)
        && System.Object.Equals(ServiceId, other.ServiceId);
    }

    public override int GetHashCode() {
      int hash = 0;
      // Starting from 0, the first step leaves just ServiceName's hash h1; the second yields h1 *
      // 397 ^ h2, so the multiplier keeps the two strings' positions distinct.
      hash = hash * 397 ^ ServiceName.GetHashCode();
      hash = hash * 397 ^ ServiceId.GetHashCode();
      return hash;
    }

    public override string ToString()
    {
      var sb = new System.Text.StringBuilder("AccountRef(");
      sb.Append(", ServiceName: ");
      sb.Append(ServiceName);
      sb.Append(", ServiceId: ");
      sb.Append(ServiceId);
      sb.Append(")");
      return sb.ToString();
    }
  }
}
