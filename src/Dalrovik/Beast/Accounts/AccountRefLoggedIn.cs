/*
 * Pairs an AccountRef with an authentication token and serializes them as a Thrift struct: field 1
 * is the nested AccountRef struct, field 2 the token string, and both are required. Read builds a
 * fresh AccountRef and delegates to its Read, so the nested struct's own required-field checks run
 * first. Write likewise hands field 1's body to AccountRef.Write. Equality, hashing and ToString
 * fold in AccountRef's own overrides.
 */
using Thrift.Protocol;

namespace Dalrovik.Beast.Accounts {
  public class AccountRefLoggedIn : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public AccountRefLoggedIn() {
    }

    public AccountRefLoggedIn(AccountRef accountRef, string authToken) : this() {
      this.AccountRef = accountRef;
      this.AuthToken = authToken;
    }

    /// <summary>
    /// The (possibly new) loginServiceId to log into.
    /// </summary>
    public AccountRef AccountRef { get; set; }

    /// <summary>
    /// The (possibly new) login authentication key to log into.
    /// </summary>
    public string AuthToken { get; set; }

    /// <summary>
    /// Consumes fields until the Stop marker, accepting id 1 only as a Struct and id 2 only as a
    /// String; mismatched types and unknown ids are skipped, not rejected.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
      bool isset_accountRef = false;
      bool isset_authToken = false;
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
              // A new AccountRef is created for each occurrence of field 1, so a repeated field
              // replaces rather than merges. Its Read throws out of this method when the nested
              // struct lacks either of its strings.
              AccountRef = new AccountRef();
              AccountRef.Read(iprot);
              isset_accountRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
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
      // These checks run after the Stop marker. A field 1 sent with a non-Struct type was skipped
      // above and lands here as INVALID_DATA.
      if (!isset_accountRef)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_authToken)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new TStruct("AccountRefLoggedIn");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "accountRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The nested struct writes its own begin, fields, stop and end between this field's header
      // and footer.
      AccountRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "authToken";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as AccountRefLoggedIn;
      if (other == null) {
        return false;
      }
      if (ReferenceEquals(this, other)) {
        return true;
      }
      // Object.Equals dispatches to AccountRef.Equals, so two instances holding distinct
      // AccountRef objects with equal name and id compare equal when the tokens match.
      return System.Object.Equals(AccountRef, other.AccountRef)
        && System.Object.Equals(AuthToken, other.AuthToken);
    }

    public override int GetHashCode() {
      int hash = 0;
      hash = hash * 397 ^ AccountRef.GetHashCode();
      hash = hash * 397 ^ AuthToken.GetHashCode();
      return hash;
    }

    public override string ToString()
    {
      var sb = new System.Text.StringBuilder("AccountRefLoggedIn(");
      sb.Append(", AccountRef: ");
      // The nested ref is shown as "<null>" when unset; the token string is appended as it is.
      sb.Append(AccountRef== null ? "<null>" : AccountRef.ToString());
      sb.Append(", AuthToken: ");
      sb.Append(AuthToken);
      sb.Append(")");
      return sb.ToString();
    }
  }
}
