/*
 * Holds one request to silently post an event to the social feed and converts it to and from the
 * Thrift wire format. Read walks the incoming fields by ID, fills the matching property, and fails
 * with INVALID_DATA unless all eight fields arrived. Write always emits all eight fields in ID
 * order 1 to 8, followed by a stop marker. Each property therefore has to be set before Write,
 * GetHashCode or a round trip will work. Equals and GetHashCode compare the request by value, with
 * Auth, Metadata and Recipients compared by content.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.SocialFeed
{
  /// <summary>
  /// Silently distribute a stylized event in the social feed.
  /// </summary>
  /// <param name="version"> Which version of the Social Feed specification to use </param>
  /// <param name="auth"> Authorization (credentials) for the account making the request. </param>
  /// <param name="ref"> Prototype reference for the applicable game. </param>
  /// <param name="metadata"> Contains event specific information. </param>
  /// <param name="recipients"> Which games to distribute this event to. </param>
  public class SilentEventRequest : TAbstractBase, TBase
  {
    /// <summary>
    /// Leaves Version at 0 and every reference property null; Read or the setters fill them in
    /// afterwards.
    /// </summary>
    public SilentEventRequest() {
    }

    /// <summary>
    /// Chains to the parameterless constructor and copies each argument as given, with no checks,
    /// so null arguments are accepted here but fail later in Write or GetHashCode.
    /// </summary>
    public SilentEventRequest(
      int version,
      List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth,
      string authToken,
      Dalrovik.Beast.Games.GameRef Ref,
      Dalrovik.Beast.Core.Timestamp timestamp,
      string type,
      Dictionary<string, string> metadata,
      List<Dalrovik.Beast.Games.GameRef> recipients) : this() {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Ref = Ref;
      this.Timestamp = timestamp;
      this.Type = type;
      this.Metadata = metadata;
      this.Recipients = recipients;
    }

    public int Version { get; set; }

    public List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public Dalrovik.Beast.Games.GameRef Ref { get; set; }

    public Dalrovik.Beast.Core.Timestamp Timestamp { get; set; }

    public string Type { get; set; }

    public Dictionary<string, string> Metadata { get; set; }

    public List<Dalrovik.Beast.Games.GameRef> Recipients { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per field records whether it arrived with the expected wire type; the flags are
      // checked only after the stop marker, so a missing field fails the whole read.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_Ref = false;
      bool isset_timestamp = false;
      bool isset_type = false;
      bool isset_metadata = false;
      bool isset_recipients = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop ends only at a Stop field, which Write emits last.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Each case also checks the wire type. On a mismatch the value is skipped, the property
        // keeps its prior value and its flag stays false, so the final checks throw.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list is created on each occurrence of field 2, so if the field appears
                // twice the later list replaces the earlier one.
                Auth = new List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                TList _list124 = iprot.ReadListBegin();
                for( int _i125 = 0; _i125 < _list124.Count; ++_i125)
                {
                  // Each element decodes itself from the same protocol in sequence, so elements
                  // are consumed in wire order.
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem126 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem126.Read(iprot);
                  Auth.Add(_elem126);
                }
                iprot.ReadListEnd();
              }
              isset_auth = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Ref = new Dalrovik.Beast.Games.GameRef();
              Ref.Read(iprot);
              isset_Ref = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Timestamp = new Dalrovik.Beast.Core.Timestamp();
              Timestamp.Read(iprot);
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                Metadata = new Dictionary<string, string>();
                TMap _map127 = iprot.ReadMapBegin();
                for( int _i128 = 0; _i128 < _map127.Count; ++_i128)
                {
                  string _key129;
                  string _val130;
                  _key129 = iprot.ReadString();
                  _val130 = iprot.ReadString();
                  // The indexer is used rather than Add, so a duplicate key keeps the last value
                  // read instead of throwing.
                  Metadata[_key129] = _val130;
                }
                iprot.ReadMapEnd();
              }
              isset_metadata = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                Recipients = new List<Dalrovik.Beast.Games.GameRef>();
                TList _list131 = iprot.ReadListBegin();
                for( int _i132 = 0; _i132 < _list131.Count; ++_i132)
                {
                  Dalrovik.Beast.Games.GameRef _elem133 = new Dalrovik.Beast.Games.GameRef();
                  _elem133.Read(iprot);
                  Recipients.Add(_elem133);
                }
                iprot.ReadListEnd();
              }
              isset_recipients = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so extra fields from a sender do not break the read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Fields that were read successfully stay assigned even when a later check throws; for
      // example, fields 1 to 7 without field 8 leaves a partly filled object and raises
      // INVALID_DATA.
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_Ref)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_metadata)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_recipients)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// No null checks are made here, so a null Auth, Ref, Timestamp, Metadata or Recipients fails
    /// with a NullReferenceException part way through the output.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SilentEventRequest");
      oprot.WriteStructBegin(struc);
      // A single TField is reused, and its name, type and ID are overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      field.Name = "version";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The list header states the element type and count before the elements, so the count must
        // match the number of structs written after it.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter145 in Auth)
        {
          _iter145.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      field.Name = "Ref";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      Ref.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      Timestamp.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Type);
      oprot.WriteFieldEnd();
      field.Name = "metadata";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        // Each key is followed immediately by its value, the same order the Read loop uses to pair
        // them.
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
        foreach (string _iter146 in Metadata.Keys)
        {
          oprot.WriteString(_iter146);
          oprot.WriteString(Metadata[_iter146]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "recipients";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, Recipients.Count));
        foreach (Dalrovik.Beast.Games.GameRef _iter147 in Recipients)
        {
          _iter147.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      // The stop field is what ends the Read loop on the receiving side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Version, AuthToken and Type are compared with ==. Ref and Timestamp go through
    /// Object.Equals, which treats two nulls as equal and otherwise calls the instance's Equals.
    /// </summary>
    public override bool Equals(object that) {
      // The as cast yields null for a different type or a null argument, so either returns false.
      SilentEventRequest other = that as SilentEventRequest;
      if (other == null) 
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Auth, Metadata and Recipients are compared by content through TCollections.
      return ((Version == other.Version)) && TCollections.Equals(Auth, other.Auth) && ((AuthToken == other.AuthToken)) && System.Object.Equals(Ref, other.Ref) && System.Object.Equals(Timestamp, other.Timestamp) && ((Type == other.Type)) && TCollections.Equals(Metadata, other.Metadata) && TCollections.Equals(Recipients, other.Recipients);
    }

    /// <summary>
    /// Each step multiplies by 397 and XORs in the next field inside unchecked, so overflow wraps
    /// instead of throwing. Any null reference field throws here, while Auth, Metadata and Recipients
    /// are handled by TCollections.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked example: with Version 5 the first step gives 0*397 ^ 5 = 5, and the next step
        // starts from 5*397 = 1985 before XOR with the Auth hash.
        hashcode = (hashcode * 397) ^ (Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Auth));
        hashcode = (hashcode * 397) ^ (AuthToken.GetHashCode());
        hashcode = (hashcode * 397) ^ (Ref.GetHashCode());
        hashcode = (hashcode * 397) ^ (Timestamp.GetHashCode());
        hashcode = (hashcode * 397) ^ (Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Metadata));
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Recipients));
      }
      return hashcode;
    }

    /// <summary>
    /// Ref and Timestamp print "&lt;null&gt;" when unset. The other values go through
    /// StringBuilder.Append, so a null string adds nothing, and the lists and map print their
    /// type's ToString.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SilentEventRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Auth: ");
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(", Ref: ");
      __sb.Append(Ref== null ? "<null>" : Ref.ToString());
      __sb.Append(", Timestamp: ");
      __sb.Append(Timestamp== null ? "<null>" : Timestamp.ToString());
      __sb.Append(", Type: ");
      __sb.Append(Type);
      __sb.Append(", Metadata: ");
      __sb.Append(Metadata);
      __sb.Append(", Recipients: ");
      __sb.Append(Recipients);
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
