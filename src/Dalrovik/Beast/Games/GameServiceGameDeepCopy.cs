/*
 * Carries a game's participating accounts, its model, per-account state objects and an optional
 * presence, and moves them to and from a Thrift protocol stream. Read fills the properties from an
 * incoming struct and rejects input that lacks any of the first three fields. Write emits the
 * fields in ID order 1 to 4 and leaves out presence when it is null. Equals and GetHashCode work
 * over the same four properties, with the two lists compared and hashed through TCollections.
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
  /// Data objects associated with a game required by the service.
  /// </summary>
  public class GameServiceGameDeepCopy : TAbstractBase, TBase
  {

    /// <summary>
    /// Leaves every property null, so Read or the setters must fill Accounts, Model and States
    /// before Write or GetHashCode is called.
    /// </summary>
    public GameServiceGameDeepCopy() {
    }

    /// <summary>
    /// Stores the given references as they are, so later changes to the caller's lists show up in
    /// this object too.
    /// </summary>
    public GameServiceGameDeepCopy(List<Dalrovik.Beast.Accounts.Account> accounts, GameModel model, List<GameObject> states) : this() {
      this.Accounts = accounts;
      this.Model = model;
      this.States = states;
    }

    /// <summary>
    /// A list of accounts that participate in the game
    /// </summary>
    public List<Dalrovik.Beast.Accounts.Account> Accounts { get; set; }

    /// <summary>
    /// The model managed by the game service for clients.
    /// </summary>
    public GameModel Model { get; set; }

    /// <summary>
    /// The list of game state objects for each account
    /// </summary>
    public List<GameObject> States { get; set; }

    /// <summary>
    /// The presence for the game copied from the instance.
    /// </summary>
    public GamePresence Presence { get; set; }

    public void Read (TProtocol iprot)
    {
      // Presence has no flag because field 4 is optional.
      bool isset_accounts = false;
      bool isset_model = false;
      bool isset_states = false;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields may arrive in any order, and the loop runs until the Stop marker.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.List) {
              {
                // Each occurrence of field 1 starts a fresh list, so if the field repeats, only
                // the last occurrence's elements are kept.
                Accounts = new List<Dalrovik.Beast.Accounts.Account>();
                TList _list20 = iprot.ReadListBegin();
                for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
                {
                  Dalrovik.Beast.Accounts.Account _elem22;
                  _elem22 = new Dalrovik.Beast.Accounts.Account();
                  _elem22.Read(iprot);
                  Accounts.Add(_elem22);
                }
                iprot.ReadListEnd();
              }
              isset_accounts = true;
            } else { 
              // A known ID with the wrong wire type is skipped, which leaves its flag false and
              // makes the check after the loop throw.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Model = new GameModel();
              Model.Read(iprot);
              isset_model = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                States = new List<GameObject>();
                TList _list23 = iprot.ReadListBegin();
                for( int _i24 = 0; _i24 < _list23.Count; ++_i24)
                {
                  GameObject _elem25;
                  _elem25 = new GameObject();
                  _elem25.Read(iprot);
                  States.Add(_elem25);
                }
                iprot.ReadListEnd();
              }
              isset_states = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Presence is not cleared when field 4 is absent, so reading into a reused instance
          // keeps its earlier Presence.
          case 4:
            if (field.Type == TType.Struct) {
              Presence = new GamePresence();
              Presence.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so a struct carrying extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after the whole struct is consumed. For example, input holding
      // accounts and states but no model throws, yet Accounts and States have already been
      // assigned.
      if (!isset_accounts)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_model)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_states)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Accounts, Model and States are used without null checks, so a missing one throws after some
    /// output has already been written to oprot.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameServiceGameDeepCopy");
      oprot.WriteStructBegin(struc);
      // One TField is reused, with name, type and ID reset before each field.
      TField field = new TField();
      field.Name = "accounts";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The list header gives the element type and count before the elements, and the reader
        // loops on that count.
        oprot.WriteListBegin(new TList(TType.Struct, Accounts.Count));
        foreach (Dalrovik.Beast.Accounts.Account _iter26 in Accounts)
        {
          _iter26.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "model";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      Model.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "states";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, States.Count));
        foreach (GameObject _iter27 in States)
        {
          _iter27.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      // When Presence is null, field 4 is left out entirely and a reader sees only fields 1 to 3.
      if (Presence != null) {
        field.Name = "presence";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Presence.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the reading loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as GameServiceGameDeepCopy;
      // Null or an object of another type compares unequal.
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Accounts and States are compared element by element, while Model uses its own Equals.
      return TCollections.Equals(Accounts, other.Accounts)
        && System.Object.Equals(Model, other.Model)
        && TCollections.Equals(States, other.States)
        && System.Object.Equals(Presence, other.Presence);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      // Starting from 0, the first step yields the Accounts hash unchanged. Each later step
      // multiplies the running value by 397 and XORs in the next hash, and a null Presence
      // contributes 0.
      hashcode = (hashcode * 397) ^ TCollections.GetHashCode(Accounts);
      // Model is dereferenced directly, so hashing an instance with it left null throws.
      hashcode = (hashcode * 397) ^ Model.GetHashCode();
      hashcode = (hashcode * 397) ^ TCollections.GetHashCode(States);
      hashcode = (hashcode * 397) ^ (Presence != null ? Presence.GetHashCode() : 0);
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("GameServiceGameDeepCopy(");
      __sb.Append(", Accounts: ");
      // Append(object) uses the list's own ToString, so elements are not printed one by one.
      __sb.Append(Accounts);
      __sb.Append(", Model: ");
      __sb.Append(Model);
      __sb.Append(", States: ");
      __sb.Append(States);
      if (Presence != null) {
        __sb.Append(", Presence: ");
        __sb.Append(Presence);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
