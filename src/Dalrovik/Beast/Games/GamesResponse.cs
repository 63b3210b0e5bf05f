/*
 * Carries a list of GameOrNil entries over a Thrift protocol. Read requires field 1 as a list,
 * builds each element through GameOrNil.Read, and throws TProtocolException with INVALID_DATA if
 * the list never arrived. Write requires Games to be non-null because it reads Games.Count for the
 * list header.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public class GamesResponse : TAbstractBase, TBase {

    public GamesResponse() {
    }

    public GamesResponse(List<GameOrNil> games) : this() {
      this.Games = games;
    }

    public List<GameOrNil> Games { get; set; }

    public void Read (TProtocol iprot)
    {
      bool isset_games = false;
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
            if (field.Type == TType.List) {
              {
                // The list is rebuilt on each Read, with elements appended in wire order, so
                // positions match the sender's list.
                Games = new List<GameOrNil>();
                TList gamesList = iprot.ReadListBegin();
                for( int gameIndex = 0; gameIndex < gamesList.Count; ++gameIndex)
                {
                  GameOrNil gameElem;
                  gameElem = new GameOrNil();
                  gameElem.Read(iprot);
                  Games.Add(gameElem);
                }
                iprot.ReadListEnd();
              }
              // Set even for a zero-length list, so an empty Games is valid and only a missing or
              // mistyped field fails.
              isset_games = true;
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
      if (!isset_games)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GamesResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "games";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // Each GameOrNil element is written in list order as a struct. Each element must itself be
        // non-null, since Write is called on it directly.
        oprot.WriteListBegin(new TList(TType.Struct, Games.Count));
        foreach (GameOrNil gameItem in Games)
        {
          gameItem.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GamesResponse;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;

      // TCollections compares the two lists rather than their references, and
      // TCollections.GetHashCode below hashes the same list.
      return TCollections.Equals(Games, other.Games);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(Games));
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder sb = new StringBuilder("GamesResponse(");
      sb.Append(", Games: ");
      // Appends the list object itself, so the output names the list type instead of the games.
      sb.Append(Games);
      sb.Append(")");
      return sb.ToString();
    }

  }

}
