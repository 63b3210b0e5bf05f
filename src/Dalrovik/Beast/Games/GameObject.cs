/*
 * A named entry whose content is an opaque byte array, serialized as a Thrift struct with two
 * required fields. Read fails with INVALID_DATA unless both the name and the bytes arrive as
 * String-typed fields, and Write emits both unconditionally.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  /// <summary>
  ///* A game object is a root PNode object, which may in-turn reference other objects.
  /// *</summary>
  public class GameObject : TAbstractBase, TBase
  {

    public GameObject()
    {
    }

    /// <summary>
    /// Stores the given array reference itself, so later changes the caller makes to that array
    /// show through this object.
    /// </summary>
    public GameObject(string name, byte[] encodedPTree) : this()
    {
      this.Name = name;
      this.EncodedPTree = encodedPTree;
    }

    /// <summary>
    /// Local name for the object.
    /// </summary>
    public string Name
    {
      get;
      set;
    }

    /// <summary>
    /// Field 2; carried on the wire as Thrift binary, which shares the String wire type.
    /// </summary>
    public byte[] EncodedPTree
    {
      get;
      set;
    }

    public void Read (TProtocol iprot)
    {
      bool isset_Name = false;
      bool isset_EncodedPTree = false;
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
            if (field.Type == TType.String) {
              this.Name = iprot.ReadString();
              isset_Name = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              // ReadBinary rather than ReadString keeps the bytes as they are, with no text
              // decoding.
              this.EncodedPTree = iprot.ReadBinary();
              isset_EncodedPTree = true;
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
      if (!isset_Name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_EncodedPTree)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GameObject");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "name";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.Name);
      oprot.WriteFieldEnd();
      field.Name = "encodedPTree";
      // Binary data is declared as TType.String; WriteBinary below writes the raw bytes.
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBinary(this.EncodedPTree);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that)
    {
      var other = that as GameObject;
      if (other == null)
        return false;
      if (ReferenceEquals(this, other))
        return true;
      // Bytes are compared element by element through TCollections, so two separate arrays with
      // equal contents count as equal.
      return System.Object.Equals(Name, other.Name)
        && TCollections.Equals(EncodedPTree, other.EncodedPTree);
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Neither property is null-checked, so both must be set before hashing.
        hashcode = (hashcode * 397) ^ (Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (TCollections.GetHashCode(EncodedPTree));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new StringBuilder("GameObject(");
      __sb.Append(", Name: ");
      __sb.Append(this.Name);
      __sb.Append(", EncodedPTree: ");
      __sb.Append(this.EncodedPTree);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
