/*
 * Market is a Thrift struct holding a game reference, a list of items, a change sequence, an
 * optional capacity and an optional market name. Read takes fields from a protocol by ID, skips
 * unknown or mistyped fields, and throws if any of the first three fields never arrived. Write
 * always emits fields 1 to 3, emits fields 4 and 5 only when they are non-null, and then writes a
 * stop marker. Equals and GetHashCode compare all five properties by value, and ToString prints
 * the optional ones only when they are set.
 */
namespace Dalrovik.Beast.TradeMarket {
  public class Market : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    public Market() {
    }

    /// <summary>
    /// Sets only the three fields that Read requires, so Capacity and MarketName stay null and
    /// Write leaves them out.
    /// </summary>
    public Market(Dalrovik.Beast.Games.GameRef gameRef, System.Collections.Generic.List<Item> items, long changeSequence) : this() {
      this.GameRef = gameRef;
      this.Items = items;
      this.ChangeSequence = changeSequence;
    }

    /// <summary>
    /// The unique identifier of the game the item belong to.
    /// </summary>
    public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

    /// <summary>
    /// The actual items that exists in the game
    /// </summary>
    public System.Collections.Generic.List<Item> Items { get; set; }

    /// <summary>
    /// A sequence of numbers that is incremented every time - An increment indicates an item have been added or removed.
    /// </summary>
    public long ChangeSequence { get; set; }

    /// <summary>
    /// The max number of items used in the calculations
    /// </summary>
    public int? Capacity { get; set; }

    /// <summary>
    /// The market name
    /// </summary>
    public string MarketName { get; set; }

    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These flags track only the required fields. Optional fields need no flag because null
      // already means absent.
      bool isset_gameRef = false;
      bool isset_items = false;
      bool isset_changeSequence = false;
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields can arrive in any order. The loop runs until the Stop marker that Write emits
        // last.
        Thrift.Protocol.TField field = iprot.ReadFieldBegin();
        if (field.Type == Thrift.Protocol.TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field is accepted only when its wire type matches. On a mismatch the value is
            // skipped, so the property keeps its old value and its flag stays false.
            if (field.Type == Thrift.Protocol.TType.Struct) {
              // Each occurrence builds a new GameRef, so if field 1 appears twice the last one
              // wins.
              GameRef = new Dalrovik.Beast.Games.GameRef();
              GameRef.Read(iprot);
              isset_gameRef = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == Thrift.Protocol.TType.List) {
              {
                // Replaces the list instead of appending to it. The element count comes from the
                // list header, and each element is read as a whole Item struct in stream order.
                Items = new System.Collections.Generic.List<Item>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Item _elem2;
                  _elem2 = new Item();
                  _elem2.Read(iprot);
                  Items.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
              isset_items = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == Thrift.Protocol.TType.I64) {
              ChangeSequence = iprot.ReadI64();
              isset_changeSequence = true;
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // Capacity is nullable, so a stream without field 4 leaves it null.
            if (field.Type == Thrift.Protocol.TType.I32) {
              Capacity = iprot.ReadI32();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == Thrift.Protocol.TType.String) {
              MarketName = iprot.ReadString();
            } else { 
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so data that carries extra fields still reads.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Runs after the struct end. For example, if field 2 arrives as I32, it is skipped,
      // isset_items stays false, and INVALID_DATA is thrown, while the properties already read
      // remain set.
      if (!isset_gameRef)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_items)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
      if (!isset_changeSequence)
        throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Each field ID and type here must match the cases in Read, or the data will be skipped when
    /// it is read back.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Market");
      oprot.WriteStructBegin(struc);
      Thrift.Protocol.TField field = new Thrift.Protocol.TField();
      field.Name = "gameRef";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      GameRef.Write(oprot);
      oprot.WriteFieldEnd();
      field.Name = "items";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The header declares the element type Struct and Items.Count, which is the count the Read
        // loop iterates over.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Items.Count));
        foreach (Item _iter3 in Items)
        {
          _iter3.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
      field.Name = "changeSequence";
      field.Type = Thrift.Protocol.TType.I64;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(ChangeSequence);
      oprot.WriteFieldEnd();
      // Null optionals are not written, so a round trip keeps them null instead of turning them
      // into 0 or an empty string.
      if (Capacity != null) {
        field.Name = "capacity";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Capacity);
        oprot.WriteFieldEnd();
      }
      if (MarketName != null) {
        field.Name = "marketName";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MarketName);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Market;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Items are compared element by element through TCollections. Capacity null and Capacity 0
      // are not equal.
      return System.Object.Equals(this.GameRef, other.GameRef)
        && Thrift.Collections.TCollections.Equals(this.Items, other.Items)
        && System.Object.Equals(this.ChangeSequence, other.ChangeSequence)
        && System.Object.Equals(this.Capacity, other.Capacity)
        && System.Object.Equals(this.MarketName, other.MarketName);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next property. unchecked lets the
        // multiplication wrap on overflow instead of throwing. A null Capacity contributes 0.
        hashcode = (hashcode * 397) ^ (GameRef.GetHashCode());
        hashcode = (hashcode * 397) ^ (Thrift.Collections.TCollections.GetHashCode(Items));
        hashcode = (hashcode * 397) ^ (ChangeSequence.GetHashCode());
        hashcode = (hashcode * 397) ^ (Capacity.GetHashCode());
        hashcode = (hashcode * 397) ^ ((MarketName != null) ? MarketName.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new System.Text.StringBuilder("Market(");
      __sb.Append(", GameRef: ");
      __sb.Append(GameRef== null ? "<null>" : GameRef.ToString());
      __sb.Append(", Items: ");
      __sb.Append(Items);
      __sb.Append(", ChangeSequence: ");
      __sb.Append(ChangeSequence);
      // Optional fields appear only when set, which mirrors what Write sends.
      if (Capacity != null) {
        __sb.Append(", Capacity: ");
        __sb.Append(Capacity);
      }
      if (MarketName != null) {
        __sb.Append(", MarketName: ");
        __sb.Append(MarketName);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
