/*
 * Holds a search value that may be a number, a string, both or neither, and moves it to and from a
 * Thrift protocol. Read fills the two nullable properties from whichever of fields 1 and 2 arrive.
 * Write emits only the non-null ones, so an absent field comes back as null after a round trip.
 * Equals, GetHashCode and ToString all accept null in either property.
 */
using System;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Search
{
  /// <summary>
  /// Neither field is required and nothing sets a default, so a new instance has both properties
  /// null.
  /// </summary>
  public class Value : TAbstractBase, TBase
  {
    public Value()
    {
    }
    /// <summary>
    /// Null means field 1 is unset: Write skips it, and Equals treats two nulls as equal.
    /// </summary>
    private double? _NumberValue;
    public double? NumberValue
    {
      get
      {
        return _NumberValue;
      }
      set
      {
        this._NumberValue = value;
      }
    }

    private string _StringValue;
    public string StringValue
    {
      get
      {
        return _StringValue;
      }
      set
      {
        this._StringValue = value;
      }
    }

    /// <summary>
    /// Read assigns only the fields it finds. Calling it on a used instance keeps the earlier value
    /// of any field the stream lacks.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 of any other type is skipped rather than rejected, and NumberValue stays
            // as it was.
            if (field.Type == TType.Double) {
              NumberValue = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              StringValue = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so data with extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Value");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (NumberValue != null) {
        field.Name = "numberValue";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(NumberValue.Value);
        oprot.WriteFieldEnd();
      }
      if (StringValue != null) {
        field.Name = "stringValue";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(StringValue);
        oprot.WriteFieldEnd();
      }
      // The stop marker is written even when both properties are null, which gives an empty struct
      // that Read accepts.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as Value;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // object.Equals on the boxed double uses Double.Equals, so two NaN values count as equal
      // here.
      return System.Object.Equals(NumberValue, other.NumberValue)
        && System.Object.Equals(StringValue, other.StringValue);
    }

    public override int GetHashCode() {
      unchecked {
        int hash = 0;
        // The running hash is multiplied by 397 before each XOR, so field order matters: with
        // field hashes h1 and h2 the result is h1*397 ^ h2. unchecked lets the product wrap.
        hash = (hash * 397) ^ (NumberValue == null ? 0 : NumberValue.GetHashCode());
        hash = (hash * 397) ^ (StringValue == null ? 0 : StringValue.GetHashCode());
        return hash;
      }
    }

    public override string ToString() {
      var __sb = new StringBuilder("Value(");
      bool __first = true;
      if (NumberValue != null) {
        // __first keeps the separator off the first printed field, as in Value(NumberValue: 2.5,
        // StringValue: x).
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NumberValue: ");
        __sb.Append(NumberValue);
      }
      if (StringValue != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StringValue: ");
        __sb.Append(StringValue);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
