/*
 * Defines the request and reply records for the action-history, link, unlink,
 * account-disassociation and authenticate calls of GameServiceInternal, and moves each one to and
 * from a Thrift protocol stream. Every record works the same way. Write emits a struct header,
 * then each non-null property as a numbered field, then a stop marker and a struct end. Read loops
 * over incoming fields until the stop marker, fills the properties whose ID and wire type match,
 * and skips everything else. Equals, GetHashCode and ToString look only at the properties. No
 * state is shared between instances.
 */
using System;
using System.Text;
using Thrift.Collections;
namespace Dalrovik.Beast.Games
{
  public partial class GameServiceInternal
  {
    public partial class GetGameActionHistory_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// Serializes the four optional request properties in field-ID order 1 to 4. A property that
      /// is null is left out entirely rather than written as an empty value, so a reader sees it as
      /// absent.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGameActionHistory_args");
        oprot.WriteStructBegin(struc);
        // One TField instance is reused for every field. Name, Type and ID are overwritten just
        // before each WriteFieldBegin, so those three assignments must stay ahead of that call in
        // every block.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (ClientVersion != null)
        {
          field.Name = "clientVersion";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          // The nested struct writes its own header, fields and stop marker into the same stream,
          // between this field's begin and end markers.
          ClientVersion.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Dst != null)
        {
          field.Name = "dst";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Dst.Write(oprot);
          oprot.WriteFieldEnd();
        }
        // EncodeAsJSON is a nullable bool. The null check here is what makes the .Value read below
        // safe, and a null flag is omitted instead of being sent as false.
        if (EncodeAsJSON != null)
        {
          field.Name = "encodeAsJSON";
          field.Type = Thrift.Protocol.TType.Bool;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(EncodeAsJSON.Value);
          oprot.WriteFieldEnd();
        }
        // PrettyPrintIndent is a nullable int written as a 32-bit field. Any int value, including
        // zero or a negative number, is sent unchanged; only null suppresses the field.
        if (PrettyPrintIndent != null)
        {
          field.Name = "prettyPrintIndent";
          field.Type = Thrift.Protocol.TType.I32;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteI32(PrettyPrintIndent.Value);
          oprot.WriteFieldEnd();
        }
        // The stop marker is what ends the field loop in the Read methods of this file, so it must
        // come after the last field and before WriteStructEnd.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      /// <summary>
      /// Two instances are equal when all four properties match, with null matching only null.
      /// Object.Equals compares the nested structs through their own Equals, and it compares the
      /// boxed nullable values by value.
      /// </summary>
      public override bool Equals(object that)
      {
        var other = that as GetGameActionHistory_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(ClientVersion, other.ClientVersion)
          && System.Object.Equals(Dst, other.Dst)
          && System.Object.Equals(EncodeAsJSON, other.EncodeAsJSON)
          && System.Object.Equals(PrettyPrintIndent, other.PrettyPrintIndent);
      }
      /// <summary>
      /// Each property in turn is folded in as hash = hash * 397 XOR part, with a null part
      /// counting as 0, and unchecked lets the multiplication wrap. For example, if only Dst is set
      /// and its hash is h, the steps give 0, then h, then h*397, then h*157609.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
          hashcode = (hashcode * 397) ^ (Dst != null ? Dst.GetHashCode() : 0);
          // For a nullable with a value, GetHashCode returns the hash of the underlying bool or
          // int, so this agrees with the value comparison done in Equals.
          hashcode = (hashcode * 397) ^ (EncodeAsJSON.HasValue ? EncodeAsJSON.GetHashCode() : 0);
          hashcode = (hashcode * 397) ^ (PrettyPrintIndent.HasValue ? PrettyPrintIndent.GetHashCode() : 0);
        }
        return hashcode;
      }
      /// <summary>
      /// Builds a one-line debug string such as "GetGameActionHistory_args(Dst: ..., EncodeAsJSON:
      /// True)". Null properties are omitted rather than printed as null.
      /// </summary>
      public override string ToString()
      {
        var __sb = new StringBuilder("GetGameActionHistory_args(");
        // __first stays true until the first field is printed, so a comma separator goes only
        // between printed fields and never leads the list.
        bool __first = true;
        if (ClientVersion != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ClientVersion: ");
          __sb.Append(ClientVersion== null ? "<null>" : ClientVersion.ToString());
        }
        if (Dst != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Dst: ");
          __sb.Append(Dst== null ? "<null>" : Dst.ToString());
        }
        if (EncodeAsJSON != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("EncodeAsJSON: ");
          // The nullable is boxed and printed through bool.ToString, which gives "True" or
          // "False".
          __sb.Append(EncodeAsJSON);
        }
        if (PrettyPrintIndent != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("PrettyPrintIndent: ");
          __sb.Append(PrettyPrintIndent);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }


    /// <summary>
    /// Reply record for the action-history call. Success carries the response at field 0 and Err
    /// carries a service error at field 1.
    /// </summary>
    public class GetGameActionHistory_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      public GetGameActionHistory_result() {
      }

      public GetActionHistoryResponse Success { get; set; }
      
      public Dalrovik.Beast.Core.ServiceError Err { get; set; }
      /// <summary>
      /// Reads fields until the stop marker. Each recognised field replaces the property with a
      /// freshly built object that then reads its own nested content. A property whose field never
      /// arrives keeps its current value, which is null on a new instance.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        // Fields may arrive in any order, and a repeated ID simply overwrites the earlier value,
        // because the loop dispatches each field independently.
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          {
            break;
          }
          switch (field.ID)
          {
            case 0:
              // The wire type is checked as well as the ID. A field 0 that arrives with a
              // different type is consumed and discarded, so the stream stays aligned for the
              // fields after it.
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Success = new GetActionHistoryResponse();
                Success.Read(iprot);
              }
              else
              {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              }
              else
              {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Unknown field IDs, such as those a peer with a newer schema might send, are skipped
            // by type, not rejected.
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Each ReadFieldBegin is closed by this ReadFieldEnd on every path, including skipped
          // fields, which keeps protocol nesting balanced.
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }
      /// <summary>
      /// Writes at most one field. Success takes precedence, so when both properties are set, Err
      /// is not written. When both are null, only the stop marker is emitted.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGameActionHistory_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Success != null)
        {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          this.Success.Write (oprot);
          oprot.WriteFieldEnd();
        }
        else if (this.Err != null)
        {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          this.Err.Write (oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      /// <summary>
      /// Equality covers both properties, even though Write sends at most one of them.
      /// </summary>
      public override bool Equals(object that)
      {
        var other = that as GetGameActionHistory_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Unlike the args records, null properties are skipped rather than mixed in as 0. With only
      /// Err set to hash e, the result is e. With both set, it is (s*397) XOR e.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          if (Success != null) hashcode = (hashcode * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          if (Err != null) hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      /// <summary>
      /// Prints only the non-null properties, so an empty reply prints as
      /// "GetGameActionHistory_result()".
      /// </summary>
      public override string ToString()
      {
        var __sb = new StringBuilder("GetGameActionHistory_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success== null ? "<null>" : Success.ToString());
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Request record for linking: the target game at field 1 and the list of object references to
    /// link at field 2.
    /// </summary>
    public class LinkGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      public LinkGame_args() {
      }

      public GameRef Dst { get; set; }

      public System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef> ToLink { get; set; }
      /// <summary>
      /// Same read loop as the other records. The list branch also checks that the incoming type is
      /// List before reading elements.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Dst = new GameRef();
                Dst.Read(iprot);
              }
              else
              {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.List)
              {
                // A fresh list is created on every read of field 2, replacing any earlier list
                // rather than appending to it.
                ToLink = new System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef>();
                Thrift.Protocol.TList list = iprot.ReadListBegin();
                // The element count comes from the list header. Each element is a new
                // ServiceObjectRef that reads itself, so a count of 0 yields an empty but non-null
                // list.
                for( int i = 0; i < list.Count; ++i )
                {
                  Dalrovik.Beast.Core.ServiceObjectRef elem = new Dalrovik.Beast.Core.ServiceObjectRef();
                  elem.Read(iprot);
                  ToLink.Add(elem);
                }
                iprot.ReadListEnd();
              }
              else
              {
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
      }
      /// <summary>
      /// Writes dst as field 1 and toLink as field 2, each only when non-null.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LinkGame_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Dst != null)
        {
          field.Name = "dst";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          this.Dst.Write (oprot);
          oprot.WriteFieldEnd();
        }
        // A non-null empty list is still written, as a list of 0 elements. That differs from null,
        // which omits field 2, and after a round trip Read keeps the two cases apart: an empty
        // list versus null.
        if (this.ToLink != null)
        {
          field.Name = "toLink";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          {
            // The list header records the element type as Struct and the count before any element.
            // A list changed during the loop would therefore disagree with the header already
            // written.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.ToLink.Count));
            foreach (Dalrovik.Beast.Core.ServiceObjectRef _iter14 in this.ToLink)
            {
              // Each element writes itself. A null entry in the list would throw here when its
              // Write is called.
              _iter14.Write (oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      public override bool Equals(object that)
      {
        var other = that as LinkGame_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // ToLink is compared element by element, and the hash below uses the list's contents, so
        // Equals and GetHashCode stay consistent.
        return System.Object.Equals(Dst, other.Dst)
          && TCollections.Equals(ToLink, other.ToLink);
      }

      /// <summary>
      /// TCollections.GetHashCode hashes the list by its contents. Two separately built lists with
      /// equal elements therefore give equal hashes, matching the content comparison in Equals.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (Dst != null ? Dst.GetHashCode() : 0);
          hashcode = (hashcode * 397) ^ (ToLink != null ? TCollections.GetHashCode(ToLink) : 0);
        }
        return hashcode;
      }

      public override string ToString()
      {
        var __sb = new StringBuilder("LinkGame_args(");
        bool __first = true;
        if (Dst != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Dst: ");
          __sb.Append(Dst== null ? "<null>" : Dst.ToString());
        }
        if (ToLink != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ToLink: ");
          // The list is appended through its own ToString, not element by element.
          __sb.Append(ToLink);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply record for linking: a list of object references at field 0, or a service error at
    /// field 1.
    /// </summary>
    public class LinkGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      public LinkGame_result() {
      }

      public System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef> Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }
      /// <summary>
      /// Field 0 must arrive as a List and field 1 as a Struct. Anything else, including mismatched
      /// types, is skipped.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          {
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.List)
              {
                Success = new System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef>();
                Thrift.Protocol.TList list = iprot.ReadListBegin();
                for( int i = 0; i < list.Count; ++i )
                {
                  Dalrovik.Beast.Core.ServiceObjectRef elem = new Dalrovik.Beast.Core.ServiceObjectRef();
                  elem.Read(iprot);
                  Success.Add(elem);
                }
                iprot.ReadListEnd();
              }
              else
              {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              }
              else
              {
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
      }
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("LinkGame_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // As in the other replies, a non-null Success wins and Err is written only when Success is
        // null. An empty Success list still counts as set and suppresses Err.
        if (this.Success != null)
        {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.Success.Count));
            foreach (Dalrovik.Beast.Core.ServiceObjectRef _iter25 in this.Success)
            {
              _iter25.Write (oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        else if (this.Err != null)
        {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          this.Err.Write (oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      /// <summary>
      /// Success is compared by list contents through TCollections, and Err through its own Equals.
      /// </summary>
      public override bool Equals(object that)
      {
        var other = that as LinkGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return TCollections.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Null properties contribute nothing. A reply holding only a list with content hash s hashes
      /// to s itself.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          if (Success != null) hashcode = (hashcode * 397) ^ (Success != null ? TCollections.GetHashCode(Success) : 0);
          if (Err != null) hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString()
      {
        var __sb = new StringBuilder("LinkGame_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          // Like the other list fields, the list is appended as an object through its own
          // ToString.
          __sb.Append(Success);
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request record for unlinking, laid out like the link request: the target game at field 1 and
    /// the references to remove at field 2.
    /// </summary>
    public class UnlinkGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      public UnlinkGame_args() {
      }

      public GameRef Dst { get; set; }

      public System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef> ToUnlink { get; set; }
      /// <summary>
      /// Each arrival of field 2 rebuilds ToUnlink from scratch, with its size taken from the list
      /// header.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Dst = new GameRef();
                Dst.Read(iprot);
              }
              else
              {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.List)
              {
                ToUnlink = new System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef>();
                Thrift.Protocol.TList list = iprot.ReadListBegin();
                for( int i = 0; i < list.Count; ++i )
                {
                  Dalrovik.Beast.Core.ServiceObjectRef elem = new Dalrovik.Beast.Core.ServiceObjectRef();
                  elem.Read(iprot);
                  ToUnlink.Add(elem);
                }
                iprot.ReadListEnd();
              }
              else
              {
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
      }
      /// <summary>
      /// Writes dst, then toUnlink, each only when non-null. An empty ToUnlink is sent as a
      /// zero-length list, not omitted.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UnlinkGame_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Dst != null)
        {
          field.Name = "dst";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          this.Dst.Write (oprot);
          oprot.WriteFieldEnd();
        }
        if (this.ToUnlink != null)
        {
          field.Name = "toUnlink";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          {
            // The element count is fixed in the header before the elements are written.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.ToUnlink.Count));
            foreach (Dalrovik.Beast.Core.ServiceObjectRef _iter31 in this.ToUnlink)
            {
              _iter31.Write (oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      public override bool Equals(object that)
      {
        var other = that as UnlinkGame_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // ToUnlink is compared by list contents, not by reference.
        return System.Object.Equals(Dst, other.Dst)
          && TCollections.Equals(ToUnlink, other.ToUnlink);
      }

      /// <summary>
      /// Folds Dst and then the list contents. With only ToUnlink set, with content hash u, the
      /// result is u, because the first step yields 0*397 XOR 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (Dst != null ? Dst.GetHashCode() : 0);
          hashcode = (hashcode * 397) ^ (ToUnlink != null ? TCollections.GetHashCode(ToUnlink) : 0);
        }
        return hashcode;
      }

      public override string ToString()
      {
        var __sb = new StringBuilder("UnlinkGame_args(");
        bool __first = true;
        if (Dst != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Dst: ");
          __sb.Append(Dst== null ? "<null>" : Dst.ToString());
        }
        if (ToUnlink != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ToUnlink: ");
          // The list is printed through its own ToString, as in the link request.
          __sb.Append(ToUnlink);
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply record for unlinking: the references at field 0 or an error at field 1, with the same
    /// read and write rules as the link reply.
    /// </summary>
    public class UnlinkGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      public UnlinkGame_result() {
      }

      public System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef> Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }
      /// <summary>
      /// A field 0 that is not a List, or a field 1 that is not a Struct, is consumed and ignored.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          {
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.List)
              {
                Success = new System.Collections.Generic.List<Dalrovik.Beast.Core.ServiceObjectRef>();
                Thrift.Protocol.TList list = iprot.ReadListBegin();
                for( int i = 0; i < list.Count; ++i )
                {
                  Dalrovik.Beast.Core.ServiceObjectRef elem = new Dalrovik.Beast.Core.ServiceObjectRef();
                  elem.Read(iprot);
                  Success.Add(elem);
                }
                iprot.ReadListEnd();
              }
              else
              {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              }
              else
              {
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
      }
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UnlinkGame_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        // Success has priority over Err when writing, so a reply carrying both loses Err on the
        // wire.
        if (this.Success != null)
        {
          field.Name = "Success";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          {
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.Success.Count));
            foreach (Dalrovik.Beast.Core.ServiceObjectRef _iter37 in this.Success)
            {
              _iter37.Write (oprot);
            }
            oprot.WriteListEnd();
          }
          oprot.WriteFieldEnd();
        }
        else if (this.Err != null)
        {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          this.Err.Write (oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      /// <summary>
      /// Equals uses content comparison for the list and Equals for the error.
      /// </summary>
      public override bool Equals(object that)
      {
        var other = that as UnlinkGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return TCollections.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// Only non-null properties are folded in, so an all-null reply hashes to 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          if (Success != null) hashcode = (hashcode * 397) ^ (Success != null ? TCollections.GetHashCode(Success) : 0);
          if (Err != null) hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString()
      {
        var __sb = new StringBuilder("UnlinkGame_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request record that carries only the target game, at field 1.
    /// </summary>
    public class DisassociateAccountLinkages_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      public DisassociateAccountLinkages_args() {
      }

      public GameRef Dst { get; set; }
      /// <summary>
      /// The only accepted field is 1 as a Struct. Every other field is skipped, so an empty struct
      /// leaves Dst null.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Dst = new GameRef();
                Dst.Read(iprot);
              }
              else
              {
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
      }
      /// <summary>
      /// When Dst is null, the output is an empty struct: a header followed immediately by the stop
      /// marker.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DisassociateAccountLinkages_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Dst != null)
        {
          field.Name = "dst";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          this.Dst.Write (oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      public override bool Equals(object that)
      {
        var other = that as DisassociateAccountLinkages_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Dst, other.Dst);
      }

      /// <summary>
      /// With one property, the result is just Dst's hash, since 0*397 XOR h is h; a null Dst gives
      /// 0.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          hashcode = (hashcode * 397) ^ (Dst != null ? Dst.GetHashCode() : 0);
        }
        return hashcode;
      }

      public override string ToString()
      {
        var __sb = new StringBuilder("DisassociateAccountLinkages_args(");
        bool __first = true;
        if (Dst != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Dst: ");
          __sb.Append(Dst== null ? "<null>" : Dst.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Reply record that has no success value, only an optional error at field 1. An absent Err
    /// therefore means the reply carries no error.
    /// </summary>
    public class DisassociateAccountLinkages_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      public DisassociateAccountLinkages_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }
      /// <summary>
      /// There is no case for field 0, so a field 0 sent by a peer falls to the default branch and
      /// is skipped.
      /// </summary>
      public void Read(Thrift.Protocol.TProtocol iprot)
      {
        iprot.ReadStructBegin();
        while (true)
        {
          Thrift.Protocol.TField field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop)
          {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct)
              {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              }
              else
              {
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
      }
      /// <summary>
      /// When Err is null, this writes a header and a stop marker only, which reads back as a reply
      /// with no error.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot)
      {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DisassociateAccountLinkages_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();

        if (this.Err != null)
        {
          field.Name = "Err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          this.Err.Write (oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }
      public override bool Equals(object that)
      {
        var other = that as DisassociateAccountLinkages_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// An absent error hashes to 0. Otherwise the result equals Err's own hash.
      /// </summary>
      public override int GetHashCode() {
        int hashcode = 0;
        unchecked {
          if (Err != null) hashcode = (hashcode * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hashcode;
      }

      /// <summary>
      /// Prints "DisassociateAccountLinkages_result()" when there is no error.
      /// </summary>
      public override string ToString()
      {
        var __sb = new StringBuilder("DisassociateAccountLinkages_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err== null ? "<null>" : Err.ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    public partial class Authenticate_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
    {
      /// <summary>
      /// The constructor sets nothing, so all three properties start as null.
      /// </summary>
      public Authenticate_args()
      {
      }

      public GameRef Ref { get; set; }

      /// <summary>
      /// Auth holds a list rather than a single entry. Null and empty are separate states that
      /// callers may need to handle.
      /// </summary>
      public System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn> Auth { get; set; }

      public string AuthToken { get; set; }
    }
  }
}
