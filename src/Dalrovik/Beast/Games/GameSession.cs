/*
 * Holds a session record for a game and moves it to and from a Thrift protocol. Read consumes
 * fields by numeric ID until a Stop marker and skips any field with an unknown ID or an unexpected
 * wire type. Afterwards it throws TProtocolException with INVALID_DATA if the authToken, started
 * or actionSequenceId field never arrived; ends and lastDevice are optional. Write emits the same
 * IDs in order and leaves out the optional fields when they are null. Equals and GetHashCode both
 * cover all five properties.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GameSession : TAbstractBase, TBase {

    public GameSession() {
    }

    /// <summary>
    /// Sets only the three fields Read requires. Ends and LastDevice stay null and are therefore
    /// omitted by Write.
    /// </summary>
    public GameSession(string authToken, Dalrovik.Beast.Core.Timestamp started, long actionSequenceId) : this() {
      this.AuthToken = authToken;
      this.Started = started;
      this.ActionSequenceId = actionSequenceId;
    }

    public string AuthToken { get; set; }

    public Dalrovik.Beast.Core.Timestamp Started { get; set; }

    public Dalrovik.Beast.Core.Timestamp Ends { get; set; }

    public Dalrovik.Beast.Accounts.AccountRef LastDevice { get; set; }

    public long ActionSequenceId { get; set; }

    public void Read (TProtocol iprot)
    {
      // The isset flags are needed because a missing field cannot be told apart from its default
      // afterwards; ActionSequenceId would read as 0 either way.
      bool isset_authToken = false;
      bool isset_started = false;
      bool isset_actionSequenceId = false;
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
            // A field whose wire type does not match is skipped rather than read, so its isset
            // flag stays false. For example, an authToken sent as I32 ends in INVALID_DATA after
            // the loop even though field 1 was present.
            if (field.Type == TType.String) {
              AuthToken = iprot.ReadString();
              isset_authToken = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh Timestamp is created for each occurrence, so if field 2 appears twice the
              // later value replaces the earlier one.
              Started = new Dalrovik.Beast.Core.Timestamp();
              Started.Read(iprot);
              isset_started = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Ends = new Dalrovik.Beast.Core.Timestamp();
              Ends.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              LastDevice = new Dalrovik.Beast.Accounts.AccountRef();
              LastDevice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              ActionSequenceId = iprot.ReadI64();
              isset_actionSequenceId = true;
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
      // These checks run only after ReadStructEnd, so the whole struct has been consumed from the
      // stream before a missing field is reported.
      if (!isset_authToken)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_started)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_actionSequenceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameSession");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "authToken";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AuthToken);
      oprot.WriteFieldEnd();
      field.Name = "started";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Started is written unconditionally and dereferenced here, so it must be set before Write.
      // AuthToken is likewise always written as field 1.
      Started.Write(oprot);
      oprot.WriteFieldEnd();
      if (Ends != null) {
        field.Name = "ends";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Ends.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LastDevice != null) {
        field.Name = "lastDevice";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        LastDevice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      field.Name = "actionSequenceId";
      field.Type = TType.I64;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ActionSequenceId);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GameSession;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      return System.Object.Equals(AuthToken, other.AuthToken) && 
        System.Object.Equals(Started, other.Started) && 
        System.Object.Equals(Ends, other.Ends) && 
        System.Object.Equals(LastDevice, other.LastDevice) && 
        System.Object.Equals(ActionSequenceId, other.ActionSequenceId);
    }

    /// <summary>
    /// Mixes each property into the running value by multiplying by 397 and XOR-ing, and unchecked
    /// lets the multiplication wrap on overflow. With hashcode starting at 0, the first step just
    /// yields AuthToken's hash h, and the next gives h*397 XOR Started's hash. AuthToken and
    /// Started are dereferenced without null checks, so both must be set before hashing, while a
    /// null Ends or LastDevice contributes 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (AuthToken.GetHashCode());
        hashcode = (hashcode * 397) ^ (Started.GetHashCode());
        hashcode = (hashcode * 397) ^ (Ends != null ? Ends.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (LastDevice != null ? LastDevice.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (ActionSequenceId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder sb = new StringBuilder("GameSession(");
      sb.Append(", AuthToken: ");
      sb.Append(AuthToken);
      sb.Append(", Started: ");
      sb.Append(Started== null ? "<null>" : Started.ToString());
      // Optional fields appear in the text only when set, matching what Write would emit.
      if (Ends != null) {
        sb.Append(", Ends: ");
        sb.Append(Ends== null ? "<null>" : Ends.ToString());
      }
      if (LastDevice != null) {
        sb.Append(", LastDevice: ");
        sb.Append(LastDevice== null ? "<null>" : LastDevice.ToString());
      }
      sb.Append(", ActionSequenceId: ");
      sb.Append(ActionSequenceId);
      sb.Append(")");
      return sb.ToString();
    }

  }

}
