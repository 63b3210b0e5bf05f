/*
 * Defines four Thrift-serializable records for a search exchange: SearchOptions holds two required
 * integers and a list of SearchFilter; each filter can carry a Value, a SearchRange, a regex
 * string or a list of Values; SearchResult holds a hit count and a list of Document. Each type
 * reads itself from a TProtocol by looping over tagged fields until the Stop marker, and skips
 * unknown IDs or fields of the wrong type. Each writes its fields in ID order and emits optional
 * members only when they are non-null. Nested records are handled by calling the child's own Read
 * or Write on the same protocol, so a whole request passes through the stream in one recursive
 * pass. Equals, GetHashCode and ToString cover the same fields that serialization does.
 */
using Thrift.Protocol;

namespace Dalrovik.Beast.Search
{
  /// <summary>
  /// One filter in a search request: a required Name plus any combination of four optional
  /// criteria, each tagged on the wire with IDs 2 to 5.
  /// </summary>
  public class SearchFilter : TAbstractBase, TBase
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="SearchFilter" /> class.
    /// </summary>
    public SearchFilter()
    {
    }

    /// <summary>
    /// Sets only the required field, so the other members stay null and Write leaves them out.
    /// </summary>
    public SearchFilter(string name) : this()
    {
      this.Name = name;
    }

    public string Name { get; set; }

    /// <summary>
    /// Optional; when it is null, Write sends no field 2, and Read leaves it null when field 2 is
    /// absent.
    /// </summary>
    public global::Dalrovik.Beast.Search.Value Value { get; set; }

    public global::Dalrovik.Beast.Search.SearchRange Range { get; set; }

    public string Regex { get; set; }

    /// <summary>
    /// When it is non-null, Write sends it as field 5 even if it is empty, so an empty list and a
    /// missing list stay distinct across a round trip.
    /// </summary>
    public global::System.Collections.Generic.List<global::Dalrovik.Beast.Search.Value> Multivalue { get; set; }

