/*
 * Pairs a GameSession with a Game for transfer over a Thrift protocol. Both fields are required.
 * Read flags each one it accepts and throws TProtocolException with INVALID_DATA after the struct
 * if either is missing. Write calls Write on both without null checks. Nested reads go through
 * GameSession.Read and Game.Read, so their own rules apply inside.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GameSessionResponse : TAbstractBase, TBase {

    public GameSessionResponse() {
    }

    /// <summary>
    /// Neither argument is checked for null here; a null only fails later, in Write or GetHashCode.
    /// </summary>
    public GameSessionResponse(GameSession session, Game game) : this() {
      this.Session = session;
      this.Game = game;
    }

    public GameSession Session { get; set; }

    public Game Game { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_session = false;
      bool isset_game = false;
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
              Session.Read(iprot);
              isset_session = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Game = new Game();
              Game.Read(iprot);
              isset_game = true;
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
      // A field sent with the wrong wire type is skipped, so it counts as missing here. For
      // example, a game field arriving as a list throws even though ID 2 was seen.
      if (!isset_session)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_game)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameSessionResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "session";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      Session.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "game";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Game.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GameSessionResponse;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      return System.Object.Equals(Session, other.Session) && 
        System.Object.Equals(Game, other.Game);
    }

    /// <summary>
    /// Both properties are dereferenced, so hashing requires Session and Game to be set. The result
    /// is Session's hash times 397, wrapping on overflow, XOR Game's hash.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (Session.GetHashCode());
        hashcode = (hashcode * 397) ^ (Game.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Unlike Write and GetHashCode, this tolerates nulls and prints &lt;null&gt; for them.
    /// </summary>
    public override string ToString() {
      StringBuilder sb = new StringBuilder("GameSessionResponse(");
      sb.Append(", Session: ");
      sb.Append(Session== null ? "<null>" : Session.ToString());
      sb.Append(", Game: ");
      sb.Append(Game== null ? "<null>" : Game.ToString());
      sb.Append(")");
      return sb.ToString();
    }

  }

}
