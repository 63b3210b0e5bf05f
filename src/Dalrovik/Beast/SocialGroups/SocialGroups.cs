/*
 * Defines seven message classes for social groups, each holding a few properties and converting
 * them to and from a Thrift protocol stream. Read consumes a struct field by field, matching each
 * numeric field ID and wire type to a property. It skips anything unexpected and throws
 * TProtocolException with INVALID_DATA after the struct ends if a required field never arrived.
 * Write emits the same IDs in ascending order and closes with a field stop, which is what ends
 * Read's loop on the other side. Nested GameRef, SocialGroupRef and AccountRefLoggedIn values
 * delegate to their own Read and Write. Equals, GetHashCode and ToString give value comparison and
 * a text form, with TCollections handling the Auth lists.
 */
using Thrift.Collections;

namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Carries a GameRef and a long sequence number. Read treats both as required.
  /// </summary>
  public class AcknowledgeEventEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AcknowledgeEventEvent()
    {
    }

    /// <summary>
    /// The parameterless constructor leaves SeeEr null and TargetSequence at 0, and Write and
    /// GetHashCode both call methods on SeeEr, so it must be assigned before either runs.
    /// </summary>
    public AcknowledgeEventEvent(Dalrovik.Beast.Games.GameRef seeEr, long targetSequence) : this()
    {
      SeeEr = seeEr;
      TargetSequence = targetSequence;
    }

    public Dalrovik.Beast.Games.GameRef SeeEr { get; set; }

    public long TargetSequence { get; set; }

    /// <summary>
    /// Expects the stream to sit at the start of this struct and reads until the field stop. Field
    /// 1 must be a Struct and field 2 an I64. A field whose ID matches but whose type does not is
    /// skipped, not converted, so it counts as absent.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags are local to each call, so reusing an instance still forces both fields to
      // appear in this stream; properties left over from an earlier read do not satisfy the check.
      bool isset_seeEr = false;
      bool isset_targetSequence = false;
      iprot.ReadStructBegin();
      while (true)
      {
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        // The stop marker is the only way out of the loop; a stream that ends without one leaves
        // the outcome to the protocol.
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // A fresh GameRef is built on every occurrence, so if ID 1 appears twice the later
              // value replaces the earlier one.
              SeeEr = new Dalrovik.Beast.Games.GameRef();
              SeeEr.Read(iprot);
              isset_seeEr = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.I64) {
              TargetSequence = iprot.ReadI64();
              isset_targetSequence = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so a stream with extra fields still parses and those
          // values are dropped.
          default: 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, skipped ones included, keeping each ReadFieldBegin
        // paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks come after ReadStructEnd, so the struct is fully consumed before INVALID_DATA
      // is thrown, and the properties may already hold partial values when it is.
      if (!isset_seeEr)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_targetSequence)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes both fields unconditionally, in ID order 1 then 2, followed by the stop marker and
    /// the struct end. There is no null check.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AcknowledgeEventEvent");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused; Name, Type and ID are reassigned before each
      // WriteFieldBegin, so that order of steps matters.
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "seeEr";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      SeeEr.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "targetSequence";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetSequence);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The as-cast yields null both for a null argument and for an unrelated type, and both return
    /// false. The static Object.Equals tolerates a null SeeEr on either side.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as AcknowledgeEventEvent;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(SeeEr, other.SeeEr)
        && System.Object.Equals(TargetSequence, other.TargetSequence);
    }

    /// <summary>
    /// Starts at 0, so the first step yields SeeEr's hash unchanged. If SeeEr hashes to 1 and
    /// TargetSequence is 5, whose long hash is 5, the result is (1*397)^5 = 392. Multiplication
    /// wraps in the default unchecked context. Unlike Equals, a null SeeEr throws here.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ SeeEr.GetHashCode();
      hash = (hash * 397) ^ TargetSequence.GetHashCode();
      return hash;
    }

    /// <summary>
    /// A null SeeEr prints as "&lt;null&gt;"; TargetSequence is appended as its decimal number.
    /// </summary>
    public override string ToString() {
      var buf = new System.Text.StringBuilder();
      buf.Append("AcknowledgeEventEvent(");
      buf.Append(", SeeEr: ");
      buf.Append(SeeEr == null ? "<null>" : SeeEr.ToString());
      buf.Append(", TargetSequence: ");
      buf.Append(TargetSequence);
      buf.Append(")");
      return buf.ToString();
    }
  }
}
namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Carries six required values: a version, sender and recipient GameRefs, a list of
  /// AccountRefLoggedIn, a token string and a target event sequence.
  /// </summary>
  public class AcknowledgeExternalRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AcknowledgeExternalRequest()
    {
    }

    /// <summary>
    /// The list argument is stored by reference, so later changes the caller makes to it show up in
    /// Auth.
    /// </summary>
    public AcknowledgeExternalRequest(int version, Dalrovik.Beast.Games.GameRef sender, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, Dalrovik.Beast.Games.GameRef recipient, long targetEventSequence) : this()
    {
      Version = version;
      Sender = sender;
      Auth = auth;
      AuthToken = authToken;
      Recipient = recipient;
      TargetEventSequence = targetEventSequence;
    }

    public int Version { get; set; }

    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public Dalrovik.Beast.Games.GameRef Recipient { get; set; }

    public long TargetEventSequence { get; set; }

    /// <summary>
    /// Field IDs map as follows: 1 version (I32), 2 sender (Struct), 3 auth (List), 4 authToken
    /// (String), 5 recipient (Struct), 6 targetEventSequence (I64). A wrong type on any of them is
    /// skipped and later fails the required check.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_sender = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_recipient = false;
      bool isset_targetEventSequence = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Sender = new Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // A new list is created each time field 3 arrives, so a repeated field replaces
                // Auth instead of appending to it.
                Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                // The element count comes from the list header. The header's element type is not
                // checked; every element is read as an AccountRefLoggedIn.
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                // A count of 0 produces an empty list that still counts as present, so only a
                // missing field 3 fails.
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
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Recipient = new Dalrovik.Beast.Games.GameRef();
              Recipient.Read(iprot);
              isset_recipient = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I64) {
              TargetEventSequence = iprot.ReadI64();
              isset_targetEventSequence = true;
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
      // All six checks throw the same INVALID_DATA exception, so the caller cannot tell which
      // field was missing.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_recipient)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_targetEventSequence)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits IDs 1 to 6 in order, unconditionally. Sender, Auth and Recipient are dereferenced
    /// directly and must be set.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AcknowledgeExternalRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      field.Name = "sender";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Sender.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Struct elements and Auth.Count before any element is written, so the
        // loop below must write exactly that many; changing the list in between breaks the match.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter3 in Auth)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      field.Name = "recipient";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      Recipient.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "targetEventSequence";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetEventSequence);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Auth goes through TCollections.Equals because List itself compares by reference. Version and
    /// TargetEventSequence are boxed and compared by value.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as AcknowledgeExternalRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(Sender, other.Sender)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(Recipient, other.Recipient)
        && System.Object.Equals(TargetEventSequence, other.TargetEventSequence);
    }

    /// <summary>
    /// Uses the same 397 scheme over six fields. A null Sender, AuthToken or Recipient throws
    /// here.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ Version.GetHashCode();
      hash = (hash * 397) ^ Sender.GetHashCode();
      // Auth is hashed through TCollections.GetHashCode, the counterpart of the
      // TCollections.Equals call in Equals, not through List's reference-based hash.
      hash = (hash * 397) ^ TCollections.GetHashCode(Auth);
      hash = (hash * 397) ^ AuthToken.GetHashCode();
      hash = (hash * 397) ^ Recipient.GetHashCode();
      hash = (hash * 397) ^ TargetEventSequence.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Auth is appended through the list's own ToString, which for List gives its type name, not
    /// its elements. A null AuthToken appends nothing.
    /// </summary>
    public override string ToString() {
      var buf = new System.Text.StringBuilder();
      buf.Append("AcknowledgeExternalRequest(");
      buf.Append(", Version: ");
      buf.Append(Version);
      buf.Append(", Sender: ");
      buf.Append(Sender == null ? "<null>" : Sender.ToString());
      buf.Append(", Auth: ");
      buf.Append(Auth);
      buf.Append(", AuthToken: ");
      buf.Append(AuthToken);
      buf.Append(", Recipient: ");
      buf.Append(Recipient == null ? "<null>" : Recipient.ToString());
      buf.Append(", TargetEventSequence: ");
      buf.Append(TargetEventSequence);
      buf.Append(")");
      return buf.ToString();
    }
  }
}
namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Like AcknowledgeExternalRequest but with a SocialGroupRef instead of a recipient. Its field
  /// numbering differs: groupRef is 2, sender 3, auth 4, authToken 5, so IDs cannot be assumed to
  /// match between the two.
  /// </summary>
  public class AcknowledgeRequest : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AcknowledgeRequest()
    {
    }

    public AcknowledgeRequest(int version, SocialGroupRef groupRef, Dalrovik.Beast.Games.GameRef sender, System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> auth, string authToken, long targetEventSequence) : this()
    {
      Version = version;
      GroupRef = groupRef;
      Sender = sender;
      Auth = auth;
      AuthToken = authToken;
      TargetEventSequence = targetEventSequence;
    }

    public int Version { get; set; }

    public SocialGroupRef GroupRef { get; set; }

    public Dalrovik.Beast.Games.GameRef Sender { get; set; }

    public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

    public string AuthToken { get; set; }

    public long TargetEventSequence { get; set; }

    /// <summary>
    /// Field IDs: 1 version (I32), 2 groupRef (Struct), 3 sender (Struct), 4 auth (List), 5
    /// authToken (String), 6 targetEventSequence (I64). Any type mismatch is skipped and then fails
    /// the required check.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_version = false;
      bool isset_groupRef = false;
      bool isset_sender = false;
      bool isset_auth = false;
      bool isset_authToken = false;
      bool isset_targetEventSequence = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              Version = iprot.ReadI32();
              isset_version = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              GroupRef = new SocialGroupRef();
              GroupRef.Read(iprot);
              isset_groupRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Sender = new Dalrovik.Beast.Games.GameRef();
              Sender.Read(iprot);
              isset_sender = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Each occurrence of field 4 starts a new list, so a duplicate field replaces
                // Auth; a zero count yields an empty but present list.
                Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                Thrift.Protocol.TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem6;
                  _elem6 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem6.Read(iprot);
                  Auth.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
              isset_auth = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == Thrift.Protocol.TType.I64) {
              TargetEventSequence = iprot.ReadI64();
              isset_targetEventSequence = true;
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
      // Every one of the six flags must be set or INVALID_DATA is thrown once the struct has been
      // fully read.
      if (!isset_version)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_groupRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_sender)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_auth)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_targetEventSequence)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits IDs 1 to 6 in order with no null checks; GroupRef, Sender and Auth are dereferenced
    /// directly.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AcknowledgeRequest");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "version";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Version);
      oprot.WriteFieldEnd();
      field.Name = "groupRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      GroupRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "sender";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      Sender.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "auth";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The written count is Auth.Count at this moment, and the foreach must produce the same
        // number of elements.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
        foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter7 in Auth)
        {
          _iter7.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      field.Name = "targetEventSequence";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(TargetEventSequence);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as AcknowledgeRequest;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Null-tolerant for every reference property, comparing Auth element-wise through
      // TCollections.
      return System.Object.Equals(Version, other.Version)
        && System.Object.Equals(GroupRef, other.GroupRef)
        && System.Object.Equals(Sender, other.Sender)
        && TCollections.Equals(Auth, other.Auth)
        && System.Object.Equals(AuthToken, other.AuthToken)
        && System.Object.Equals(TargetEventSequence, other.TargetEventSequence);
    }

    /// <summary>
    /// A null GroupRef, Sender or AuthToken throws here.
    /// </summary>
    public override int GetHashCode() {
      // With Version 2, whose int hash is 2, the first step gives 0*397^2 = 2. The next step gives
      // 794 ^ the GroupRef hash, and so on through all six properties.
      int hash = 0;
      hash = (hash * 397) ^ Version.GetHashCode();
      hash = (hash * 397) ^ GroupRef.GetHashCode();
      hash = (hash * 397) ^ Sender.GetHashCode();
      hash = (hash * 397) ^ TCollections.GetHashCode(Auth);
      hash = (hash * 397) ^ AuthToken.GetHashCode();
      hash = (hash * 397) ^ TargetEventSequence.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Null GroupRef or Sender print as "&lt;null&gt;"; Auth shows only its list type name.
    /// </summary>
    public override string ToString() {
      var buf = new System.Text.StringBuilder();
      buf.Append("AcknowledgeRequest(");
      buf.Append(", Version: ");
      buf.Append(Version);
      buf.Append(", GroupRef: ");
      buf.Append(GroupRef == null ? "<null>" : GroupRef.ToString());
      buf.Append(", Sender: ");
      buf.Append(Sender == null ? "<null>" : Sender.ToString());
      buf.Append(", Auth: ");
      buf.Append(Auth);
      buf.Append(", AuthToken: ");
      buf.Append(AuthToken);
      buf.Append(", TargetEventSequence: ");
      buf.Append(TargetEventSequence);
      buf.Append(")");
      return buf.ToString();
    }
  }
}
namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Carries one required string.
  /// </summary>
  public class BroadcastMessageEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public BroadcastMessageEvent()
    {
    }

    public BroadcastMessageEvent(string message) : this()
    {
      Message = message;
    }

    public string Message { get; set; }

    /// <summary>
    /// Accepts only field 1 as a String; anything else is skipped, and without field 1 Read throws.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_message = false;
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
              Message = iprot.ReadString();
              isset_message = true;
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
      // An empty string still counts as present; only a missing field 1 fails.
      if (!isset_message)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes Message as given with no null check.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BroadcastMessageEvent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "message";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Message);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as BroadcastMessageEvent;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      return System.Object.Equals(Message, other.Message);
    }

    /// <summary>
    /// Because hash starts at 0, the result equals Message.GetHashCode(); a null Message throws.
    /// </summary>
    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ Message.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var buf = new System.Text.StringBuilder();
      buf.Append("BroadcastMessageEvent(");
      buf.Append(", Message: ");
      // StringBuilder appends nothing for a null string, so a null Message and an empty one print
      // alike.
      buf.Append(Message);
      buf.Append(")");
      return buf.ToString();
    }
  }
}
namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Carries one GroupMembershipAccessibility value, sent on the wire as an I32.
  /// </summary>
  public class ChangeGroupAccessibility : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ChangeGroupAccessibility()
    {
    }

    public ChangeGroupAccessibility(GroupMembershipAccessibility newAccessibility) : this()
    {
      NewAccessibility = newAccessibility;
    }

    public GroupMembershipAccessibility NewAccessibility { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_newAccessibility = false;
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
            if (field.Type == Thrift.Protocol.TType.I32) {
              // The cast accepts any 32-bit value, including ones GroupMembershipAccessibility
              // does not name; no range check is made.
              NewAccessibility = (GroupMembershipAccessibility)iprot.ReadI32();
              isset_newAccessibility = true;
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
      if (!isset_newAccessibility)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeGroupAccessibility");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "newAccessibility";
      field.Type = Thrift.Protocol.TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Cast back to int to match the I32 type declared for field 1.
      oprot.WriteI32((int)NewAccessibility);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ChangeGroupAccessibility;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Both enum values are boxed and compared by value.
      return System.Object.Equals(NewAccessibility, other.NewAccessibility);
    }

    public override int GetHashCode() {
      int hash = 0;
      // An enum is a value type, so this step cannot meet null, unlike the string and reference
      // hashes in the other classes.
      hash = (hash * 397) ^ NewAccessibility.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var buf = new System.Text.StringBuilder();
      buf.Append("ChangeGroupAccessibility(");
      buf.Append(", NewAccessibility: ");
      // Appending the enum uses its ToString, giving the member name or, for an unnamed value, the
      // number.
      buf.Append(NewAccessibility);
      buf.Append(")");
      return buf.ToString();
    }
  }
}
namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Carries one required description string.
  /// </summary>
  public class ChangeGroupDescription : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ChangeGroupDescription()
    {
    }

    public ChangeGroupDescription(string description) : this()
    {
      Description = description;
    }

    public string Description { get; set; }

    /// <summary>
    /// Field 1 must be a String; a mismatch or a missing field 1 ends in INVALID_DATA after the
    /// struct is read.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_description = false;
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
              Description = iprot.ReadString();
              isset_description = true;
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
      if (!isset_description)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes Description as given with no null check.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChangeGroupDescription");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "description";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Description);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ChangeGroupDescription;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Two nulls compare equal here, though such an instance cannot be hashed.
      return System.Object.Equals(Description, other.Description);
    }

    public override int GetHashCode() {
      int hash = 0;
      // The result equals Description.GetHashCode(), since 0*397 is 0; a null Description throws.
      hash = (hash * 397) ^ Description.GetHashCode();
      return hash;
    }

    public override string ToString() {
      var buf = new System.Text.StringBuilder();
      buf.Append("ChangeGroupDescription(");
      buf.Append(", Description: ");
      buf.Append(Description);
      buf.Append(")");
      return buf.ToString();
    }
  }
}
namespace Dalrovik.Beast.SocialGroups
{
  /// <summary>
  /// Carries a sender GameRef and a message, both required, plus an optional CleanedMessage.
  /// </summary>
  public class ChatMessageEvent : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public ChatMessageEvent()
    {
    }

