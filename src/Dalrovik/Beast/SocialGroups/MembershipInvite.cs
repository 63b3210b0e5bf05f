/*
 * Wraps a single required GameRef and moves it through a Thrift protocol. Read throws if field 1
 * never arrives, and Write expects GameRef to be non-null.
 */
using Thrift.Protocol;

namespace Dalrovik.Beast.SocialGroups {
  public class MembershipInvite : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
    public MembershipInvite() {
    }

    public MembershipInvite(Dalrovik.Beast.Games.GameRef gameRef) : this() {
      this.GameRef = gameRef;
    }

    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    /// <summary>
    /// A field 1 with a non-struct type is skipped, which leaves isset_gameRef false, so the read
    /// fails once the struct has ended.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot) {
      bool isset_gameRef = false;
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
              this.GameRef = new Dalrovik.Beast.Games.GameRef();
              this.GameRef.Read(iprot);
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
      if (!isset_gameRef)
        throw new Thrift.Protocol.TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// A null GameRef throws NullReferenceException after the struct header has already been
    /// written.
    /// </summary>
    public void Write (Thrift.Protocol.TProtocol oprot) {
      TStruct struc = new Thrift.Protocol.TStruct("MembershipInvite");
      oprot.WriteStructBegin(struc);
      TField field = new Thrift.Protocol.TField();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as MembershipInvite;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(this.GameRef, other.GameRef);
    }

    /// <summary>
    /// With one field the fold reduces to GameRef's own hash, because (0*397)^h is h. A null
    /// GameRef throws.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ this.GameRef.GetHashCode();
      }
      return hashcode;
    }

    /// <summary>
    /// A null GameRef prints as &lt;null&gt;.
    /// </summary>
    public override string ToString() {
      var __sb = new System.Text.StringBuilder("MembershipInvite(");
      __sb.Append(", GameRef: ");
      __sb.Append(this.GameRef== null ? "<null>" : this.GameRef.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
