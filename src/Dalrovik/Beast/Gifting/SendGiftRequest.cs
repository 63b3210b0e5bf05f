/*
 * Holds a gift-sending request and converts it to and from the Thrift wire format. Read walks the
 * incoming fields by ID until the stop marker. It keeps those whose wire type matches, skips the
 * rest, and then rejects the message unless every field except Metadata was seen. Write emits the
 * fields in ID order 1 through 7 and leaves out Metadata when it is null, which matches what Read
 * accepts. Equals, GetHashCode and ToString work over the same seven properties.
 */
using System;
using Thrift.Protocol;

namespace Dalrovik.Beast.Gifting
{
  public class SendGiftRequest : TAbstractBase, TBase {
    public SendGiftRequest() {
    }

    /// <summary>
    /// Sets every property except Metadata, which stays null and so is left out of Write, ToString
    /// and the hash unless it is assigned afterwards.
    /// </summary>
    public SendGiftRequest(int version, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef sender, string type, Dalrovik.Beast.Games.GameRef recipient) : this() {
      this.Version = version;
      this.Auth = auth;
      this.AuthToken = authToken;
      this.Sender = sender;
      this.Type = type;
      this.Recipient = recipient;
    }

    public int Version { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    public string Type { get; set; }

    /// <summary>
    /// The one optional field: Read keeps no flag for it, so a message without field 6 is accepted
    /// and leaves Metadata null.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, string> Metadata { get; set; }

    public Dalrovik.Beast.Games.GameRef Recipient { get; set; }

    public void Read (TProtocol iprot)
    {
      // One flag per required field; they are checked only after the whole struct is consumed, so
      // the order of fields on the wire does not matter.
      bool isset_version = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_sender = false;
      bool isset_type = false;
      bool isset_recipient = false;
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
            // A field whose ID matches but whose wire type differs is skipped rather than
            // rejected, and its flag stays false, so a wrongly typed required field still ends in
            // INVALID_DATA below.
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
                // A fresh list is made on each occurrence, so if field 2 arrives twice the later
                // copy replaces the earlier one instead of being appended to it.
                Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                TList _list0 = iprot.ReadListBegin();
                // The count from ReadListBegin decides how many AccountRefLoggedIn structs are
                // read; a count of 0 still yields an empty list and marks the field as set.
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                  _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem2.Read(iprot);
                  Auth.Add(_elem2);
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
              Sender = new Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Type = iprot.ReadString();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                Metadata = new System.Collections.Generic.Dictionary<string, string>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  string _key5;
                  string _val6;
                  _key5 = iprot.ReadString();
                  _val6 = iprot.ReadString();
                  // Indexer assignment means a repeated key keeps its last value: pairs ("a","1")
                  // then ("a","2") leave one entry with Metadata["a"] == "2", where Add would
                  // throw instead.
                  Metadata[_key5] = _val6;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Recipient = new Dalrovik.Beast.Games.GameRef();
              Recipient.Read(iprot);
              isset_recipient = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so a message carrying extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      if (!isset_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_recipient)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Required fields are written unconditionally. Auth, Sender and Recipient are dereferenced
    /// directly, so each must be non-null before calling.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SendGiftRequest");
      oprot.WriteStructBegin(struc);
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
        // The element type and count go in the header ahead of the elements, which is what Read
        // relies on to size its loop.
        oprot.WriteListBegin(new TList(TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter7 in Auth)
        {
          _iter7.Write(oprot);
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
      field.Name = "sender";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      Sender.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "type";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Type);
      oprot.WriteFieldEnd();
      // A null Metadata is omitted entirely, and Read accepts that. An empty dictionary is still
      // written, as a zero-count map.
      if (Metadata != null) {
        field.Name = "metadata";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Metadata.Count));
          foreach (string _iter8 in Metadata.Keys)
          {
            oprot.WriteString(_iter8);
            oprot.WriteString(Metadata[_iter8]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      field.Name = "recipient";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      Recipient.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Auth and Metadata are compared element by element through TCollections.
    /// </summary>
    public override bool Equals(object that) {
      // The as cast yields null for a null argument or one that is not a SendGiftRequest, so those
      // return false; the reference check returns early before the seven properties are compared.
      var other = that as SendGiftRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Version, other.Version)
        && Thrift.Collections.TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Sender, other.Sender)
        && System.Object.Equals(Type, other.Type)
        && Thrift.Collections.TCollections.Equals(Metadata, other.Metadata)
        && System.Object.Equals(Recipient, other.Recipient);
    }

    /// <summary>
    /// Mixes each property in ID order by multiplying by 397 and XOR-ing. With Version 5 the first
    /// step gives 0*397 ^ 5 = 5, and the next starts from 5*397 = 1985. Only Metadata is guarded
    /// against null, so AuthToken, Sender, Type and Recipient must be set or the call throws.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ Version.GetHashCode();
      hash = (hash * 397) ^ Thrift.Collections.TCollections.GetHashCode(Auth);
      hash = (hash * 397) ^ AuthToken.GetHashCode();
      hash = (hash * 397) ^ Sender.GetHashCode();
      hash = (hash * 397) ^ Type.GetHashCode();
      hash = (hash * 397) ^ ((Metadata != null) ? Thrift.Collections.TCollections.GetHashCode(Metadata) : 0);
      hash = (hash * 397) ^ Recipient.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Sender and Recipient print "&lt;null&gt;" when unset, and Metadata is left out when null, as
    /// in Write.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("SendGiftRequest(");
      __sb.Append(", Version: ");
      __sb.Append(Version);
      __sb.Append(", Auth: ");
      __sb.Append(Auth);
      __sb.Append(", AuthToken: ");
      __sb.Append(AuthToken);
      __sb.Append(", Sender: ");
      __sb.Append((Sender == null) ? "<null>" : Sender.ToString());
      __sb.Append(", Type: ");
      __sb.Append(Type);
      if (Metadata != null) {
        __sb.Append(", Metadata: ");
        __sb.Append(Metadata);
      }
      __sb.Append(", Recipient: ");
      __sb.Append((Recipient == null) ? "<null>" : Recipient.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