    /// <summary>
    /// Fills this instance from the stream but does not clear members first, so a field missing
    /// from the stream keeps whatever value the instance already held.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Set only when field 1 arrives with the string type, so a name sent with the wrong type is
      // skipped and still counts as missing.
      bool isset_name = false;
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Stop marks the end of this struct's fields; the loop has no other exit.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatches on the numeric field ID, not the name, so renaming a member leaves the wire
        // format unchanged, while changing an ID breaks compatibility.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
              isset_name = true;
            } else { 
              // A known ID with an unexpected type is consumed and discarded rather than misread,
              // which keeps the stream aligned for the next field.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh child is created before it reads, so a repeated field 2 replaces the
              // earlier value instead of merging into it.
              Value = new global::Dalrovik.Beast.Search.Value();
              Value.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Range = new global::Dalrovik.Beast.Search.SearchRange();
              Range.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              Regex = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // The list is rebuilt on every field 5, so if the field occurs twice, only the
                // second occurrence survives.
                Multivalue = new global::System.Collections.Generic.List<global::Dalrovik.Beast.Search.Value>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header, and each element is a full Value
                // struct read recursively from the same protocol.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  global::Dalrovik.Beast.Search.Value _elem3 = new global::Dalrovik.Beast.Search.Value();
                  _elem3.Read(iprot);
                  Multivalue.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, whatever their type, which lets this reader accept data
          // from writers that know extra fields.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required check runs only after the whole struct is consumed, so a missing name still
      // leaves the stream positioned after this struct.
      if (!isset_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields in ID order 1 to 5 and reuses one TField descriptor, overwriting its name,
    /// type and ID before each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SearchFilter");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "name";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Name is written unconditionally as field 1, matching the reader's demand for it.
      oprot.WriteString(Name);
      oprot.WriteFieldEnd();
      if (Value != null) {
        field.Name = "value";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Value.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Range != null) {
        field.Name = "range";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Range.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Regex != null) {
        field.Name = "regex";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Regex);
        oprot.WriteFieldEnd();
      }
      if (Multivalue != null)
      {
        field.Name = "multivalue";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The list header records the element type as Struct and the current count, so the
          // reader knows how many Value records follow.
          oprot.WriteListBegin(new TList(TType.Struct, Multivalue.Count));
          foreach (global::Dalrovik.Beast.Search.Value _iter4 in Multivalue)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reader's field loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two filters are equal when all five members match; for Multivalue, the lists are compared
    /// through TCollections.Equals rather than by reference.
    /// </summary>
    public override bool Equals(object that) {
      SearchFilter other = that as SearchFilter;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Object.Equals treats two null members as equal and one null member as unequal, so unset
      // optional criteria match only other unset ones.
      return global::System.Object.Equals(Name, other.Name)
        && global::System.Object.Equals(Value, other.Value)
        && global::System.Object.Equals(Range, other.Range)
        && global::System.Object.Equals(Regex, other.Regex)
        && Thrift.Collections.TCollections.Equals(Multivalue, other.Multivalue);
    }

    /// <summary>
    /// Mixes the same five members that Equals compares, which keeps equal filters at equal hashes;
    /// a null member contributes 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next member's hash;
        // unchecked lets the multiplication wrap instead of throwing on overflow.
        hashcode = (hashcode * 397) ^ ((Name != null) ? Name.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((Value != null) ? Value.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((Range != null) ? Range.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((Regex != null) ? Regex.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ ((Multivalue != null) ? Thrift.Collections.TCollections.GetHashCode(Multivalue) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Name always appears; each optional member appears only when it is non-null.
    /// </summary>
    public override string ToString() {
      global::System.Text.StringBuilder __sb = new global::System.Text.StringBuilder("SearchFilter(");
      __sb.Append(", Name: ");
      __sb.Append(Name);
      if (Value != null) {
        __sb.Append(", Value: ");
        __sb.Append(Value== null ? "<null>" : Value.ToString());
      }
      if (Range != null) {
        __sb.Append(", Range: ");
        __sb.Append(Range== null ? "<null>" : Range.ToString());
      }
      if (Regex != null) {
        __sb.Append(", Regex: ");
        __sb.Append(Regex);
      }
      if (Multivalue != null) {
        __sb.Append(", Multivalue: ");
        // StringBuilder.Append on a list uses the list's own ToString, not its elements' strings.
        __sb.Append(Multivalue);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
namespace Dalrovik.Beast.Search
{
  /// <summary>
  /// Request envelope: two required integers, FromIndex and MaxResults, and an optional list of
  /// filters, each serialized through SearchFilter's own Read and Write.
  /// </summary>
  public class SearchOptions : TAbstractBase, TBase
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="SearchOptions" /> class.
    /// </summary>
    public SearchOptions()
    {
    }

    /// <summary>
    /// Sets both required integers; Filters stays null and is left out of Write until it is
    /// assigned.
    /// </summary>
    public SearchOptions(int fromIndex, int maxResults) : this()
    {
      this.FromIndex = fromIndex;
      this.MaxResults = maxResults;
    }

    /// <summary>
    /// A plain int, so it cannot be unset in memory; whether it came from the stream is tracked
    /// only by a local flag inside Read.
    /// </summary>
    public int FromIndex { get; set; }

    public int MaxResults { get; set; }

    public global::System.Collections.Generic.List<global::Dalrovik.Beast.Search.SearchFilter> Filters { get; set; }

    /// <summary>
    /// Same tagged-field loop as SearchFilter.Read, with two required integer fields and one
    /// optional list.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These flags exist because an int property cannot show whether field 1 or 2 was present; a
      // zero value looks the same either way.
      bool isset_fromIndex = false;
      bool isset_maxResults = false;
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
            if (field.Type == TType.I32) {
              FromIndex = iprot.ReadI32();
              isset_fromIndex = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MaxResults = iprot.ReadI32();
              isset_maxResults = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // Each element is a fresh SearchFilter whose own Read enforces that element's
                // required name, so one bad filter aborts the whole options read.
                Filters = new global::System.Collections.Generic.List<global::Dalrovik.Beast.Search.SearchFilter>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  global::Dalrovik.Beast.Search.SearchFilter _elem7 = new global::Dalrovik.Beast.Search.SearchFilter();
                  _elem7.Read(iprot);
                  Filters.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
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
      // Checked in order, so when both integers are missing, the exception comes from the first
      // check; both checks raise the same INVALID_DATA code.
      if (!isset_fromIndex)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_maxResults)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Both integers are always written, so a default-constructed instance goes out with 0 and 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SearchOptions");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "fromIndex";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(FromIndex);
      oprot.WriteFieldEnd();
      field.Name = "maxResults";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxResults);
      oprot.WriteFieldEnd();
      // Filters is optional: a null list writes nothing, while an empty list writes field 3 with a
      // zero count.
      if (Filters != null)
      {
        field.Name = "filters";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Filters.Count));
          foreach (global::Dalrovik.Beast.Search.SearchFilter _iter8 in Filters)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the two integers by value and Filters through TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      SearchOptions other = that as SearchOptions;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return global::System.Object.Equals(FromIndex, other.FromIndex)
        && global::System.Object.Equals(MaxResults, other.MaxResults)
        && Thrift.Collections.TCollections.Equals(Filters, other.Filters);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Int32.GetHashCode returns the value itself, so for FromIndex 10, MaxResults 20 and null
        // Filters: 0*397^10 = 10, then 10*397 = 3970, 3970^20 = 3990, then 3990*397 = 1584030, and
        // 1584030^0 = 1584030.
        hashcode = (hashcode * 397) ^ FromIndex.GetHashCode();
        hashcode = (hashcode * 397) ^ MaxResults.GetHashCode();
        hashcode = (hashcode * 397) ^ ((Filters != null) ? Thrift.Collections.TCollections.GetHashCode(Filters) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Both integers always print; Filters prints only when it is non-null.
    /// </summary>
    public override string ToString() {
      global::System.Text.StringBuilder __sb = new global::System.Text.StringBuilder("SearchOptions(");
      __sb.Append(", FromIndex: ");
      __sb.Append(FromIndex);
      __sb.Append(", MaxResults: ");
      __sb.Append(MaxResults);
      if (Filters != null) {
        __sb.Append(", Filters: ");
        __sb.Append(Filters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
namespace Dalrovik.Beast.Search
{
  /// <summary>
  /// A numeric bound made of four optional limits; any subset may be set, and neither Read nor
  /// Write checks them against each other.
  /// </summary>
  public class SearchRange : TAbstractBase, TBase
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="SearchRange" /> class.
    /// </summary>
    public SearchRange()
    {
    }

    /// <summary>
    /// Nullable so that "no bound" differs from a bound of 0; Write sends only the limits that are
    /// non-null.
    /// </summary>
    public double? GreaterThanOrEqualTo { get; set; }

    public double? GreaterThan { get; set; }

    public double? LessThanOrEqualTo { get; set; }

    public double? LessThan { get; set; }

    /// <summary>
    /// Has no required fields, so any subset of IDs 1 to 4, including none, reads without error.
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
            if (field.Type == TType.Double) {
              GreaterThanOrEqualTo = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              GreaterThan = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              LessThanOrEqualTo = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              LessThan = iprot.ReadDouble();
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
    /// Emits only the non-null limits, so a fully empty range writes just the struct framing and a
    /// Stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SearchRange");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (GreaterThanOrEqualTo != null) {
        field.Name = "greaterThanOrEqualTo";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // .Value unwraps the nullable, which is safe here because the null check above guards it.
        oprot.WriteDouble(GreaterThanOrEqualTo.Value);
        oprot.WriteFieldEnd();
      }
      if (GreaterThan != null) {
        field.Name = "greaterThan";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(GreaterThan.Value);
        oprot.WriteFieldEnd();
      }
      if (LessThanOrEqualTo != null) {
        field.Name = "lessThanOrEqualTo";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(LessThanOrEqualTo.Value);
        oprot.WriteFieldEnd();
      }
      if (LessThan != null) {
        field.Name = "lessThan";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(LessThan.Value);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Members are compared after boxing; a null limit equals only another null limit, and
    /// Double.Equals treats two NaN values as equal.
    /// </summary>
    public override bool Equals(object that) {
      SearchRange other = that as SearchRange;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return global::System.Object.Equals(GreaterThanOrEqualTo, other.GreaterThanOrEqualTo)
        && global::System.Object.Equals(GreaterThan, other.GreaterThan)
        && global::System.Object.Equals(LessThanOrEqualTo, other.LessThanOrEqualTo)
        && global::System.Object.Equals(LessThan, other.LessThan);
    }

    /// <summary>
    /// Mixes the four limits with the same multiply-and-XOR scheme as the other records; an unset
    /// limit contributes 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (GreaterThanOrEqualTo != null ? GreaterThanOrEqualTo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (GreaterThan != null ? GreaterThan.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (LessThanOrEqualTo != null ? LessThanOrEqualTo.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (LessThan != null ? LessThan.GetHashCode() : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Shows only the limits that are set; for example, GreaterThan 5 and LessThan 10 give
    /// "SearchRange(GreaterThan: 5, LessThan: 10)".
    /// </summary>
    public override string ToString() {
      global::System.Text.StringBuilder __sb = new global::System.Text.StringBuilder("SearchRange(");
      // Starts true so the first printed limit gets no leading separator; each later one is
      // preceded by ", ".
      bool __first = true;
      if (GreaterThanOrEqualTo != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GreaterThanOrEqualTo: ");
        __sb.Append(GreaterThanOrEqualTo);
      }
      if (GreaterThan != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GreaterThan: ");
        __sb.Append(GreaterThan);
      }
      if (LessThanOrEqualTo != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LessThanOrEqualTo: ");
        __sb.Append(LessThanOrEqualTo);
      }
      if (LessThan != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LessThan: ");
        __sb.Append(LessThan);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
namespace Dalrovik.Beast.Search
{
  /// <summary>
  /// Response record: a required 64-bit hit count and a required list of Document, each serialized
  /// through Document's own Read and Write.
  /// </summary>
  public class SearchResult : TAbstractBase, TBase
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="SearchResult" /> class.
    /// </summary>
    public SearchResult()
    {
    }

    /// <summary>
    /// Stores the caller's list reference as is; later changes to that list show up in this result.
    /// </summary>
    public SearchResult(long totalHits, global::System.Collections.Generic.List<global::Dalrovik.Beast.Search.Document> documents) : this()
    {
      this.TotalHits = totalHits;
      this.Documents = documents;
    }

    /// <summary>
    /// Held separately from Documents.Count, so the count can exceed the number of documents
    /// carried.
    /// </summary>
    public long TotalHits { get; set; }

    public global::System.Collections.Generic.List<global::Dalrovik.Beast.Search.Document> Documents { get; set; }

    /// <summary>
    /// Both fields are required; the documents flag is set only after the entire list has been
    /// read.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_totalHits = false;
      bool isset_documents = false;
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
            if (field.Type == TType.I64) {
              TotalHits = iprot.ReadI64();
              isset_totalHits = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Documents = new global::System.Collections.Generic.List<global::Dalrovik.Beast.Search.Document>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  global::Dalrovik.Beast.Search.Document _elem11 = new global::Dalrovik.Beast.Search.Document();
                  _elem11.Read(iprot);
                  Documents.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
              // Set after ReadListEnd, so an exception partway through the list propagates before
              // the flag matters.
              isset_documents = true;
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
      if (!isset_totalHits)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      // A stream without field 2 fails here even if a valid hit count was read.
      if (!isset_documents)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Unlike the other records, it writes the list field unconditionally, so Documents must be
    /// assigned before Write is called.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SearchResult");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "totalHits";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TotalHits);
      oprot.WriteFieldEnd();
      field.Name = "documents";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The count in the header is taken from Documents at this moment, and the loop must then
        // write exactly that many elements.
        oprot.WriteListBegin(new TList(TType.Struct, Documents.Count));
        foreach (global::Dalrovik.Beast.Search.Document _iter12 in Documents)
        {
          _iter12.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares the hit count by value and the document lists through TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      SearchResult other = that as SearchResult;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return global::System.Object.Equals(TotalHits, other.TotalHits)
        && Thrift.Collections.TCollections.Equals(Documents, other.Documents);
    }

    /// <summary>
    /// Documents is passed straight to TCollections.GetHashCode with no null guard, unlike the
    /// optional lists in the other records.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ TotalHits.GetHashCode();
        hashcode = (hashcode * 397) ^ Thrift.Collections.TCollections.GetHashCode(Documents);
      }
      return hashcode;
    }

    /// <summary>
    /// Both members always print; the list contributes its own ToString.
    /// </summary>
    public override string ToString() {
      global::System.Text.StringBuilder __sb = new global::System.Text.StringBuilder("SearchResult(");
      __sb.Append(", TotalHits: ");
      __sb.Append(TotalHits);
      __sb.Append(", Documents: ");
      __sb.Append(Documents);
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
