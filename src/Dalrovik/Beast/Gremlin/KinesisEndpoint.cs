/*
 * Holds four string settings (an access key, a secret key, a region and a delivery stream name) as
 * a Thrift struct, serialized as string fields 1 to 4. Read requires all four and throws
 * INVALID_DATA once the struct is consumed if any is missing. Write always emits all four. Equals
 * compares every field by value, and GetHashCode folds in each string's hash.
 */
#pragma warning disable 1591

using System.Text;
using Thrift.Protocol;

namespace Dalrovik.Beast.Gremlin {

  public class KinesisEndpoint : TAbstractBase, TBase {

    public string AccessKey { get; set; }

    public string SecretKey { get; set; }

    public string Region { get; set; }

    public string DeliveryStreamName { get; set; }

    /// <summary>
    /// Leaves all four strings null. Read or the property setters must fill them before Write or
    /// GetHashCode.
    /// </summary>
    public KinesisEndpoint() {
    }

    /// <summary>
    /// Fills every field that Read treats as required, in the same order as the wire IDs.
    /// </summary>
    public KinesisEndpoint(string accessKey, string secretKey, string region, string deliveryStreamName) : this() {
      this.AccessKey = accessKey;
      this.SecretKey = secretKey;
      this.Region = region;
      this.DeliveryStreamName = deliveryStreamName;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags record which required fields arrived. A field with the right ID but the wrong
      // wire type is skipped and stays unset, so it also triggers the exception below.
      bool isset_accessKey = false;
      bool isset_secretKey = false;
      bool isset_region = false;
      bool isset_deliveryStreamName = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.String) {
              AccessKey = iprot.ReadString();
              isset_accessKey = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              SecretKey = iprot.ReadString();
              isset_secretKey = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              Region = iprot.ReadString();
              isset_region = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              DeliveryStreamName = iprot.ReadString();
              isset_deliveryStreamName = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped by wire type, so extra fields from a sender do not break the
            // read.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run only after ReadStructEnd, so a rejected struct has still been fully
      // consumed from the stream. Fields read before the throw remain assigned on this object.
      if(!isset_accessKey)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if(!isset_secretKey)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if(!isset_region)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if(!isset_deliveryStreamName)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes every field unconditionally, in ID order 1 to 4, matching the required checks in
    /// Read.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("KinesisEndpoint");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "accessKey";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AccessKey);
      oprot.WriteFieldEnd();
      field.Name = "secretKey";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SecretKey);
      oprot.WriteFieldEnd();
      field.Name = "region";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Region);
      oprot.WriteFieldEnd();
      field.Name = "deliveryStreamName";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DeliveryStreamName);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as KinesisEndpoint;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // All four strings must match by value for two endpoints to be equal.
      return System.Object.Equals(AccessKey, other.AccessKey)
        && System.Object.Equals(SecretKey, other.SecretKey)
        && System.Object.Equals(Region, other.Region)
        && System.Object.Equals(DeliveryStreamName, other.DeliveryStreamName);
    }

    public override int GetHashCode() {
      var hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash, so the
        // order of the fields affects the result.
        hashcode = (hashcode * 397) ^ AccessKey.GetHashCode();
        hashcode = (hashcode * 397) ^ SecretKey.GetHashCode();
        hashcode = (hashcode * 397) ^ Region.GetHashCode();
        hashcode = (hashcode * 397) ^ DeliveryStreamName.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString() {
      var sb = new StringBuilder("KinesisEndpoint(");
      sb.Append(", AccessKey: ");
      sb.Append(AccessKey);
      sb.Append(", SecretKey: ");
      sb.Append(SecretKey);
      sb.Append(", Region: ");
      sb.Append(Region);
      sb.Append(", DeliveryStreamName: ");
      sb.Append(DeliveryStreamName);
      sb.Append(")");
      return sb.ToString();
    }

  }

}