    /// <summary>
    /// CleanedMessage is not set here and stays null, so Write leaves field 3 out.
    /// </summary>
    public ChatMessageEvent(Dalrovik.Beast.Games.GameRef fromMember, string message) : this()
    {
      FromMember = fromMember;
      Message = message;
    }

    public Dalrovik.Beast.Games.GameRef FromMember { get; set; }

    public string Message { get; set; }

    /// <summary>
    /// Optional: Read has no required flag for it, and Write, GetHashCode and ToString each treat
    /// null as "absent".
    /// </summary>
    public string CleanedMessage { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      bool isset_fromMember = false;
      bool isset_message = false;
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
              FromMember = new Dalrovik.Beast.Games.GameRef();
              FromMember.Read(iprot);
              isset_fromMember = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              Message = iprot.ReadString();
              isset_message = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 3 sets no flag, so its absence never fails Read. A wrong type is skipped,
          // leaving CleanedMessage as it was before the call.
          case 3:
            if (field.Type == Thrift.Protocol.TType.String) {
              CleanedMessage = iprot.ReadString();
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
      // Only fields 1 and 2 are checked.
      if (!isset_fromMember)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_message)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ChatMessageEvent");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "fromMember";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      FromMember.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "message";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Message);
      oprot.WriteFieldEnd();
      // Field 3 is written only when non-null, so a null CleanedMessage round-trips as a missing
      // field and reads back as null.
      if (CleanedMessage != null) {
        field.Name = "cleanedMessage";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CleanedMessage);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ChatMessageEvent;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // CleanedMessage takes part, so two events that differ only in whether it is set are
      // unequal.
      return System.Object.Equals(FromMember, other.FromMember)
        && System.Object.Equals(Message, other.Message)
        && System.Object.Equals(CleanedMessage, other.CleanedMessage);
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = (hash * 397) ^ FromMember.GetHashCode();
      hash = (hash * 397) ^ Message.GetHashCode();
      // A null CleanedMessage contributes 0 instead of throwing, while FromMember and Message must
      // still be non-null.
      hash = (hash * 397) ^ (CleanedMessage==null ? 0 : CleanedMessage.GetHashCode());
      return hash;
    }

    public override string ToString() {
      var buf = new System.Text.StringBuilder();
      buf.Append("ChatMessageEvent(");
      buf.Append(", FromMember: ");
      buf.Append(FromMember == null ? "<null>" : FromMember.ToString());
      buf.Append(", Message: ");
      buf.Append(Message);
      // The CleanedMessage part is omitted entirely when it is null, matching Write.
      if (CleanedMessage != null) {
        buf.Append(", CleanedMessage: ");
        buf.Append(CleanedMessage);
      }
      buf.Append(")");
      return buf.ToString();
    }
  }
}
