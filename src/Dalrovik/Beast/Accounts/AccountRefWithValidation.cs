/*
 * Bundles an AccountRef with an AccountValidation and an AccountMetadata and serializes them as a
 * Thrift struct of three required nested structs with ids 1, 2 and 3. Read creates a fresh
 * instance of each nested type and calls its Read, so each nested struct parses and checks its own
 * fields. It then throws TProtocolException if any of the three ids never arrived as a Struct.
 * Write delegates each body to the nested Write in id order. Equals, GetHashCode and ToString
 * combine all three members.
 */
using Thrift.Protocol;

namespace Dalrovik.Beast.Accounts {
  public class AccountRefWithValidation : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AccountRefWithValidation() {
    }

    public AccountRefWithValidation(AccountRef accountRef, AccountValidation validation, AccountMetadata metadata) : this() {
      this.AccountRef = accountRef;
      this.Validation = validation;
      this.Metadata = metadata;
    }

    /// <summary>
    /// The (possibly new) loginServiceId to log into.
    /// </summary>
    public AccountRef AccountRef { get; set; }

    public AccountValidation Validation { get; set; }

    public AccountMetadata Metadata { get; set; }

    /// <summary>
    /// Loops over field headers until the Stop marker, dispatching on id; all three ids require the
    /// Struct wire type, and anything else is skipped so the stream stays aligned.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
      bool isset_accountRef = false;
      bool isset_validation = false;
      bool isset_metadata = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              AccountRef = new AccountRef();
              AccountRef.Read(iprot);
              isset_accountRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each nested object is newly created per occurrence, so a duplicate id replaces the
              // earlier value. An exception from a nested Read escapes before the presence checks
              // below.
              Validation = new AccountValidation();
              Validation.Read(iprot);
              isset_validation = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.Struct) {
              Metadata = new AccountMetadata();
              Metadata.Read(iprot);
              isset_metadata = true;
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
      // The checks follow field-id order, so one exception covers the first missing field. For
      // example, a stream carrying only fields 1 and 3 fails on the validation check, and Metadata
      // stays assigned.
      if (!isset_accountRef)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_validation)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_metadata)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes the three nested structs in id order 1, 2, 3, each framed by its own field header and
    /// footer, then the Stop marker and struct end.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("AccountRefWithValidation");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "accountRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      AccountRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "validation";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Validation.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "metadata";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      Metadata.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as AccountRefWithValidation;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // Each comparison goes through Object.Equals, which reaches the nested type's Equals when
      // both sides are set. Two unset members on both sides count as equal.
      return System.Object.Equals(AccountRef, other.AccountRef)
        && System.Object.Equals(Validation, other.Validation)
        && System.Object.Equals(Metadata, other.Metadata);
    }

    public override int GetHashCode() {
      int hash = 0;
      // Folding in order: after AccountRef the hash is h1, after Validation h1 * 397 ^ h2, and
      // after Metadata (h1 * 397 ^ h2) * 397 ^ h3. Each member therefore enters with a different
      // power of 397.
      hash = hash * 397 ^ AccountRef.GetHashCode();
      hash = hash * 397 ^ Validation.GetHashCode();
      hash = hash * 397 ^ Metadata.GetHashCode();
      return hash;
    }

    public override string ToString()
    {
      var sb = new System.Text.StringBuilder("AccountRefWithValidation(");
      sb.Append(", AccountRef: ");
      // Each nested member is null-guarded and printed as "<null>" when unset; otherwise its own
      // ToString output is embedded.
      sb.Append(AccountRef== null ? "<null>" : AccountRef.ToString());
      sb.Append(", Validation: ");
      sb.Append(Validation== null ? "<null>" : Validation.ToString());
      sb.Append(", Metadata: ");
      sb.Append(Metadata== null ? "<null>" : Metadata.ToString());
      sb.Append(")");
      return sb.ToString();
    }
  }
}
