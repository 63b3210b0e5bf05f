/*
 * Thrift message types that carry a game reference in requests, and string id lists or
 * string-to-double maps in responses, plus one request that sends a reward map with an optional
 * text message. Each type fills itself in Read by looping over tagged fields from a TProtocol
 * until the stop marker, skipping unknown or mistyped fields, and throwing INVALID_DATA once the
 * struct is consumed if a required field never arrived. Write emits fields in ascending ID order
 * followed by a stop marker, so its output can be fed back through Read. Equals and GetHashCode
 * compare and hash by field content. A GameRef or collection must be set before Write or
 * GetHashCode, which dereference them directly.
 */
using System.Collections.Generic;

namespace Dalrovik.Beast.Dashboard {
  
  /// <summary>
  /// Request with a single GameRef under field 1, which Read requires and Write always emits.
  /// </summary>
  public class GetCurrenciesRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    /// <summary>
    /// Leaves GameRef null; either Read fills it or the caller sets it before Write or hashing.
    /// </summary>
    public GetCurrenciesRequest() {
    }

    public GetCurrenciesRequest(Dalrovik.Beast.Games.GameRef gameRef) : this() {
      this.GameRef = gameRef;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // The flag, not a null test on GameRef, drives the final check, so a value left on a reused
      // instance does not satisfy it.
      bool isset_gameRef = false;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass consumes one field header; the loop ends only when the header's type is Stop.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // Breaks before ReadFieldEnd because the stop marker has no field body to close.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field 1 sent with a non-struct type is skipped and the flag stays false, so Read
            // ends in INVALID_DATA unless a well-typed field 1 also appears.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh GameRef is built each time, so if field 1 arrives twice the later one
              // wins.
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are consumed and ignored instead of failing, keeping the stream
            // aligned on the next header.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The check runs after ReadStructEnd, so the whole struct has been consumed before the
      // exception is thrown.
      if (!isset_gameRef){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    /// <summary>
    /// GameRef is written without a null test, so it must be set; the stop marker after it is what
    /// ends the reader's loop.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrenciesRequest");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field header written here.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The as-cast yields null for null or for any other type, giving false; Object.Equals then
    /// treats two null GameRefs as equal and otherwise defers to GameRef.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as GetCurrenciesRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return global::System.Object.Equals(GameRef, other.GameRef)
      ;
    }

    /// <summary>
    /// With one field the mix is (0 * 397) ^ h, which is just h, so the result equals GameRef's
    /// hash; GameRef must be non-null.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
      }
      return hashcode;
    }

    /// <summary>
    /// Every field is preceded by a separator, so an unset instance prints as
    /// GetCurrenciesRequest(, GameRef: &lt;null&gt;).
    /// </summary>
    public override string ToString() {
      var tmp2 = new System.Text.StringBuilder("GetCurrenciesRequest(");
      tmp2.Append(", GameRef: ");
      tmp2.Append(GameRef != null ? GameRef.ToString() : "<null>");
      tmp2.Append(")");
      return tmp2.ToString();
    }
  }

  /// <summary>
  /// Response holding a required string-to-double map under field 1, sent as a Thrift map of String
  /// keys and Double values.
  /// </summary>
  public class GetCurrenciesResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public GetCurrenciesResponse() {
    }

    public GetCurrenciesResponse(
        Dictionary<string, double> currencies) : this() {
      this.Currencies = currencies;
    }

    public Dictionary<string, double> Currencies { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Set only when field 1 arrives with map type; an empty map still counts as present.
      bool isset_currencies = false;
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
            if (field.Type == Thrift.Protocol.TType.Map) {
              // A new dictionary replaces any earlier one, so entries from a previous Read or an
              // earlier field 1 do not mix in.
              Currencies = new Dictionary<string, double>();
              // The map header supplies the pair count; the loop reads exactly that many
              // key-then-value pairs in that order.
              Thrift.Protocol.TMap _map40 = iprot.ReadMapBegin();
              for( int _i41 = 0; _i41 < _map40.Count; ++_i41)
              {
                string _key42;
                double _val43 = default(double);
                _key42 = iprot.ReadString();
                _val43 = iprot.ReadDouble();
                // Assigning through the indexer rather than Add means a repeated key overwrites:
                // "a" to 1.0 followed by "a" to 2.0 leaves one entry of 2.0 instead of throwing.
                Currencies[_key42] = _val43;
              }
              iprot.ReadMapEnd();
              isset_currencies = true;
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
      // Only a missing or mistyped field 1 fails here; zero entries are accepted.
      if (!isset_currencies){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrenciesResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "currencies";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header's count comes from Currencies.Count and must match the pairs written next, so
        // Currencies must be non-null and unchanged while Write runs.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.Double, Currencies.Count));
        // Pairs go out in the dictionary's enumeration order, and each value is looked up again by
        // its key.
        foreach (string _iter44 in Currencies.Keys)
        {
          oprot.WriteString(_iter44);
          oprot.WriteDouble(Currencies[_iter44]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetCurrenciesResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Contents are compared through Thrift's collection helper rather than by reference.
      return Thrift.Collections.TCollections.Equals(Currencies, other.Currencies)
      ;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The single-field mix reduces to the helper's hash of the dictionary itself.
        hashcode = (hashcode * 397) ^ Thrift.Collections.TCollections.GetHashCode(Currencies);
      }
      return hashcode;
    }

    public override string ToString() {
      var tmp3 = new System.Text.StringBuilder("GetCurrenciesResponse(");
      tmp3.Append(", Currencies: ");
      // Append(object) uses the dictionary's own ToString, and a null Currencies appends nothing.
      tmp3.Append(Currencies);
      tmp3.Append(")");
      return tmp3.ToString();
    }
  }

  /// <summary>
  /// Request with the same shape as GetCurrenciesRequest: a required GameRef as field 1 and nothing
  /// else.
  /// </summary>
  public class GetCurrencyIdsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public GetCurrencyIdsRequest() {
    }

    public GetCurrencyIdsRequest(Dalrovik.Beast.Games.GameRef gameRef) : this() {
      this.GameRef = gameRef;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Becomes true only for a struct-typed field 1; any other type for that ID is skipped.
      bool isset_gameRef = false;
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
            // A well-typed field 1 replaces GameRef with a freshly read instance.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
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
      // Throws after the struct end has been read, so the protocol is positioned past this
      // message.
      if (!isset_gameRef){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrencyIdsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // GameRef is dereferenced unconditionally, so it must be set before Write.
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetCurrencyIdsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return global::System.Object.Equals(GameRef, other.GameRef)
      ;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Equal to GameRef's own hash, since zero times 397 xor h is h.
        hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString() {
      var tmp4 = new System.Text.StringBuilder("GetCurrencyIdsRequest(");
      tmp4.Append(", GameRef: ");
      tmp4.Append(GameRef != null ? GameRef.ToString() : "<null>");
      tmp4.Append(")");
      return tmp4.ToString();
    }
  }

  /// <summary>
  /// Response holding a required list of strings under field 1.
  /// </summary>
  public class GetCurrencyIdsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public GetCurrencyIdsResponse() {
    }

    public GetCurrencyIdsResponse(
        List<string> currencyIds) : this() {
      this.CurrencyIds = currencyIds;
    }

    public List<string> CurrencyIds { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_currencyIds = false;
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
              // A new list replaces any earlier one, so a reused instance does not accumulate ids
              // across reads.
              CurrencyIds = new List<string>();
              // The list header gives the element count, and exactly that many strings are read.
              Thrift.Protocol.TList _list32 = iprot.ReadListBegin();
              for( int _i33 = 0; _i33 < _list32.Count; ++_i33)
              {
                string _elem34 = default(string);
                _elem34 = iprot.ReadString();
                // Elements keep stream order, and duplicates are kept as separate entries.
                CurrencyIds.Add(_elem34);
              }
              iprot.ReadListEnd();
              isset_currencyIds = true;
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
      // An empty list satisfies the check; only an absent or mistyped field 1 fails.
      if (!isset_currencyIds){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrencyIdsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "currencyIds";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The declared count is CurrencyIds.Count, so the list must be non-null and match the
        // strings written.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, CurrencyIds.Count));
        foreach (string _iter35 in CurrencyIds)
        {
          oprot.WriteString(_iter35);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetCurrencyIdsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // List contents are compared through Thrift's collection helper, not by reference.
      return Thrift.Collections.TCollections.Equals(CurrencyIds, other.CurrencyIds)
      ;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ Thrift.Collections.TCollections.GetHashCode(CurrencyIds);
      }
      return hashcode;
    }

    public override string ToString() {
      var tmp5 = new System.Text.StringBuilder("GetCurrencyIdsResponse(");
      tmp5.Append(", CurrencyIds: ");
      // Append(object) uses the list's own ToString; a null list appends nothing.
      tmp5.Append(CurrencyIds);
      tmp5.Append(")");
      return tmp5.ToString();
    }
  }

  /// <summary>
  /// Request with two required fields: a GameRef as field 1 and a string list as field 2.
  /// </summary>
  public class GetDefinitionIdsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public GetDefinitionIdsRequest() {
    }

    public GetDefinitionIdsRequest(
        Dalrovik.Beast.Games.GameRef gameRef,
        List<string> types) : this() {
      this.GameRef = gameRef;
      this.Types = types;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public List<string> Types { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Each required field has its own flag, checked separately after the loop.
      bool isset_gameRef = false;
      bool isset_types = false;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              // A new list replaces any earlier one if field 2 repeats, so only the last
              // occurrence's elements survive.
              Types = new List<string>();
              Thrift.Protocol.TList _list20 = iprot.ReadListBegin();
              for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
              {
                string _elem22 = default(string);
                _elem22 = iprot.ReadString();
                // Strings are added in stream order, keeping duplicates.
                Types.Add(_elem22);
              }
              iprot.ReadListEnd();
              isset_types = true;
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
      // GameRef is checked first; both checks raise the same INVALID_DATA code, so the exception
      // does not tell which field was missing.
      if (!isset_gameRef){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
      if (!isset_types){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetDefinitionIdsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // GameRef must be non-null here, as it is written without a test.
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      // The shared TField's Name, Type and ID are all overwritten before the second header is
      // written.
      field.Name = "types";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The declared count is Types.Count, so Types must be non-null and unchanged while its
        // elements are written.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Types.Count));
        foreach (string _iter23 in Types)
        {
          oprot.WriteString(_iter23);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetDefinitionIdsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both fields must match; the && stops before the list comparison when GameRef differs.
      return global::System.Object.Equals(GameRef, other.GameRef)
        && Thrift.Collections.TCollections.Equals(Types, other.Types);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with GameRef hashing to 1 and Types to 2, the first step gives 1, and the
        // second gives 1 * 397 ^ 2 = 399; unchecked lets larger products wrap instead of throwing.
        hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
        hashcode = (hashcode * 397) ^ Thrift.Collections.TCollections.GetHashCode(Types);
      }
      return hashcode;
    }

    public override string ToString() {
      var tmp6 = new System.Text.StringBuilder("GetDefinitionIdsRequest(");
      tmp6.Append(", GameRef: ");
      tmp6.Append(GameRef != null ? GameRef.ToString() : "<null>");
      tmp6.Append(", Types: ");
      // Types is appended as an object, so a null list leaves nothing after its label.
      tmp6.Append(Types);
      tmp6.Append(")");
      return tmp6.ToString();
    }
  }

  /// <summary>
  /// Request carrying only a required GameRef as field 1.
  /// </summary>
  public class GetRewardableDefinitionIdsRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public GetRewardableDefinitionIdsRequest() {
    }

    public GetRewardableDefinitionIdsRequest(Dalrovik.Beast.Games.GameRef gameRef) : this() {
      this.GameRef = gameRef;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // Tracks whether a struct-typed field 1 was read; mistyped or missing means INVALID_DATA at
      // the end.
      bool isset_gameRef = false;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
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
      // Runs after the stop marker and struct end, once all fields have been consumed or skipped.
      if (!isset_gameRef){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetRewardableDefinitionIdsRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Requires GameRef to be set, since its Write is called directly.
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetRewardableDefinitionIdsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return global::System.Object.Equals(GameRef, other.GameRef)
      ;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The result is GameRef's hash unchanged, and GameRef must be non-null.
        hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
      }
      return hashcode;
    }

    public override string ToString() {
      var tmp7 = new System.Text.StringBuilder("GetRewardableDefinitionIdsRequest(");
      tmp7.Append(", GameRef: ");
      tmp7.Append(GameRef != null ? GameRef.ToString() : "<null>");
      tmp7.Append(")");
      return tmp7.ToString();
    }
  }

  /// <summary>
  /// Response holding a required string list under field 1.
  /// </summary>
  public class GetRewardableDefinitionIdsResponse : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public GetRewardableDefinitionIdsResponse() {
    }

    public GetRewardableDefinitionIdsResponse(
        List<string> definitionIds) : this() {
      this.DefinitionIds = definitionIds;
    }

    public List<string> DefinitionIds { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_definitionIds = false;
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
              // A fresh list replaces any earlier one when field 1 is read.
              DefinitionIds = new List<string>();
              Thrift.Protocol.TList _list36 = iprot.ReadListBegin();
              // Reads exactly the element count given in the list header, in stream order.
              for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
              {
                string _elem38 = default(string);
                _elem38 = iprot.ReadString();
                DefinitionIds.Add(_elem38);
              }
              iprot.ReadListEnd();
              isset_definitionIds = true;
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
      // An empty list passes; only absence of a list-typed field 1 fails.
      if (!isset_definitionIds){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetRewardableDefinitionIdsResponse");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "definitionIds";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header's element type is String and its count DefinitionIds.Count, which must equal
        // the number of strings written.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, DefinitionIds.Count));
        foreach (string _iter39 in DefinitionIds)
        {
          oprot.WriteString(_iter39);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GetRewardableDefinitionIdsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return Thrift.Collections.TCollections.Equals(DefinitionIds, other.DefinitionIds)
      ;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ Thrift.Collections.TCollections.GetHashCode(DefinitionIds);
      }
      return hashcode;
    }

    public override string ToString() {
      var tmp8 = new System.Text.StringBuilder("GetRewardableDefinitionIdsResponse(");
      tmp8.Append(", DefinitionIds: ");
      // The list is appended through its own ToString; null appends nothing.
      tmp8.Append(DefinitionIds);
      tmp8.Append(")");
      return tmp8.ToString();
    }
  }

  /// <summary>
  /// Request with a required GameRef (field 1), an optional Message string (field 2) and a required
  /// string-to-double Reward map (field 3).
  /// </summary>
  public class SendCurrencyRewardMessageRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public SendCurrencyRewardMessageRequest() {
    }

    /// <summary>
    /// The constructor leaves Message null, so a message must be set through the property.
    /// </summary>
    public SendCurrencyRewardMessageRequest(
        Dalrovik.Beast.Games.GameRef gameRef,
        Dictionary<string, double> reward) : this() {
      this.GameRef = gameRef;
      this.Reward = reward;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    /// <summary>
    /// Optional: Read sets it only when a string field 2 arrives, and Write skips it while null.
    /// </summary>
    public string Message { get; set; }

    public Dictionary<string, double> Reward { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_gameRef = false;
      // Message has no flag because it is not required; only GameRef and Reward are checked after
      // the loop.
      bool isset_reward = false;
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
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // When field 2 is absent, Message keeps whatever value it already had, because Read
            // never resets it.
            if (field.Type == Thrift.Protocol.TType.String) {
              Message = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Map) {
              // A new dictionary replaces any earlier Reward before the pairs are read.
              Reward = new Dictionary<string, double>();
              Thrift.Protocol.TMap _map24 = iprot.ReadMapBegin();
              for( int _i25 = 0; _i25 < _map24.Count; ++_i25)
              {
                string _key26;
                double _val27 = default(double);
                _key26 = iprot.ReadString();
                _val27 = iprot.ReadDouble();
                // A repeated key overwrites through the indexer, so the last value for a key wins.
                Reward[_key26] = _val27;
              }
              iprot.ReadMapEnd();
              isset_reward = true;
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
      // GameRef is checked before Reward, and both failures raise the same INVALID_DATA code.
      if (!isset_gameRef){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
      if (!isset_reward){
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      }
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SendCurrencyRewardMessageRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // GameRef must be non-null, as it is written without a test.
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      // A null Message is sent as an absent field 2; an empty string is still written.
      if (Message != null) {
        field.Name = "message";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Message);
        oprot.WriteFieldEnd();
      }
      // Fields go out in ID order 1, 2, 3, though the reader's switch accepts them in any order.
      field.Name = "reward";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The count comes from Reward.Count, so Reward must be non-null and unchanged while its
        // pairs are written.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.Double, Reward.Count));
        foreach (string _iter28 in Reward.Keys)
        {
          oprot.WriteString(_iter28);
          oprot.WriteDouble(Reward[_iter28]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SendCurrencyRewardMessageRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Message uses Object.Equals, so two nulls match and strings compare by value.
      return global::System.Object.Equals(GameRef, other.GameRef)
        && global::System.Object.Equals(Message, other.Message)
        && Thrift.Collections.TCollections.Equals(Reward, other.Reward);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: GameRef hash 1, Message null (0), Reward hash 2 gives 1, then 1 * 397 ^ 0 =
        // 397, then 397 * 397 ^ 2 = 157609 ^ 2 = 157611.
        hashcode = (hashcode * 397) ^ GameRef.GetHashCode();
        hashcode = (hashcode * 397) ^ (Message != null ? Message.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ Thrift.Collections.TCollections.GetHashCode(Reward);
      }
      return hashcode;
    }

    public override string ToString() {
      var tmp9 = new System.Text.StringBuilder("SendCurrencyRewardMessageRequest(");
      tmp9.Append(", GameRef: ");
      tmp9.Append(GameRef != null ? GameRef.ToString() : "<null>");
      // A null Message is left out of the text entirely, whereas a null GameRef prints as <null>.
      if (Message != null) {
        tmp9.Append(", Message: ");
        tmp9.Append(Message);
      }
      tmp9.Append(", Reward: ");
      tmp9.Append(Reward);
      tmp9.Append(")");
      return tmp9.ToString();
    }
  }

}
