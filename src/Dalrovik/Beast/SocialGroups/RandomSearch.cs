/*
 * Describes a request for a random set of social groups, capped by a required result count and
 * narrowed by an optional list of search filters, and maps it to and from a Thrift struct. Read
 * throws when MaxResults is missing, while Filters may be absent, in which case it stays null.
 * Write, Equals, GetHashCode and ToString all handle a null Filters as an absent field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// A random search can be applied to find social groups
  /// 
  /// The filters act as narrowing criteria for the potential
  /// results
  /// </summary>
  public class RandomSearch : TAbstractBase, TBase {

    public RandomSearch() {
    }

    /// <summary>
    /// Only MaxResults is required, so Filters stays null until set.
    /// </summary>
    public RandomSearch(int maxResults) : this() {
      this.MaxResults = maxResults;
    }

    /// <summary>
    /// Maximum number of results to be returned
    /// </summary>
    public int MaxResults { get; set; }

    /// <summary>
    /// A list of filters used to narrow the results of the search
    /// </summary>
    public List<Dalrovik.Beast.Search.SearchFilter> Filters { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_maxResults = false;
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
            if (field.Type == TType.I32) {
              MaxResults = iprot.ReadI32();
              isset_maxResults = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A filters field that is present creates a new list even when its count is zero, so
            // an empty list on the wire reads back as empty rather than null.
            if (field.Type == TType.List) {
              {
                Filters = new List<Dalrovik.Beast.Search.SearchFilter>();
                TList _list16 = iprot.ReadListBegin();
                // Each element is read as a full SearchFilter struct in wire order, so list order
                // is preserved.
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  Dalrovik.Beast.Search.SearchFilter _elem18 = new Dalrovik.Beast.Search.SearchFilter();
                  _elem18.Read(iprot);
                  Filters.Add(_elem18);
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
      if (!isset_maxResults)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RandomSearch");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "maxResults";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(MaxResults);
      oprot.WriteFieldEnd();
      // A non-null but empty Filters is written as a list of count 0, which Read turns back into
      // an empty list; only null omits the field.
      if (Filters != null && true) {
        field.Name = "filters";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Filters.Count));
          foreach (Dalrovik.Beast.Search.SearchFilter _iter19 in Filters)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      RandomSearch other = that as RandomSearch;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // Filters is compared element by element in order, so separate lists with equal filters
      // compare equal.
      return 
        System.Object.Equals(MaxResults, other.MaxResults) && 
        TCollections.Equals(Filters, other.Filters);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (MaxResults.GetHashCode());
        // Filters is hashed by content to match the element comparison in Equals, and a null list
        // adds 0.
        hashcode = (hashcode * 397) ^ ((Filters == null) ? 0 : TCollections.GetHashCode(Filters));
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("RandomSearch(");
      __sb.Append(", MaxResults: ");
      __sb.Append(MaxResults);
      if (Filters != null && true) {
      __sb.Append(", Filters: ");
      __sb.Append(Filters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
