/*
 * Serves the internal game-service calls over Thrift and defines their argument and result
 * structs. Each Processor *_Process method reads its call's _args struct and closes the incoming
 * message. It then invokes the matching iface_ method. It stores either the return value or a
 * caught ServiceError in the call's _result struct, writes that struct as a Reply under the
 * request's seqid, and flushes. Every struct reads fields by ID, skips unknown or mistyped ones,
 * writes only non-null properties, and compares and hashes by property values. Results put the
 * return value at field 0 and the error at field 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Games
{
  public partial class GameServiceInternal {
    public partial class Processor : Thrift.TProcessor {
      /// <summary>
      /// Every *_Process method below has exactly this shape (sequence ID, input protocol, output
      /// protocol), so any of them can be held and invoked through this one delegate type.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);

      /// <summary>
      /// Handles one call in a fixed order: read the args, end the incoming message, run the
      /// handler, then write the reply. Only ServiceError is caught and turned into result.Err. Any
      /// other exception leaves this method before anything is written, so no Reply goes out for
      /// that seqid.
      /// </summary>
      public void CompactGameState_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new CompactGameState_args();
        args.Read(iprot);
        // The incoming message is closed before the handler runs, so the input side is finished
        // even if the handler then throws.
        iprot.ReadMessageEnd();
        var result = new CompactGameState_result();
        try
        {
          // Ref and Options are passed exactly as read. Either may be null if the sender left it
          // out, because CompactGameState_args.Read requires neither.
          iface_.CompactGameState(args.Ref, args.Options);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          // The caught error object itself goes into the result, so its own fields are what the
          // caller receives in field 1 of the reply.
          result.Err = err;
        }
        // The reply carries the same call name and the incoming seqid, which is how the caller
        // pairs it with its request.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CompactGameState", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushing pushes the reply onto the transport. Without it, a buffering transport could
        // hold the reply back.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Follows the same sequence as CompactGameState_Process, but passes only the game ref and no
      /// options. As a void call, a successful reply holds a result struct with nothing but the
      /// Stop marker.
      /// </summary>
      public void CompactGameStateAndTruncateHistory_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new CompactGameStateAndTruncateHistory_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        // Err starts null and stays null on success. For a void call, the absence of field 1 is
        // the only signal that the handler completed.
        var result = new CompactGameStateAndTruncateHistory_result();
        try
        {
          iface_.CompactGameStateAndTruncateHistory(args.Ref);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("CompactGameStateAndTruncateHistory", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reads one game ref and forwards it to iface_.IncrementCacheVersion. The reply carries only
      /// the error slot, which is filled when the handler throws ServiceError.
      /// </summary>
      public void IncrementCacheVersion_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new IncrementCacheVersion_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new IncrementCacheVersion_result();
        try
        {
          iface_.IncrementCacheVersion(args.Ref);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("IncrementCacheVersion", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Unlike the void calls above, this call returns a value: the handler's long is stored in
      /// result.Success and written as field 0 of the reply.
      /// </summary>
      public void GetCurrentActionSequenceId_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new GetCurrentActionSequenceId_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new GetCurrentActionSequenceId_result();
        try
        {
          // Success is assigned only if the handler returns. If it throws ServiceError, Success
          // keeps its null default, and the reply carries field 1 but not field 0.
          result.Success = iface_.GetCurrentActionSequenceId(args.GameRef);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("GetCurrentActionSequenceId", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the whole FindGamesRequest struct through unchanged and sends back the
      /// FindGamesResponse that the handler returns.
      /// </summary>
      public void FindGames_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new FindGames_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new FindGames_result();
        try
        {
          // If the handler returns null without throwing, both Success and Err stay null, and the
          // reply contains neither field 0 nor field 1.
          result.Success = iface_.FindGames(args.Request);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("FindGames", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Forwards the game ref to iface_.IndexGame. This is a void call, so the reply holds only an
      /// optional error.
      /// </summary>
      public void IndexGame_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new IndexGame_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new IndexGame_result();
        try
        {
          iface_.IndexGame(args.Ref);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("IndexGame", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The call takes no parameters, but its empty args struct is still read. This moves the
      /// input protocol past it, including any fields the sender added, before the message end is
      /// read.
      /// </summary>
      public void DeleteIndex_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new DeleteIndex_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new DeleteIndex_result();
        try
        {
          iface_.DeleteIndex();
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("DeleteIndex", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reads a game ref from field 1 of RemoveAgeCheqPin_args and hands it to the handler. Only a
      /// ServiceError from the handler reaches the reply.
      /// </summary>
      public void RemoveAgeCheqPin_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new RemoveAgeCheqPin_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new RemoveAgeCheqPin_result();
        try
        {
          iface_.RemoveAgeCheqPin(args.GameRef);
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("RemoveAgeCheqPin", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Takes no arguments and returns nothing. A reply with an empty result means the handler
      /// returned normally; a reply with field 1 carries the ServiceError it threw.
      /// </summary>
      public void HealthCheck_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        var args = new HealthCheck_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        var result = new HealthCheck_result();
        try
        {
          // Only the outcome of this call matters: it either returns normally or throws
          // ServiceError, which becomes result.Err.
          iface_.HealthCheck();
        }
        catch (Dalrovik.Beast.Core.ServiceError err)
        {
          result.Err = err;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("HealthCheck", Thrift.Protocol.TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
    }

    public partial class GetGameActionHistory_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      /// <summary>
      /// All properties stay null until Read or a setter assigns them, and Read requires none of
      /// them.
      /// </summary>
      public GetGameActionHistory_args() {
      }

      public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

      public Dalrovik.Beast.Games.GameRef Dst { get; set; }

      /// <summary>
      /// Nullable so that a missing flag is distinct from false. Read leaves it null unless field 3
      /// arrives as a Bool.
      /// </summary>
      public bool? EncodeAsJSON { get; set; }

      /// <summary>
      /// Read as a 32-bit int from field 4 without a range check, so zero or negative values pass
      /// through as sent.
      /// </summary>
      public int? PrettyPrintIndent { get; set; }

      /// <summary>
      /// Reads up to four fields: client version (1), destination game ref (2), JSON flag (3) and
      /// indent (4). For fields 1 and 2 it creates and fills a new nested struct. Anything else, or
      /// a known ID with an unexpected type, is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A new Version is created every time field 1 appears, so a repeated field
                // replaces the earlier object instead of merging into it.
                ClientVersion = new Dalrovik.Beast.Core.Version();
                ClientVersion.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Dst = new Dalrovik.Beast.Games.GameRef();
                Dst.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.Bool) {
                EncodeAsJSON = iprot.ReadBool();
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 4:
              if (field.Type == Thrift.Protocol.TType.I32) {
                PrettyPrintIndent = iprot.ReadI32();
              } else {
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
    }

    public partial class Authenticate_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      /// <summary>
      /// Reads the target game ref (1), a list of logged-in account refs (2) and an auth token
      /// string (3). None of them is required, so absent fields leave their properties null.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              // The list is created fresh whenever field 2 arrives as a List. A zero-length list
              // therefore yields an empty list rather than null, and Equals below treats those two
              // cases differently.
              if (field.Type == Thrift.Protocol.TType.List) {
                Auth = new System.Collections.Generic.List<Dalrovik.Beast.Accounts.AccountRefLoggedIn>();
                // The header's Count drives the loop. A count of 3 reads three AccountRefLoggedIn
                // structs in order and appends them, keeping duplicates.
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  Dalrovik.Beast.Accounts.AccountRefLoggedIn _elem2;
                  _elem2 = new Dalrovik.Beast.Accounts.AccountRefLoggedIn();
                  _elem2.Read(iprot);
                  Auth.Add(_elem2);
                }
                iprot.ReadListEnd();
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.String) {
                // The token is read as a string. A repeated field 3 replaces the earlier value.
                AuthToken = iprot.ReadString();
              } else {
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
      /// Writes ref, auth and authToken as fields 1, 2 and 3, in that order, and skips any that are
      /// null. The same TField object is relabelled before each header.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Authenticate_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Auth != null) {
          field.Name = "auth";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          // The list header declares Struct elements and the current Count. Changing Auth while
          // the foreach below runs would make the enumerator throw.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, Auth.Count));
          foreach (Dalrovik.Beast.Accounts.AccountRefLoggedIn _iter3 in Auth)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (AuthToken != null) {
          field.Name = "authToken";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(AuthToken);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as Authenticate_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The list is compared only when both sides have one. A null list equals only a null list,
        // so a null list and an empty list are unequal.
        return System.Object.Equals(Ref, other.Ref)
          && ((Auth == null && other.Auth == null) || (Auth != null && other.Auth != null && Thrift.Collections.TCollections.Equals(Auth, other.Auth)))
          && System.Object.Equals(AuthToken, other.AuthToken);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
          // Ref, Auth and AuthToken each feed one multiply-and-XOR step. With Ref null, Auth null
          // and a token whose hash is 7, the steps give 0, 0, then 7.
          hash = (hash * 397) ^ (Auth != null ? Thrift.Collections.TCollections.GetHashCode(Auth) : 0);
          hash = (hash * 397) ^ (AuthToken != null ? AuthToken.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Authenticate_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        if (Auth != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Auth: ");
          // A List appended this way prints its type name, not its elements. The text shows that
          // accounts were present, but not which ones.
          __sb.Append(Auth);
        }
        if (AuthToken != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("AuthToken: ");
          __sb.Append(AuthToken);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Carries a single optional game ref as field 1. A message without it reads back with Ref null
    /// rather than failing.
    /// </summary>
    public class DeepCopyGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public DeepCopyGame_args() {
      }

      public Dalrovik.Beast.Games.GameRef Ref { get; set; }

      /// <summary>
      /// Creates a new GameRef only when field 1 arrives as a Struct. Everything else is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeepCopyGame_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as DeepCopyGame_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Delegates to GameRef's own Equals through Object.Equals, which also treats two nulls as
        // equal.
        return System.Object.Equals(Ref, other.Ref);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("DeepCopyGame_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Holds the outcome of a deep-copy call: a GameDeepCopy at field 0 or a ServiceError at field
    /// 1. Read accepts either, both or neither; nothing in this struct forces exactly one of them.
    /// </summary>
    public class DeepCopyGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public DeepCopyGame_result() {
      }

      public Dalrovik.Beast.Games.GameDeepCopy Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            // ID 0 is the return-value slot. A GameDeepCopy struct is read into a newly created
            // object.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GameDeepCopy();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeepCopyGame_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Success is written first at ID 0, then Err at ID 1, each only when it is non-null.
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as DeepCopyGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both slots must match. Two results that carry equal errors and no copy are equal.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("DeepCopyGame_result(");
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
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Pairs a game deep copy (field 1) with a NewGameFromDeepCopyConfig (field 2). Both are nested
    /// structs, and both are optional to Read.
    /// </summary>
    public class NewGameFromDeepCopy_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public NewGameFromDeepCopy_args() {
      }

      public Dalrovik.Beast.Games.GameDeepCopy Game { get; set; }

      public Dalrovik.Beast.Games.NewGameFromDeepCopyConfig Config { get; set; }

      /// <summary>
      /// Each nested struct is created afresh and reads itself from the same protocol. A field of
      /// the wrong wire type is skipped and its property stays null.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Game = new Dalrovik.Beast.Games.GameDeepCopy();
                Game.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Config = new Dalrovik.Beast.Games.NewGameFromDeepCopyConfig();
                Config.Read(iprot);
              } else {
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
      /// Both nested structs write themselves between this struct's field begin and end calls. A
      /// null one is simply not sent.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewGameFromDeepCopy_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Game != null) {
          field.Name = "game";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Game.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Config != null) {
          field.Name = "config";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Config.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as NewGameFromDeepCopy_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Game, other.Game)
          && System.Object.Equals(Config, other.Config);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Game != null ? Game.GetHashCode() : 0);
          hash = (hash * 397) ^ (Config != null ? Config.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("NewGameFromDeepCopy_args(");
        bool __first = true;
        if (Game != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Game: ");
          __sb.Append(Game);
        }
        if (Config != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Config: ");
          __sb.Append(Config);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// The success value here is a GameRef at field 0, with the usual ServiceError at field 1.
    /// </summary>
    public class NewGameFromDeepCopy_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public NewGameFromDeepCopy_result() {
      }

      public Dalrovik.Beast.Games.GameRef Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            // Field 0 must arrive as a Struct to become a GameRef. Any other type is skipped and
            // leaves Success null.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.GameRef();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("NewGameFromDeepCopy_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as NewGameFromDeepCopy_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      /// <summary>
      /// With Success hashing to 2 and Err null, the steps give (0 * 397) ^ 2 = 2, then 2 * 397 ^ 0
      /// = 794.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("NewGameFromDeepCopy_result(");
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
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Wraps one GameDeepCopy struct at field 1 as its only argument.
    /// </summary>
    public class GameDeepCopyToJSON_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GameDeepCopyToJSON_args() {
      }

      public Dalrovik.Beast.Games.GameDeepCopy Game { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Game = new Dalrovik.Beast.Games.GameDeepCopy();
                Game.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GameDeepCopyToJSON_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Game writes an empty struct, which reads back with Game null.
        if (Game != null) {
          field.Name = "game";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Game.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GameDeepCopyToJSON_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Game, other.Game);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Game != null ? Game.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GameDeepCopyToJSON_args(");
        bool __first = true;
        if (Game != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Game: ");
          __sb.Append(Game);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Success is a plain string at field 0, read with ReadString and kept as received. Err sits at
    /// field 1.
    /// </summary>
    public class GameDeepCopyToJSON_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GameDeepCopyToJSON_result() {
      }

      public string Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              // Only the String wire type is accepted for field 0. If field 0 arrives as any other
              // type, it is skipped and Success stays null.
              if (field.Type == Thrift.Protocol.TType.String) {
                Success = iprot.ReadString();
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GameDeepCopyToJSON_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Success);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GameDeepCopyToJSON_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The string's own hash is used, so two results with the same text hash alike.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GameDeepCopyToJSON_result(");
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
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Works in the opposite direction to the ToJSON pair above: the argument is text at field 1,
    /// and the result below carries a GameDeepCopy struct.
    /// </summary>
    public class GameDeepCopyFromJSON_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GameDeepCopyFromJSON_args() {
      }

      public string Game { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.String) {
                // Read as a string rather than binary, so the protocol decodes it into a .NET
                // string.
                Game = iprot.ReadString();
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GameDeepCopyFromJSON_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Game != null) {
          field.Name = "game";
          field.Type = Thrift.Protocol.TType.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(Game);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GameDeepCopyFromJSON_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Game, other.Game);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Game != null ? Game.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GameDeepCopyFromJSON_args(");
        bool __first = true;
        if (Game != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Game: ");
          __sb.Append(Game);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Success at field 0 is a GameDeepCopy struct, the same type the ToJSON arguments take. Err
    /// sits at field 1.
    /// </summary>
    public class GameDeepCopyFromJSON_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GameDeepCopyFromJSON_result() {
      }

      public Dalrovik.Beast.Games.GameDeepCopy Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // A fresh GameDeepCopy reads its own nested struct. A repeated field 0 replaces
                // the earlier object.
                Success = new Dalrovik.Beast.Games.GameDeepCopy();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GameDeepCopyFromJSON_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GameDeepCopyFromJSON_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GameDeepCopyFromJSON_result(");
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
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Sends one destination game ref, exposed as Dst and written under the field name dst at ID 1.
    /// </summary>
    public class GetGameSession_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGameSession_args() {
      }

      public Dalrovik.Beast.Games.GameRef Dst { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Dst = new Dalrovik.Beast.Games.GameRef();
                Dst.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGameSession_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Dst != null) {
          field.Name = "dst";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Dst.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GetGameSession_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Dst, other.Dst);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Dst != null ? Dst.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGameSession_args(");
        bool __first = true;
        if (Dst != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Dst: ");
          __sb.Append(Dst);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Success is a GameSessionOrNil struct. A null Success here means field 0 was not sent, which
    /// differs from a struct that was sent with empty contents.
    /// </summary>
    public class GetGameSession_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGameSession_result() {
      }

      public Dalrovik.Beast.Games.GameSessionOrNil Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // Created only when field 0 arrives as a Struct. The nested Read then consumes
                // that struct up to its own Stop marker.
                Success = new Dalrovik.Beast.Games.GameSessionOrNil();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGameSession_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GetGameSession_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGameSession_result(");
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
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Carries a client Version at field 1 and a destination game ref at field 2, both nested
    /// structs. Write emits them in that order and skips either one when it is null.
    /// </summary>
    public class ResetGameToDefaultState_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ResetGameToDefaultState_args() {
      }

      public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

      public Dalrovik.Beast.Games.GameRef Dst { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                ClientVersion = new Dalrovik.Beast.Core.Version();
                ClientVersion.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Dst = new Dalrovik.Beast.Games.GameRef();
                Dst.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetGameToDefaultState_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (ClientVersion != null) {
          field.Name = "clientVersion";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          ClientVersion.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Dst != null) {
          field.Name = "dst";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Dst.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as ResetGameToDefaultState_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both nested structs must be equal by their own Equals. Two nulls in the same slot count
        // as equal.
        return System.Object.Equals(ClientVersion, other.ClientVersion)
          && System.Object.Equals(Dst, other.Dst);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
          hash = (hash * 397) ^ (Dst != null ? Dst.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ResetGameToDefaultState_args(");
        bool __first = true;
        if (ClientVersion != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ClientVersion: ");
          __sb.Append(ClientVersion);
        }
        if (Dst != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Dst: ");
          __sb.Append(Dst);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Result of a void call: only the error slot exists, at field 1, and no field 0 is ever read
    /// or written.
    /// </summary>
    public class ResetGameToDefaultState_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ResetGameToDefaultState_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            default:
              // A field 0 sent by another party falls here and is skipped, because this result has
              // no return-value slot.
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetGameToDefaultState_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as ResetGameToDefaultState_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Two results without an error are equal, since Object.Equals(null, null) is true.
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ResetGameToDefaultState_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// One optional game ref at field 1.
    /// </summary>
    public class GetGameObjectNames_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGameObjectNames_args() {
      }

      public Dalrovik.Beast.Games.GameRef Ref { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGameObjectNames_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GetGameObjectNames_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Ref, other.Ref);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGameObjectNames_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Success is a list of strings at field 0. A missing list stays null, while a sent list with
    /// no items becomes an empty list, so the two cases are kept apart.
    /// </summary>
    public class GetGameObjectNames_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetGameObjectNames_result() {
      }

      public System.Collections.Generic.List<string> Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.List) {
                Success = new System.Collections.Generic.List<string>();
                Thrift.Protocol.TList _list0 = iprot.ReadListBegin();
                // Reads exactly the count given in the list header, each item as a string. Order
                // and duplicates are kept as sent, so a header count of 0 gives an empty, non-null
                // list.
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2;
                  _elem2 = iprot.ReadString();
                  Success.Add(_elem2);
                }
                iprot.ReadListEnd();
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetGameObjectNames_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.List;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          // The header records String elements and the list's Count at the time of writing. Each
          // name then follows in list order.
          oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, Success.Count));
          foreach (string _iter3 in Success)
          {
            oprot.WriteString(_iter3);
          }
          oprot.WriteListEnd();
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GetGameObjectNames_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // TCollections compares the lists only when both sides hold one. Null on one side and an
        // empty list on the other are unequal.
        return ((Success == null && other.Success == null) || (Success != null && other.Success != null && Thrift.Collections.TCollections.Equals(Success, other.Success)))
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Thrift.Collections.TCollections.GetHashCode(Success) : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetGameObjectNames_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          // A List prints only as its type name, so the names themselves do not appear in this
          // text.
          __sb.Append(Success);
        }
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Carries a client Version (1), a destination game ref (2) and a map from string keys to
    /// string values (3), each optional to Read.
    /// </summary>
    public class ResetGameToState_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ResetGameToState_args() {
      }

      public Dalrovik.Beast.Core.Version ClientVersion { get; set; }

      public Dalrovik.Beast.Games.GameRef Dst { get; set; }

      /// <summary>
      /// Keys in a Dictionary are unique, so this property holds at most one value per key, even if
      /// the wire map repeated a key.
      /// </summary>
      public System.Collections.Generic.Dictionary<string, string> GameObjectPTrees { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                ClientVersion = new Dalrovik.Beast.Core.Version();
                ClientVersion.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Dst = new Dalrovik.Beast.Games.GameRef();
                Dst.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 3:
              if (field.Type == Thrift.Protocol.TType.Map) {
                GameObjectPTrees = new System.Collections.Generic.Dictionary<string, string>();
                // The map header gives the entry count. Each entry is read as a key string
                // followed by a value string.
                Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  string _key2;
                  string _val3;
                  _key2 = iprot.ReadString();
                  _val3 = iprot.ReadString();
                  // Uses indexer assignment rather than Add, so a repeated key overwrites the
                  // earlier value instead of throwing. A map of 3 entries with one key repeated
                  // ends as 2 entries, with the last value kept.
                  GameObjectPTrees[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetGameToState_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (ClientVersion != null) {
          field.Name = "clientVersion";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          ClientVersion.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Dst != null) {
          field.Name = "dst";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Dst.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (GameObjectPTrees != null) {
          field.Name = "gameObjectPTrees";
          field.Type = Thrift.Protocol.TType.Map;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          // The header declares String keys, String values and the dictionary's Count. Each key is
          // written, then looked up again for its value.
          oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.String, GameObjectPTrees.Count));
          // Keys are written in the dictionary's enumeration order and no sorting is applied, so
          // equal dictionaries need not produce byte-identical output.
          foreach (string _iter4 in GameObjectPTrees.Keys)
          {
            oprot.WriteString(_iter4);
            oprot.WriteString(GameObjectPTrees[_iter4]);
          }
          oprot.WriteMapEnd();
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as ResetGameToState_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // The map gets the same both-null or both-present guard as the lists in this file before
        // TCollections compares its contents.
        return System.Object.Equals(ClientVersion, other.ClientVersion)
          && System.Object.Equals(Dst, other.Dst)
          && ((GameObjectPTrees == null && other.GameObjectPTrees == null) || (GameObjectPTrees != null && other.GameObjectPTrees != null && Thrift.Collections.TCollections.Equals(GameObjectPTrees, other.GameObjectPTrees)));
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (ClientVersion != null ? ClientVersion.GetHashCode() : 0);
          hash = (hash * 397) ^ (Dst != null ? Dst.GetHashCode() : 0);
          // A null map contributes 0. Otherwise TCollections derives a hash from the map's entries
          // for this step.
          hash = (hash * 397) ^ (GameObjectPTrees != null ? Thrift.Collections.TCollections.GetHashCode(GameObjectPTrees) : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ResetGameToState_args(");
        bool __first = true;
        if (ClientVersion != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ClientVersion: ");
          __sb.Append(ClientVersion);
        }
        if (Dst != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Dst: ");
          __sb.Append(Dst);
        }
        if (GameObjectPTrees != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("GameObjectPTrees: ");
          // A Dictionary prints as its type name, not its entries.
          __sb.Append(GameObjectPTrees);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Only the error slot, at field 1. An empty result means the call completed.
    /// </summary>
    public class ResetGameToState_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ResetGameToState_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ResetGameToState_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as ResetGameToState_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ResetGameToState_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Result of the authenticate call: no return value, just the optional ServiceError at field 1,
    /// which is read and written through ServiceError's own Read and Write.
    /// </summary>
    public class Authenticate_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public Authenticate_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                // The nested error reads its own fields. This struct sees only the field header
                // before it and the Stop marker after.
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Authenticate_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as Authenticate_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("Authenticate_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Game ref at field 1 plus ConditionalCompactionOptions at field 2. This is the same two-field
    /// layout as CompactGameState_args further down.
    /// </summary>
    public class CompactGameModel_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CompactGameModel_args() {
      }

      public Dalrovik.Beast.Games.GameRef Ref { get; set; }

      /// <summary>
      /// Optional to Read. When absent it stays null and is not written back.
      /// </summary>
      public Dalrovik.Beast.Core.ConditionalCompactionOptions Options { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // The options struct is created only when field 2 arrives as a Struct. With any
                // other wire type it is skipped and Options stays null.
                Options = new Dalrovik.Beast.Core.ConditionalCompactionOptions();
                Options.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactGameModel_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Options != null) {
          field.Name = "options";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Options.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as CompactGameModel_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Ref, other.Ref)
          && System.Object.Equals(Options, other.Options);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
          hash = (hash * 397) ^ (Options != null ? Options.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CompactGameModel_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        if (Options != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Options: ");
          __sb.Append(Options);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Error-only result at field 1. When there is no error, Write produces a struct holding just
    /// the Stop marker.
    /// </summary>
    public class CompactGameModel_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CompactGameModel_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactGameModel_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as CompactGameModel_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CompactGameModel_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// The argument struct that CompactGameState_Process reads. Its Ref and Options go straight to
    /// the handler and are null when the sender left them out.
    /// </summary>
    public class CompactGameState_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CompactGameState_args() {
      }

      public Dalrovik.Beast.Games.GameRef Ref { get; set; }

      public Dalrovik.Beast.Core.ConditionalCompactionOptions Options { get; set; }

      /// <summary>
      /// Field 1 becomes a GameRef and field 2 becomes options. Both accept only the Struct wire
      /// type, and any other ID is skipped.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 2:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Options = new Dalrovik.Beast.Core.ConditionalCompactionOptions();
                Options.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactGameState_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Options != null) {
          field.Name = "options";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          Options.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as CompactGameState_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Ref, other.Ref)
          && System.Object.Equals(Options, other.Options);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
          hash = (hash * 397) ^ (Options != null ? Options.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CompactGameState_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        if (Options != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Options: ");
          __sb.Append(Options);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Written by CompactGameState_Process after the handler runs. Err stays null on success, and
    /// the struct then contains only the Stop marker.
    /// </summary>
    public class CompactGameState_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CompactGameState_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactGameState_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Err is non-null only when CompactGameState_Process caught a ServiceError.
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as CompactGameState_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CompactGameState_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Holds only a game ref at field 1. Unlike the plain compact call, there is no options field,
    /// so a field 2 in an incoming struct is skipped as unknown.
    /// </summary>
    public class CompactGameStateAndTruncateHistory_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CompactGameStateAndTruncateHistory_args() {
      }

      public Dalrovik.Beast.Games.GameRef Ref { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactGameStateAndTruncateHistory_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as CompactGameStateAndTruncateHistory_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Ref, other.Ref);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CompactGameStateAndTruncateHistory_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Error-only result that CompactGameStateAndTruncateHistory_Process fills when the handler
    /// throws ServiceError.
    /// </summary>
    public class CompactGameStateAndTruncateHistory_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CompactGameStateAndTruncateHistory_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CompactGameStateAndTruncateHistory_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as CompactGameStateAndTruncateHistory_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CompactGameStateAndTruncateHistory_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Read by IncrementCacheVersion_Process. Its single game ref at field 1 is the handler's only
    /// input.
    /// </summary>
    public class IncrementCacheVersion_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public IncrementCacheVersion_args() {
      }

      public Dalrovik.Beast.Games.GameRef Ref { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IncrementCacheVersion_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as IncrementCacheVersion_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Ref, other.Ref);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("IncrementCacheVersion_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Error-only result. A successful increment's reply holds no fields.
    /// </summary>
    public class IncrementCacheVersion_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public IncrementCacheVersion_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IncrementCacheVersion_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as IncrementCacheVersion_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("IncrementCacheVersion_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// The property is named GameRef, the same as its type, and is written under the field name
    /// gameRef at ID 1.
    /// </summary>
    public class GetCurrentActionSequenceId_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetCurrentActionSequenceId_args() {
      }

      public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                GameRef = new Dalrovik.Beast.Games.GameRef();
                GameRef.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrentActionSequenceId_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (GameRef != null) {
          field.Name = "gameRef";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          GameRef.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GetCurrentActionSequenceId_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(GameRef, other.GameRef);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (GameRef != null ? GameRef.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetCurrentActionSequenceId_args(");
        bool __first = true;
        if (GameRef != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("GameRef: ");
          __sb.Append(GameRef);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Success is a nullable long at field 0, so "no value sent" differs from a sequence ID of 0.
    /// </summary>
    public class GetCurrentActionSequenceId_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetCurrentActionSequenceId_result() {
      }

      public long? Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              // Only an I64 is accepted for field 0. A 32-bit integer sent there is skipped rather
              // than widened, leaving Success null.
              if (field.Type == Thrift.Protocol.TType.I64) {
                Success = iprot.ReadI64();
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetCurrentActionSequenceId_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Field 0 is written only when Success holds a number. On the error path, the processor
        // leaves it null.
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.I64;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          // Value can be read here because the null check above guarantees that Success holds a
          // number.
          oprot.WriteI64(Success.Value);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as GetCurrentActionSequenceId_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // A long's hash folds its upper 32 bits into its lower ones. For Success 5 and no error,
          // the steps give 5, then 5 * 397 = 1985.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetCurrentActionSequenceId_result(");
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
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Wraps one FindGamesRequest struct at field 1, which FindGames_Process passes unchanged to
    /// the handler.
    /// </summary>
    public class FindGames_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public FindGames_args() {
      }

      public Dalrovik.Beast.Games.FindGamesRequest Request { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.Games.FindGamesRequest();
                // The request struct reads its own nested fields. A repeated field 1 replaces the
                // earlier request object.
                Request.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FindGames_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Request != null) {
          field.Name = "request";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Request.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as FindGames_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("FindGames_args(");
        bool __first = true;
        if (Request != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Request: ");
          __sb.Append(Request);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Success carries a FindGamesResponse struct at field 0. FindGames_Process fills it from the
    /// handler's return value, or fills Err at field 1 when the handler throws ServiceError.
    /// </summary>
    public class FindGames_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public FindGames_result() {
      }

      public Dalrovik.Beast.Games.FindGamesResponse Success { get; set; }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.Games.FindGamesResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FindGames_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Success != null) {
          field.Name = "success";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 0;
          oprot.WriteFieldBegin(field);
          Success.Write(oprot);
          oprot.WriteFieldEnd();
        }
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as FindGames_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Success and Err are compared through their own Equals. Two results with both slots null
        // are equal.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("FindGames_result(");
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
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// One game ref at field 1, the only input that IndexGame_Process passes to the handler.
    /// </summary>
    public class IndexGame_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public IndexGame_args() {
      }

      public Dalrovik.Beast.Games.GameRef Ref { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Ref = new Dalrovik.Beast.Games.GameRef();
                Ref.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IndexGame_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Ref != null) {
          field.Name = "ref";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Ref.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as IndexGame_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Ref, other.Ref);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Ref != null ? Ref.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("IndexGame_args(");
        bool __first = true;
        if (Ref != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Ref: ");
          __sb.Append(Ref);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Error-only result. Its Read skips every ID other than 1.
    /// </summary>
    public class IndexGame_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public IndexGame_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("IndexGame_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as IndexGame_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("IndexGame_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Has no fields. It exists so the call still has an argument struct to read and write.
    /// </summary>
    public class DeleteIndex_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public DeleteIndex_args() {
      }

      /// <summary>
      /// Every field in the incoming struct falls to the default case and is skipped, so any struct
      /// is accepted and discarded.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      /// <summary>
      /// Writes an empty struct: the begin, the Stop marker and the end.
      /// </summary>
      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeleteIndex_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Any two instances are equal, since there is nothing to compare.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as DeleteIndex_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      /// <summary>
      /// With no fields, the hash is always 0, which is consistent with every instance being equal.
      /// </summary>
      public override int GetHashCode() {
        int hash = 0;
        unchecked {
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("DeleteIndex_args(");
        bool __first = true;
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Error-only result for the index deletion call. DeleteIndex_Process sets Err when the handler
    /// throws ServiceError.
    /// </summary>
    public class DeleteIndex_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public DeleteIndex_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DeleteIndex_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as DeleteIndex_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("DeleteIndex_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// One game ref at field 1, exposed as GameRef and written under the name gameRef.
    /// </summary>
    public class RemoveAgeCheqPin_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RemoveAgeCheqPin_args() {
      }

      public Dalrovik.Beast.Games.GameRef GameRef { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // Created only when field 1 arrives as a Struct. A mistyped field leaves GameRef
                // null, and the processor passes that null to the handler.
                GameRef = new Dalrovik.Beast.Games.GameRef();
                GameRef.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveAgeCheqPin_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (GameRef != null) {
          field.Name = "gameRef";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          GameRef.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as RemoveAgeCheqPin_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(GameRef, other.GameRef);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (GameRef != null ? GameRef.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RemoveAgeCheqPin_args(");
        bool __first = true;
        if (GameRef != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("GameRef: ");
          __sb.Append(GameRef);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Error-only result. An empty result reports that the handler returned normally.
    /// </summary>
    public class RemoveAgeCheqPin_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RemoveAgeCheqPin_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RemoveAgeCheqPin_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as RemoveAgeCheqPin_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RemoveAgeCheqPin_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Another field-less argument struct, handled exactly like DeleteIndex_args.
    /// </summary>
    public class HealthCheck_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public HealthCheck_args() {
      }

      /// <summary>
      /// Reads up to the Stop marker and skips whatever fields arrive.
      /// </summary>
      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            default:
              Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
      }

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HealthCheck_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Any two instances compare equal, and GetHashCode below always returns 0 to match.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as HealthCheck_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return true;
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("HealthCheck_args(");
        bool __first = true;
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// The whole outcome of a health check is whether Err is present at field 1.
    /// </summary>
    public class HealthCheck_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public HealthCheck_result() {
      }

      public Dalrovik.Beast.Core.ServiceError Err { get; set; }

      public void Read (Thrift.Protocol.TProtocol iprot)
      {
        Thrift.Protocol.TField field;
        iprot.ReadStructBegin();
        while (true)
        {
          field = iprot.ReadFieldBegin();
          if (field.Type == Thrift.Protocol.TType.Stop) {
            break;
          }
          switch (field.ID)
          {
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Err = new Dalrovik.Beast.Core.ServiceError();
                Err.Read(iprot);
              } else {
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

      public void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HealthCheck_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (Err != null) {
          field.Name = "err";
          field.Type = Thrift.Protocol.TType.Struct;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          Err.Write(oprot);
          oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      /// <summary>
      /// Two results are equal when neither has an error, or when their errors are equal by
      /// ServiceError's own Equals.
      /// </summary>
      public override bool Equals(object that) {
        var other = that as HealthCheck_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("HealthCheck_result(");
        bool __first = true;
        if (Err != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Err: ");
          __sb.Append(Err);
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }
  }
}
