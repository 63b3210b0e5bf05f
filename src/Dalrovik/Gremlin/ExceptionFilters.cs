/*
 * Defines two Thrift structs: ExceptionFilter, a name/value pair with an OperatorType comparison,
 * and ExceptionFilters, which wraps a required list of them. ExceptionFilters.Read and Write walk
 * the list entry by entry and hand each entry to ExceptionFilter.Read or Write. A list is
 * therefore read only if every nested filter carries all three of its required fields. Equality
 * and hashing are by value, and the list is compared element by element through TCollections.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Text;
using Thrift.Collections;
using Thrift.Protocol;

namespace Dalrovik.Gremlin {

  /// <summary>
  /// One filter condition. All three fields are required on the wire, and the operator travels as a
  /// 32-bit integer.
  /// </summary>
  public class ExceptionFilter : TAbstractBase, TBase {

    public string Filter_name { get; set; }

    public string Filter_value { get; set; }

    /// <seealso cref="OperatorType"/>
    public OperatorType Comparison_operator { get; set; }

    public ExceptionFilter() {
    }

    public ExceptionFilter(string filter_name, string filter_value, OperatorType comparison_operator) : this() {
      this.Filter_name = filter_name;
      this.Filter_value = filter_value;
      this.Comparison_operator = comparison_operator;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags record which required fields arrived. A matching ID with the wrong wire type
      // is skipped and stays unset.
      bool isset_filter_name = false;
      bool isset_filter_value = false;
      bool isset_comparison_operator = false;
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
              Filter_name = iprot.ReadString();
              isset_filter_name = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Filter_value = iprot.ReadString();
              isset_filter_value = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The 32-bit integer is cast straight to OperatorType. C# enums can hold values with
              // no named member, and such values are kept as read.
              Comparison_operator = (OperatorType)iprot.ReadI32();
              isset_comparison_operator = true;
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
      // Missing fields are detected only after the whole struct has been read, so the stream is
      // positioned after this struct when the exception is thrown.
      if(!isset_filter_name)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if(!isset_filter_value)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if(!isset_comparison_operator)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ExceptionFilter");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "filter_name";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Filter_name);
      oprot.WriteFieldEnd();
      field.Name = "filter_value";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Filter_value);
      oprot.WriteFieldEnd();
      field.Name = "comparison_operator";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // The enum goes out as its underlying integer, the inverse of the cast in Read.
      oprot.WriteI32((int)Comparison_operator);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ExceptionFilter;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Filter_name, other.Filter_name)
        && System.Object.Equals(Filter_value, other.Filter_value)
        && System.Object.Equals(Comparison_operator, other.Comparison_operator);
    }

    public override int GetHashCode() {
      var hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ Filter_name.GetHashCode();
        hashcode = (hashcode * 397) ^ Filter_value.GetHashCode();
        // The operator adds its integer value directly. For example, an operator whose underlying
        // value is 2 is XORed in as 2 after the previous total is multiplied by 397.
        hashcode = (hashcode * 397) ^ ((int) Comparison_operator);
      }
      return hashcode;
    }

    public override string ToString() {
      var sb = new StringBuilder("ExceptionFilter(");
      sb.Append(", Filter_name: ");
      sb.Append(Filter_name);
      sb.Append(", Filter_value: ");
      sb.Append(Filter_value);
      sb.Append(", Comparison_operator: ");
      sb.Append(Comparison_operator);
      sb.Append(")");
      return sb.ToString();
    }

  }


  /// <summary>
  /// Wrapper whose single required field, ID 1, is the list of filters.
  /// </summary>
  public class ExceptionFilters : TAbstractBase, TBase {

    public List<ExceptionFilter> Filters { get; set; }

    public ExceptionFilters() {
    }

    public ExceptionFilters(List<ExceptionFilter> filters) : this() {
      this.Filters = filters;
    }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_filters = false;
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
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A fresh list replaces any existing one, and its length comes from the list
                // header's Count. Each entry is read as a full ExceptionFilter, so a nested filter
                // missing a required field aborts the whole read with INVALID_DATA.
                Filters = new List<ExceptionFilter>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  ExceptionFilter _elem2;
                  _elem2 = new ExceptionFilter();
                  _elem2.Read(iprot);
                  Filters.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              // An empty list still counts as present. The check below fails only when field 1 is
              // absent or arrives with a type other than List.
              isset_filters = true;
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
      if(!isset_filters)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ExceptionFilters");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "filters";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The list header declares Struct elements and Filters.Count, which Read gets back as
        // _list0.Count. Filters must be non-null at this point.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Filters.Count));
        foreach (ExceptionFilter _iter3 in Filters)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ExceptionFilters;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // TCollections.Equals compares the lists element by element with ExceptionFilter.Equals. Two
      // separately built lists with equal filters in the same order therefore compare equal.
      return TCollections.Equals(Filters, other.Filters);
    }

    public override int GetHashCode() {
      var hashcode = 0;
      unchecked {
        // The hash is derived from the elements through TCollections, in line with the
        // element-wise Equals above.
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Filters);
      }
      return hashcode;
    }

    public override string ToString() {
      var sb = new StringBuilder("ExceptionFilters(");
      sb.Append(", Filters: ");
      // StringBuilder.Append(object) uses the list's own ToString, which for List<T> gives the
      // type name rather than the individual filters.
      sb.Append(Filters);
      sb.Append(")");
      return sb.ToString();
    }

  }

}
