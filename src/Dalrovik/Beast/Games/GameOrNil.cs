/*
 * Wraps an optional Game so that "no game" can be carried as a struct of its own. When Game is
 * null, Write emits an empty struct and Read leaves Game null, so the absence round-trips without
 * any error.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
public class GameOrNil : TAbstractBase, TBase {

    public GameOrNil() { }

    public Game Game
    {
      get;
      set;
    }

    /// <summary>
    /// Unlike Game, this Read has no required fields: an empty struct is accepted and leaves Game
    /// unchanged.
    /// </summary>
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
              // A new Game replaces any existing one; Game.Read throws if the nested struct lacks
              // any of its required fields.
              Game = new Game();
              Game.Read(iprot);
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
      TStruct struc = new TStruct("GameOrNil");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Leaving the field out when Game is null is how the empty case is encoded.
      if (Game != null) {
        field.Name = "game";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Game.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GameOrNil;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return System.Object.Equals(Game, other.Game);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((Game == null) ? 0 : Game.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GameOrNil(");
      // __first decides whether a separator is needed; with a single optional field it is still
      // true when checked.
      bool __first = true;
      if (Game != null) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Game: ");
        __sb.Append(Game== null ? "<null>" : Game.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
