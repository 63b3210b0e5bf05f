/*
 * Wraps an optional GameSession so a result can carry either a session or nothing. Read accepts
 * field 1 only as a struct, skips everything else, and has no required-field check, so an empty
 * struct yields a null Session. Write omits field 1 when Session is null, so a null Session
 * round-trips as an empty struct.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GameSessionOrNil : TAbstractBase, TBase {

    public GameSessionOrNil() {
    }

    public GameSession Session { get; set; }

    public void Read (TProtocol iprot)
    {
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
            if (field.Type == TType.Struct) {
              Session = new GameSession();
              // Session.Read enforces GameSession's own required fields, so a present but
              // incomplete session still throws.
              Session.Read(iprot);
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameSessionOrNil");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Session != null) {
        field.Name = "session";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Session.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GameSessionOrNil;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      return System.Object.Equals(Session, other.Session);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // A null Session hashes to 0; otherwise the result equals Session's own hash, since 0*397
        // XOR h is h.
        hashcode = (hashcode * 397) ^ (Session != null ? Session.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder sb = new StringBuilder("GameSessionOrNil(");
      // With a single optional field the __first flag never adds a separator, and a null Session
      // prints as GameSessionOrNil().
      bool __first = true;
      if (Session != null) {
        if(!__first) { sb.Append(", "); }
        __first = false;
        sb.Append("Session: ");
        sb.Append(Session== null ? "<null>" : Session.ToString());
      }
      sb.Append(")");
      return sb.ToString();
    }

  }

}
