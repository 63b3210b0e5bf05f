/*
 * Bundles an exported game into one Thrift struct: the reference the game had when exported, the
 * game's own copy, a map of per-service copies keyed by string, and the export time. Read accepts
 * the fields in any order, fills those four properties, and throws INVALID_DATA if any of them is
 * missing or arrived with the wrong wire type. Write always emits all four in ID order, so each
 * must be set first. Equals and GetHashCode compare by value, with the map handled by
 * TCollections.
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
  /// <summary>
  ///* This is what a game export creates, importantly we must include:
  /// * 1. The full game data, so that the object tree remains consistent across games
  /// * 2. A copy of all opaque service data attached to the game, in-case the service
  /// * requires it for linking between games.
  /// *</summary>
  public class GameDeepCopy : TAbstractBase, TBase
  {

    public GameDeepCopy()
    {
    }

    /// <summary>
    /// Sets all four fields that Read requires, which are also the four Write emits without
    /// checking.
    /// </summary>
    public GameDeepCopy(Dalrovik.Beast.Games.GameRef originalRef, Dalrovik.Beast.Games.GameServiceGameDeepCopy game, Dictionary<string, ServiceGameDeepCopy> serviceData, Dalrovik.Beast.Core.Timestamp exportTime) : this()
    {
      this.OriginalRef = originalRef;
      this.Game = game;
      this.ServiceData = serviceData;
      this.ExportTime = exportTime;
    }

    public Dalrovik.Beast.Games.GameRef OriginalRef
    {
      get;
      set;
    }

    public GameServiceGameDeepCopy Game
    {
      get;
      set;
    }

    /// <summary>
    /// Field 3, a map from string key to ServiceGameDeepCopy; keys are unique because it is a
    /// Dictionary.
    /// </summary>
    public Dictionary<string, Dalrovik.Beast.Games.ServiceGameDeepCopy> ServiceData
    {
      get;
      set;
    }

    public Dalrovik.Beast.Core.Timestamp ExportTime
    {
      get;
      set;
    }

    /// <summary>
    /// Decodes one GameDeepCopy from iprot, overwriting properties as each known field arrives and
    /// skipping unknown IDs.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_OriginalRef = false;
      bool isset_Game = false;
      bool isset_ServiceData = false;
      bool isset_ExportTime = false;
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
              this.OriginalRef = new Dalrovik.Beast.Games.GameRef();
              this.OriginalRef.Read(iprot);
              isset_OriginalRef = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              this.Game = new Dalrovik.Beast.Games.GameServiceGameDeepCopy();
              this.Game.Read(iprot);
              isset_Game = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                this.ServiceData = new Dictionary<string, Dalrovik.Beast.Games.ServiceGameDeepCopy>();
                // The map header gives the entry count; each entry is a string key followed by a
                // nested struct that reads itself.
                TMap _map10 = iprot.ReadMapBegin();
                for( int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  string _key12;
                  Dalrovik.Beast.Games.ServiceGameDeepCopy _val13;
                  _key12 = iprot.ReadString();
                  _val13 = new Dalrovik.Beast.Games.ServiceGameDeepCopy();
                  _val13.Read(iprot);
                  // Indexer assignment rather than Add means a repeated key does not throw: the
                  // later value replaces the earlier one, so two entries keyed "a" leave a single
                  // entry.
                  this.ServiceData[_key12] = _val13;
                }
                iprot.ReadMapEnd();
              }
              isset_ServiceData = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              this.ExportTime = new Dalrovik.Beast.Core.Timestamp();
              this.ExportTime.Read(iprot);
              isset_ExportTime = true;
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
      // Checked only after ReadStructEnd, so a failing read still consumes the whole struct, and
      // the properties already filled stay set on this instance.
      if (!isset_OriginalRef)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_Game)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ServiceData)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ExportTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameDeepCopy");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "originalRef";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.OriginalRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "game";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      this.Game.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "serviceData";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header records key type String, value type Struct and the current entry count; each
        // key is then written followed by its value, in the Dictionary's enumeration order.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, this.ServiceData.Count));
        foreach (string _iter14 in this.ServiceData.Keys)
        {
          oprot.WriteString(_iter14);
          this.ServiceData[_iter14].Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "exportTime";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      this.ExportTime.Write(oprot);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as GameDeepCopy;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // TCollections compares the map by contents; the other three properties use null-tolerant
      // Object.Equals.
      return System.Object.Equals(OriginalRef, other.OriginalRef)
        && System.Object.Equals(Game, other.Game)
        && TCollections.Equals(ServiceData, other.ServiceData)
        && System.Object.Equals(ExportTime, other.ExportTime);
    }

    /// <summary>
    /// Same multiply-by-397-and-XOR fold as Game; all four properties are hashed without null
    /// checks, so they must be set first.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ OriginalRef.GetHashCode();
        hashcode = (hashcode * 397) ^ (Game.GetHashCode());
        hashcode = (hashcode * 397) ^ TCollections.GetHashCode(ServiceData);
        hashcode = (hashcode * 397) ^ (ExportTime.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("GameDeepCopy(");
      __sb.Append(", OriginalRef: ");
      __sb.Append(this.OriginalRef== null ? "<null>" : this.OriginalRef.ToString());
      __sb.Append(", Game: ");
      __sb.Append(this.Game== null ? "<null>" : this.Game.ToString());
      __sb.Append(", ServiceData: ");
      __sb.Append(this.ServiceData);
      __sb.Append(", ExportTime: ");
      __sb.Append(this.ExportTime== null ? "<null>" : this.ExportTime.ToString());
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
