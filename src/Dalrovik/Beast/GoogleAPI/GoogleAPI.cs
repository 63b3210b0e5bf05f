/*
 * Defines a request that carries one document id, and a response that carries a title, a
 * string-to-string map named Sheets and a Timestamp, each serialized with Thrift. Both Read
 * methods loop over fields by ID until the stop marker and skip unknown IDs or wrong wire types.
 * Every field in both structs is required, so each Read throws INVALID_DATA afterwards if any
 * field was not seen. Both Write methods emit every field in ID order with no null checks, and
 * Sheets and LastModified are dereferenced directly.
 */
using System;
using Thrift.Protocol;

namespace Dalrovik.Beast.GoogleAPI
{
  /// <summary>
  /// Has a single required field, so equality, hash and text all reduce to DocumentId.
  /// </summary>
  public class GetWorksheetRequest : TAbstractBase, TBase {
    public GetWorksheetRequest() {
    }

    public GetWorksheetRequest(string documentId) : this() {
      this.DocumentId = documentId;
    }

    public string DocumentId { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_documentId = false;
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
            // A field 1 of any other wire type is skipped and leaves the flag false, so the check
            // after ReadStructEnd throws.
            if (field.Type == TType.String) {
              DocumentId = iprot.ReadString();
              isset_documentId = true;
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
      // Runs after the struct end, so the whole struct is read before the missing-field exception.
      if (!isset_documentId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetWorksheetRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "documentId";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DocumentId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetWorksheetRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(DocumentId, other.DocumentId);
    }

    /// <summary>
    /// Starting from 0, the single step gives 0*397 ^ the hash of DocumentId, which is just the
    /// string's hash. A null DocumentId throws here, although Equals treats two nulls as equal.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ DocumentId.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetWorksheetRequest(");
      __sb.Append(", DocumentId: ");
      __sb.Append(DocumentId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

  /// <summary>
  /// Read requires all three fields, and the constructor with arguments sets all three.
  /// </summary>
  public class GetWorksheetResponse : TAbstractBase, TBase {
    public GetWorksheetResponse() {
    }

    public GetWorksheetResponse(string title, System.Collections.Generic.Dictionary<string, string> sheets, Dalrovik.Beast.Core.Timestamp lastModified) : this() {
      this.Title = title;
      this.Sheets = sheets;
      this.LastModified = lastModified;
    }

    public string Title { get; set; }

    public System.Collections.Generic.Dictionary<string, string> Sheets { get; set; }

    public Dalrovik.Beast.Core.Timestamp LastModified { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_title = false;
      bool isset_sheets = false;
      bool isset_lastModified = false;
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
            if (field.Type == TType.String) {
              Title = iprot.ReadString();
              isset_title = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // A new dictionary is made on each occurrence, so a repeated field 2 replaces the
                // earlier map. Repeated keys keep their last value through the indexer: ("s","x")
                // then ("s","y") leaves one entry, "y".
                Sheets = new System.Collections.Generic.Dictionary<string, string>();
                TMap _map9 = iprot.ReadMapBegin();
                for( int _i10 = 0; _i10 < _map9.Count; ++_i10)
                {
                  string _key11;
                  string _val12;
                  _key11 = iprot.ReadString();
                  _val12 = iprot.ReadString();
                  Sheets[_key11] = _val12;
                }
                iprot.ReadMapEnd();
              }
              // Set even for a zero-count map, so an empty Sheets passes the required check.
              isset_sheets = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              LastModified = new Dalrovik.Beast.Core.Timestamp();
              LastModified.Read(iprot);
              isset_lastModified = true;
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
      if (!isset_title)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sheets)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lastModified)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GetWorksheetResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "title";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Title);
      oprot.WriteFieldEnd();
      field.Name = "sheets";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The header carries the key and value types and Sheets.Count before the pairs. Each key
        // is written and then looked up for its value, so pairs come out in the dictionary's
        // enumeration order.
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Sheets.Count));
        foreach (string _iter13 in Sheets.Keys)
        {
          oprot.WriteString(_iter13);
          oprot.WriteString(Sheets[_iter13]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "lastModified";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      LastModified.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Title and LastModified go through Object.Equals, so two nulls compare equal; otherwise the
    /// left value's own Equals decides. Sheets is compared through TCollections.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as GetWorksheetResponse;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Title, other.Title)
        && Thrift.Collections.TCollections.Equals(Sheets, other.Sheets)
        && System.Object.Equals(LastModified, other.LastModified);
    }

    /// <summary>
    /// Title and LastModified are dereferenced without checks, so the hash throws if either is null
    /// even where Equals would succeed.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ Title.GetHashCode();
      hash = (hash * 397) ^ Thrift.Collections.TCollections.GetHashCode(Sheets);
      hash = (hash * 397) ^ LastModified.GetHashCode();
      return hash;
    }

    /// <summary>
    /// LastModified prints "&lt;null&gt;" when unset, while Title and Sheets are appended as they
    /// are.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("GetWorksheetResponse(");
      __sb.Append(", Title: ");
      __sb.Append(Title);
      __sb.Append(", Sheets: ");
      __sb.Append(Sheets);
      __sb.Append(", LastModified: ");
      __sb.Append((LastModified == null) ? "<null>" : LastModified.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
