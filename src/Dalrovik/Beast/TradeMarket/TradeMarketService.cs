/*
 * Defines twelve remote market operations and a client that calls them over Thrift, each with a
 * blocking form and a Begin/End pair. A call writes a message named after the operation, with an
 * _args struct holding the single request, flushes the transport, then reads the reply message
 * into the matching _result struct. The result yields either Success (field 0) to return or a
 * ServiceError in Err (field 1) to throw. For UpdateItemMetadata and SetCapacity the result holds
 * only an optional Err. A reply of message type Exception is read as a TApplicationException and
 * thrown instead; the client matches replies to calls purely by the order they arrive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.TradeMarket
{
  /// <summary>
  /// Holds no state. It only groups the interface, the client, and the per-operation wrapper
  /// structs under one name.
  /// </summary>
  public class TradeMarketService {
    /// <summary>
    /// Each operation appears three times: a blocking method; a Begin_ that sends the request and
    /// returns an IAsyncResult; and an End_ that takes that IAsyncResult back and returns the reply
    /// or throws.
    /// </summary>
    public interface Iface {
      Dalrovik.Beast.TradeMarket.GetMarketResponse GetMarket(Dalrovik.Beast.TradeMarket.GetMarketRequest request);
      IAsyncResult Begin_GetMarket(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.GetMarketRequest request);
      Dalrovik.Beast.TradeMarket.GetMarketResponse End_GetMarket(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.HasMarketChangedResponse HasMarketChanged(Dalrovik.Beast.TradeMarket.HasMarketChangedRequest request);
      IAsyncResult Begin_HasMarketChanged(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.HasMarketChangedRequest request);
      Dalrovik.Beast.TradeMarket.HasMarketChangedResponse End_HasMarketChanged(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.SellItemResponse SellItem(Dalrovik.Beast.TradeMarket.SellItemRequest request);
      IAsyncResult Begin_SellItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.SellItemRequest request);
      Dalrovik.Beast.TradeMarket.SellItemResponse End_SellItem(IAsyncResult asyncResult);
      /// <summary>
      /// A void operation. The blocking and End_ forms return nothing, but they still wait for a
      /// reply that may carry an error.
      /// </summary>
      void UpdateItemMetadata(Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest request);
      IAsyncResult Begin_UpdateItemMetadata(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest request);
      void End_UpdateItemMetadata(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.ClaimItemSaleResponse ClaimItemSale(Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest request);
      IAsyncResult Begin_ClaimItemSale(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest request);
      Dalrovik.Beast.TradeMarket.ClaimItemSaleResponse End_ClaimItemSale(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.CancelForSaleItemResponse CancelForSaleItem(Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest request);
      IAsyncResult Begin_CancelForSaleItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest request);
      Dalrovik.Beast.TradeMarket.CancelForSaleItemResponse End_CancelForSaleItem(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.PromoteItemResponse PromoteItem(Dalrovik.Beast.TradeMarket.PromoteItemRequest request);
      IAsyncResult Begin_PromoteItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.PromoteItemRequest request);
      Dalrovik.Beast.TradeMarket.PromoteItemResponse End_PromoteItem(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.CancelPromotionResponse CancelPromotion(Dalrovik.Beast.TradeMarket.CancelPromotionRequest request);
      IAsyncResult Begin_CancelPromotion(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.CancelPromotionRequest request);
      Dalrovik.Beast.TradeMarket.CancelPromotionResponse End_CancelPromotion(IAsyncResult asyncResult);
      /// <summary>
      /// Like UpdateItemMetadata, SetCapacity has no success value. Only a thrown ServiceError or
      /// TApplicationException signals failure.
      /// </summary>
      void SetCapacity(Dalrovik.Beast.TradeMarket.SetCapacityRequest request);
      IAsyncResult Begin_SetCapacity(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.SetCapacityRequest request);
      void End_SetCapacity(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.BuyItemResponse BuyItem(Dalrovik.Beast.TradeMarket.BuyItemRequest request);
      IAsyncResult Begin_BuyItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.BuyItemRequest request);
      Dalrovik.Beast.TradeMarket.BuyItemResponse End_BuyItem(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.QueryPromotionsResponse QueryPromotions(Dalrovik.Beast.TradeMarket.QueryPromotionsRequest request);
      IAsyncResult Begin_QueryPromotions(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.QueryPromotionsRequest request);
      Dalrovik.Beast.TradeMarket.QueryPromotionsResponse End_QueryPromotions(IAsyncResult asyncResult);
      Dalrovik.Beast.TradeMarket.RefreshPromotedItemsResponse RefreshPromotedItems(Dalrovik.Beast.TradeMarket.RefreshPromotedItemsRequest request);
      IAsyncResult Begin_RefreshPromotedItems(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.RefreshPromotedItemsRequest request);
      Dalrovik.Beast.TradeMarket.RefreshPromotedItemsResponse End_RefreshPromotedItems(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Implements Iface over a pair of protocols. Each call runs send_X and then recv_X. recv_X
    /// takes the next message on iprot_ as its reply, so End_ calls must come in the same order as
    /// their Begin_ calls.
    /// </summary>
    public class Client : IDisposable, TradeMarketService.Iface {
      /// <summary>
      /// Uses one protocol object for both input and output, so requests and replies travel over
      /// the same transport.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Stores the protocols as given, with no null check. A null protocol fails at the first send
      /// or receive that uses it; Dispose skips it.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      protected Thrift.Protocol.TProtocol iprot_;
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Placed in the header of each outgoing call message as its sequence id.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Exposes the stored protocols so callers can reach the underlying transports. After the
      /// one-argument constructor, both getters return the same object.
      /// </summary>
      public Thrift.Protocol.TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      public Thrift.Protocol.TProtocol OutputProtocol
      {
        get { return oprot_; }
      }

      #region " IDisposable Support "
      /// <summary>
      /// Becomes true on the first Dispose(bool) call, whatever its argument, so the protocols are
      /// released at most once.
      /// </summary>
      private bool _IsDisposed;

      public void Dispose()
      {
        Dispose(true);
      }

      /// <summary>
      /// With disposing false nothing is released, yet the client is still marked disposed, so a
      /// later Dispose() releases nothing either.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            // Each protocol is cast to IDisposable and disposed, input first; a null field is
            // skipped.
            if (iprot_ != null)
            {
              ((IDisposable)iprot_).Dispose();
            }
            if (oprot_ != null)
            {
              ((IDisposable)oprot_).Dispose();
            }
          }
        }
        _IsDisposed = true;
      }
      #endregion

      /// <summary>
      /// Serializes and flushes the request at once. The IAsyncResult comes from the transport's
      /// BeginFlush, so it completes when the bytes are flushed, not when the reply arrives.
      /// </summary>
      public IAsyncResult Begin_GetMarket(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.GetMarketRequest request)
      {
        return send_GetMarket(callback, state, request);
      }

      /// <summary>
      /// Ends the flush, then blocks in recv_GetMarket until the whole reply has been read. Call it
      /// once for each Begin_GetMarket, passing that call's IAsyncResult.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.GetMarketResponse End_GetMarket(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_GetMarket();
      }

      /// <summary>
      /// Blocking form: calls Begin_ with no callback or state, then End_ right away on the same
      /// thread.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.GetMarketResponse GetMarket(Dalrovik.Beast.TradeMarket.GetMarketRequest request)
      {
        var asyncResult = Begin_GetMarket(null, null, request);
        return End_GetMarket(asyncResult);
      }

      /// <summary>
      /// Public so the send half can be used on its own. Header, args struct and message end must
      /// be written in this order for the message to be decodable.
      /// </summary>
      public IAsyncResult send_GetMarket(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.GetMarketRequest request)
      {
        // The message name is the operation name, and the type is Call, which asks for a reply
        // rather than a one-way send.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("GetMarket", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new GetMarket_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // callback and state go to the flush, so the callback runs once the request is flushed.
        // The reply is read only later, by End_GetMarket.
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.TradeMarket.GetMarketResponse recv_GetMarket()
      {
        // The reply header decides the path. Type Exception means the body is a
        // TApplicationException, not a GetMarket_result.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          // The message end is consumed before the throw, which leaves iprot_ at the start of the
          // next message.
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new GetMarket_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is tested first, so a result holding both Success and Err returns Success and
        // the error is not raised.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        // Reached when neither field is set, for example when the reply's result struct is empty.
        // This is reported as a MissingResult TApplicationException.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "GetMarket failed: unknown result");
      }

      /// <summary>
      /// The request is written and flushed now. Its reply stays unread on iprot_ until
      /// End_HasMarketChanged runs.
      /// </summary>
      public IAsyncResult Begin_HasMarketChanged(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.HasMarketChangedRequest request)
      {
        return send_HasMarketChanged(callback, state, request);
      }

      /// <summary>
      /// If EndFlush throws, recv_HasMarketChanged is not reached and no reply is read in this
      /// call.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.HasMarketChangedResponse End_HasMarketChanged(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_HasMarketChanged();
      }

      public Dalrovik.Beast.TradeMarket.HasMarketChangedResponse HasMarketChanged(Dalrovik.Beast.TradeMarket.HasMarketChangedRequest request)
      {
        var asyncResult = Begin_HasMarketChanged(null, null, request);
        return End_HasMarketChanged(asyncResult);
      }

      /// <summary>
      /// The request is wrapped in HasMarketChanged_args at field 1. A null request is written as
      /// an args struct with no fields.
      /// </summary>
      public IAsyncResult send_HasMarketChanged(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.HasMarketChangedRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("HasMarketChanged", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new HasMarketChanged_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.TradeMarket.HasMarketChangedResponse recv_HasMarketChanged()
      {
        // Reads in the same order as every recv_ method here: header, exception check, result
        // struct, message end, then the field checks.
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new HasMarketChanged_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        // Err is thrown as the ServiceError object itself, so its type and fields reach the caller
        // unwrapped.
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "HasMarketChanged failed: unknown result");
      }

      /// <summary>
      /// Sends a SellItem call. With a callback, the callback fires when the flush completes, and
      /// End_SellItem must still be called to read the reply.
      /// </summary>
      public IAsyncResult Begin_SellItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.SellItemRequest request)
      {
        return send_SellItem(callback, state, request);
      }

      public Dalrovik.Beast.TradeMarket.SellItemResponse End_SellItem(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_SellItem();
      }

      /// <summary>
      /// A failure the server reports through Err comes out of this call as a thrown ServiceError.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.SellItemResponse SellItem(Dalrovik.Beast.TradeMarket.SellItemRequest request)
      {
        var asyncResult = Begin_SellItem(null, null, request);
        return End_SellItem(asyncResult);
      }

      public IAsyncResult send_SellItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.SellItemRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SellItem", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new SellItem_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// result.Read nests into SellItemResponse.Read, which throws INVALID_DATA when the returned
      /// struct lacks its Item. That throw happens before iprot_.ReadMessageEnd.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.SellItemResponse recv_SellItem()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new SellItem_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "SellItem failed: unknown result");
      }

      /// <summary>
      /// Starts UpdateItemMetadata. The operation has no return value, but the caller must still
      /// call End_UpdateItemMetadata to consume the reply.
      /// </summary>
      public IAsyncResult Begin_UpdateItemMetadata(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest request)
      {
        return send_UpdateItemMetadata(callback, state, request);
      }

      /// <summary>
      /// Nothing is returned, but the reply is read in full so that an error sent back is raised
      /// here.
      /// </summary>
      public void End_UpdateItemMetadata(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_UpdateItemMetadata();
      }

      public void UpdateItemMetadata(Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest request)
      {
        var asyncResult = Begin_UpdateItemMetadata(null, null, request);
        End_UpdateItemMetadata(asyncResult);
      }

      public IAsyncResult send_UpdateItemMetadata(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("UpdateItemMetadata", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new UpdateItemMetadata_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// For this void operation an empty result struct is the normal success reply, so there is no
      /// MissingResult case.
      /// </summary>
      public void recv_UpdateItemMetadata()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new UpdateItemMetadata_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Err is the only field of UpdateItemMetadata_result; when it is null, the call succeeded.
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Sends a ClaimItemSale call. The returned IAsyncResult must go to End_ClaimItemSale to get
      /// the ClaimItemSaleResponse.
      /// </summary>
      public IAsyncResult Begin_ClaimItemSale(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest request)
      {
        return send_ClaimItemSale(callback, state, request);
      }

      public Dalrovik.Beast.TradeMarket.ClaimItemSaleResponse End_ClaimItemSale(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_ClaimItemSale();
      }

      /// <summary>
      /// Blocking ClaimItemSale: returns the response or throws a ServiceError or
      /// TApplicationException.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.ClaimItemSaleResponse ClaimItemSale(Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest request)
      {
        var asyncResult = Begin_ClaimItemSale(null, null, request);
        return End_ClaimItemSale(asyncResult);
      }

      public IAsyncResult send_ClaimItemSale(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest request)
      {
        // Same header and args layout as every send_ method; only the name ClaimItemSale and the
        // args type differ.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("ClaimItemSale", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new ClaimItemSale_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      public Dalrovik.Beast.TradeMarket.ClaimItemSaleResponse recv_ClaimItemSale()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new ClaimItemSale_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success holds a ClaimItemSaleResponse only when field 0 of the reply arrived as a
        // struct. A field 0 of another type is skipped, and control falls through to the Err
        // check.
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "ClaimItemSale failed: unknown result");
      }

      public IAsyncResult Begin_CancelForSaleItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest request)
      {
        return send_CancelForSaleItem(callback, state, request);
      }

      /// <summary>
      /// Pairs with Begin_CancelForSaleItem: the flush is ended first and the reply read second, in
      /// that order.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.CancelForSaleItemResponse End_CancelForSaleItem(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_CancelForSaleItem();
      }

      public Dalrovik.Beast.TradeMarket.CancelForSaleItemResponse CancelForSaleItem(Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest request)
      {
        var asyncResult = Begin_CancelForSaleItem(null, null, request);
        return End_CancelForSaleItem(asyncResult);
      }

      public IAsyncResult send_CancelForSaleItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("CancelForSaleItem", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new CancelForSaleItem_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Same decision order as the other recv_ methods: Exception message, then Success, then Err,
      /// then a MissingResult whose text names CancelForSaleItem.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.CancelForSaleItemResponse recv_CancelForSaleItem()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new CancelForSaleItem_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "CancelForSaleItem failed: unknown result");
      }

      /// <summary>
      /// Begins a PromoteItem call. Passing the returned IAsyncResult to a different End_ method
      /// would decode the next reply into that method's result type.
      /// </summary>
      public IAsyncResult Begin_PromoteItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.PromoteItemRequest request)
      {
        return send_PromoteItem(callback, state, request);
      }

      public Dalrovik.Beast.TradeMarket.PromoteItemResponse End_PromoteItem(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_PromoteItem();
      }

      /// <summary>
      /// Blocks for both the flush and the reply. A PromoteItemResponse comes back only when field
      /// 0 of the reply was decoded.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.PromoteItemResponse PromoteItem(Dalrovik.Beast.TradeMarket.PromoteItemRequest request)
      {
        var asyncResult = Begin_PromoteItem(null, null, request);
        return End_PromoteItem(asyncResult);
      }

      public IAsyncResult send_PromoteItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.PromoteItemRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("PromoteItem", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new PromoteItem_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// A new PromoteItem_result is created for each call, so nothing from an earlier reply
      /// carries over.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.PromoteItemResponse recv_PromoteItem()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new PromoteItem_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "PromoteItem failed: unknown result");
      }

      /// <summary>
      /// Begins CancelPromotion. The CancelPromotionRequest is serialized during this call, so
      /// later changes to it do not alter what was sent.
      /// </summary>
      public IAsyncResult Begin_CancelPromotion(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.CancelPromotionRequest request)
      {
        return send_CancelPromotion(callback, state, request);
      }

      public Dalrovik.Beast.TradeMarket.CancelPromotionResponse End_CancelPromotion(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_CancelPromotion();
      }

      public Dalrovik.Beast.TradeMarket.CancelPromotionResponse CancelPromotion(Dalrovik.Beast.TradeMarket.CancelPromotionRequest request)
      {
        var asyncResult = Begin_CancelPromotion(null, null, request);
        return End_CancelPromotion(asyncResult);
      }

      public IAsyncResult send_CancelPromotion(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.CancelPromotionRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("CancelPromotion", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new CancelPromotion_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Reads one reply and decides its outcome. The text of the MissingResult error names
      /// CancelPromotion, which tells it apart from the other operations.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.CancelPromotionResponse recv_CancelPromotion()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new CancelPromotion_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "CancelPromotion failed: unknown result");
      }

      /// <summary>
      /// Begins SetCapacity. SetCapacityRequest.Write leaves out a null Seller or Auth, and
      /// SetCapacityRequest.Read rejects a struct missing either.
      /// </summary>
      public IAsyncResult Begin_SetCapacity(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.SetCapacityRequest request)
      {
        return send_SetCapacity(callback, state, request);
      }

      /// <summary>
      /// Returns nothing. It completes only after the reply has been read and found free of Err.
      /// </summary>
      public void End_SetCapacity(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        recv_SetCapacity();
      }

      public void SetCapacity(Dalrovik.Beast.TradeMarket.SetCapacityRequest request)
      {
        var asyncResult = Begin_SetCapacity(null, null, request);
        End_SetCapacity(asyncResult);
      }

      public IAsyncResult send_SetCapacity(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.SetCapacityRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("SetCapacity", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new SetCapacity_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// Void read path: an Exception message or a set Err throws. Any other reply, including an
      /// empty result, counts as success.
      /// </summary>
      public void recv_SetCapacity()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new SetCapacity_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Err != null) {
          throw result.Err;
        }
        return;
      }

      /// <summary>
      /// Begins a BuyItem call. The request is the only argument and sits at field 1 of
      /// BuyItem_args.
      /// </summary>
      public IAsyncResult Begin_BuyItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.BuyItemRequest request)
      {
        return send_BuyItem(callback, state, request);
      }

      public Dalrovik.Beast.TradeMarket.BuyItemResponse End_BuyItem(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_BuyItem();
      }

      /// <summary>
      /// Blocking BuyItem: returns the BuyItemResponse taken from field 0 of the reply's result
      /// struct.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.BuyItemResponse BuyItem(Dalrovik.Beast.TradeMarket.BuyItemRequest request)
      {
        var asyncResult = Begin_BuyItem(null, null, request);
        return End_BuyItem(asyncResult);
      }

      public IAsyncResult send_BuyItem(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.BuyItemRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("BuyItem", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new BuyItem_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// As in the other recv_ methods, the reply is decoded completely, up to ReadMessageEnd,
      /// before either field is examined.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.BuyItemResponse recv_BuyItem()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new BuyItem_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "BuyItem failed: unknown result");
      }

      /// <summary>
      /// Begins QueryPromotions; End_QueryPromotions later reads the reply.
      /// </summary>
      public IAsyncResult Begin_QueryPromotions(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.QueryPromotionsRequest request)
      {
        return send_QueryPromotions(callback, state, request);
      }

      public Dalrovik.Beast.TradeMarket.QueryPromotionsResponse End_QueryPromotions(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_QueryPromotions();
      }

      public Dalrovik.Beast.TradeMarket.QueryPromotionsResponse QueryPromotions(Dalrovik.Beast.TradeMarket.QueryPromotionsRequest request)
      {
        var asyncResult = Begin_QueryPromotions(null, null, request);
        return End_QueryPromotions(asyncResult);
      }

      public IAsyncResult send_QueryPromotions(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.QueryPromotionsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("QueryPromotions", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new QueryPromotions_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// result.Read nests into QueryPromotionsResponse.Read. That Read throws INVALID_DATA when
      /// the reply has no Items list but accepts a missing PlaceholderItems list.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.QueryPromotionsResponse recv_QueryPromotions()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new QueryPromotions_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "QueryPromotions failed: unknown result");
      }

      /// <summary>
      /// Begins RefreshPromotedItems. RefreshPromotedItemsRequest.Write always sends version but
      /// sends itemRefs only when it is non-null.
      /// </summary>
      public IAsyncResult Begin_RefreshPromotedItems(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.RefreshPromotedItemsRequest request)
      {
        return send_RefreshPromotedItems(callback, state, request);
      }

      public Dalrovik.Beast.TradeMarket.RefreshPromotedItemsResponse End_RefreshPromotedItems(IAsyncResult asyncResult)
      {
        oprot_.Transport.EndFlush(asyncResult);
        return recv_RefreshPromotedItems();
      }

      public Dalrovik.Beast.TradeMarket.RefreshPromotedItemsResponse RefreshPromotedItems(Dalrovik.Beast.TradeMarket.RefreshPromotedItemsRequest request)
      {
        var asyncResult = Begin_RefreshPromotedItems(null, null, request);
        return End_RefreshPromotedItems(asyncResult);
      }

      public IAsyncResult send_RefreshPromotedItems(AsyncCallback callback, object state, Dalrovik.Beast.TradeMarket.RefreshPromotedItemsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("RefreshPromotedItems", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new RefreshPromotedItems_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        return oprot_.Transport.BeginFlush(callback, state);
      }

      /// <summary>
      /// The RefreshPromotedItemsResponse inside must carry its ItemStates list; otherwise its Read
      /// throws INVALID_DATA while result.Read runs.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.RefreshPromotedItemsResponse recv_RefreshPromotedItems()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new RefreshPromotedItems_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.Success != null) {
          return result.Success;
        }
        if (result.Err != null) {
          throw result.Err;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "RefreshPromotedItems failed: unknown result");
      }
    }

    /// <summary>
    /// Wraps the GetMarketRequest sent with a GetMarket call as field 1 of a struct named
    /// GetMarket_args; send_GetMarket fills and writes it.
    /// </summary>
    public class GetMarket_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetMarket_args() {
      }

      /// <summary>
      /// Optional here: Read does not require field 1, so an args struct with no fields reads back
      /// with Request null.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.GetMarketRequest Request { get; set; }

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
            // Only a struct-typed field 1 becomes the request. Any other type or ID is skipped, so
            // unknown fields from a newer sender are tolerated.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.GetMarketRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetMarket_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request produces an args struct that holds only the stop marker.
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
        var other = that as GetMarket_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals treats two null requests as equal and otherwise defers to
        // GetMarketRequest.Equals.
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // With one field the hash equals the request's hash (for example, 0*397 ^ 42 = 42), or 0
          // when Request is null.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetMarket_args(");
        bool __first = true;
        // Prints GetMarket_args() when Request is null; otherwise the request's own ToString
        // output follows "Request: ".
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
    /// Holds the decoded reply of GetMarket. Success at field 0 carries the response and Err at
    /// field 1 the ServiceError; recv_GetMarket returns the first and throws the second.
    /// </summary>
    public class GetMarket_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public GetMarket_result() {
      }

      /// <summary>
      /// Neither property is checked for presence by Read, so both may still be null after it
      /// returns.
      /// </summary>
      public Dalrovik.Beast.TradeMarket.GetMarketResponse Success { get; set; }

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
            // Cases 0 and 1 are handled independently, so a reply carrying both fields sets both
            // properties.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.TradeMarket.GetMarketResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                // Err is rebuilt from the wire on each occurrence of field 1, so a second
                // occurrence replaces the first.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("GetMarket_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Emits whichever of Success and Err are non-null, in ID order 0 then 1. With both null
        // only the stop marker is written, which recv_GetMarket treats as MissingResult.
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
        var other = that as GetMarket_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Example: Success hash 3 and a null Err give 0*397^3 = 3, then 3*397^0 = 1191.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("GetMarket_result(");
        bool __first = true;
        if (Success != null) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success);
        }
        // A comma is added before Err only if Success was printed first.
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
    /// Carries the single HasMarketChangedRequest for a HasMarketChanged call. It is the struct
    /// that send_HasMarketChanged writes between the message header and the message end.
    /// </summary>
    public class HasMarketChanged_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public HasMarketChanged_args() {
      }

      public Dalrovik.Beast.TradeMarket.HasMarketChangedRequest Request { get; set; }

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
            // Field 1 is read through HasMarketChangedRequest.Read, which consumes the nested
            // struct through its own stop marker before this loop reads the next field.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.HasMarketChangedRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HasMarketChanged_args");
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
        // The stop marker is written even when Request is null, so the struct is well formed
        // either way.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as HasMarketChanged_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equality depends entirely on the request: two args objects with equal requests compare
        // equal.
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
        var __sb = new System.Text.StringBuilder("HasMarketChanged_args(");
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
    /// Reply holder for HasMarketChanged. recv_HasMarketChanged returns its Success and throws its
    /// Err.
    /// </summary>
    public class HasMarketChanged_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public HasMarketChanged_result() {
      }

      public Dalrovik.Beast.TradeMarket.HasMarketChangedResponse Success { get; set; }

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
            // A field 0 of non-struct type is skipped, leaving Success null. recv_HasMarketChanged
            // then checks Err and otherwise reports MissingResult.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.TradeMarket.HasMarketChangedResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("HasMarketChanged_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Used when this struct is written as a reply; null fields are not emitted.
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
        var other = that as HasMarketChanged_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Both properties must match, so a result with only Success differs from one with the same
        // Success plus an Err.
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The order of mixing matters. Success hash 1 and Err hash 2 give 1*397^2 = 399, while
          // swapping the values gives 2*397^1 = 795.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("HasMarketChanged_result(");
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
    /// Wraps the SellItemRequest for a SellItem call at field 1. send_SellItem sets Request and
    /// writes it right after the message header.
    /// </summary>
    public class SellItem_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SellItem_args() {
      }

      public Dalrovik.Beast.TradeMarket.SellItemRequest Request { get; set; }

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
            // Unknown or mistyped fields go to TProtocolUtil.Skip, which reads past a value of the
            // given wire type, nested structs and lists included.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.SellItemRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SellItem_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The field header carries the name "request" along with type and ID. The Read methods
        // here dispatch on the ID alone.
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
        var other = that as SellItem_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // An absent request contributes 0, so every SellItem_args without a request hashes to 0.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SellItem_args(");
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
    /// Reply holder for SellItem. Success wraps a SellItemResponse whose own Read requires its
    /// Item, so a Read here that returns normally leaves any Success with an Item.
    /// </summary>
    public class SellItem_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SellItem_result() {
      }

      public Dalrovik.Beast.TradeMarket.SellItemResponse Success { get; set; }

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
                // Success is assigned before its Read runs. If that Read throws INVALID_DATA, the
                // exception leaves this Read as well.
                Success = new Dalrovik.Beast.TradeMarket.SellItemResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SellItem_result");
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
        // Err is written after Success, which keeps the fields in ascending ID order.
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
        var other = that as SellItem_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Object.Equals on each property handles nulls and calls SellItemResponse.Equals, which
        // compares the Items.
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
        var __sb = new System.Text.StringBuilder("SellItem_result(");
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
    /// Carries the UpdateItemMetadataRequest for the void UpdateItemMetadata call at field 1.
    /// </summary>
    public class UpdateItemMetadata_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public UpdateItemMetadata_args() {
      }

      public Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest Request { get; set; }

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
            // The request is the only known field; anything else is skipped.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.UpdateItemMetadataRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateItemMetadata_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Written once send_UpdateItemMetadata has set Request; a null request still yields a
        // valid, empty args struct.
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
        var other = that as UpdateItemMetadata_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // 0*397 ^ h leaves h unchanged, so the hash is the request's hash, or 0 when there is no
          // request.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("UpdateItemMetadata_args(");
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
    /// Reply holder for the void UpdateItemMetadata. It has no Success field, and an empty struct
    /// means the update succeeded.
    /// </summary>
    public class UpdateItemMetadata_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public UpdateItemMetadata_result() {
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
            // Only field 1 is known; a field 0 sent by a peer is skipped by the default branch.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("UpdateItemMetadata_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // With no error, only the stop marker is written, which recv_UpdateItemMetadata reads as
        // success.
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
        var other = that as UpdateItemMetadata_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Two results without an error compare equal.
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
        var __sb = new System.Text.StringBuilder("UpdateItemMetadata_result(");
        bool __first = true;
        // A successful reply prints as UpdateItemMetadata_result().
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
    /// Wraps the ClaimItemSaleRequest that send_ClaimItemSale sends, as field 1 of
    /// ClaimItemSale_args.
    /// </summary>
    public class ClaimItemSale_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ClaimItemSale_args() {
      }

      public Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest Request { get; set; }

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
              // The nested request is created fresh for each occurrence of field 1, so a repeated
              // field keeps the last one.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.ClaimItemSaleRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ClaimItemSale_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null Request leaves the args struct empty apart from the stop marker.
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
        var other = that as ClaimItemSale_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Delegates to ClaimItemSaleRequest.Equals through Object.Equals; two nulls count as
        // equal.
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
        var __sb = new System.Text.StringBuilder("ClaimItemSale_args(");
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
    /// Reply holder for ClaimItemSale. Field 0 is the ClaimItemSaleResponse returned to the caller,
    /// and field 1 is the ServiceError thrown instead.
    /// </summary>
    public class ClaimItemSale_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public ClaimItemSale_result() {
      }

      public Dalrovik.Beast.TradeMarket.ClaimItemSaleResponse Success { get; set; }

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
            // The switch dispatches on ID alone and then checks the type. A matching ID with the
            // wrong type is skipped rather than treated as an error.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.TradeMarket.ClaimItemSaleResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ClaimItemSale_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Writes Success and then Err, each only when set; recv_ClaimItemSale gives Success
        // priority if both are present.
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
        var other = that as ClaimItemSale_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Example: Success hash 1 and Err hash 1 give 1, then 1*397^1 = 396.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("ClaimItemSale_result(");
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
    /// Holds the CancelForSaleItemRequest that send_CancelForSaleItem sends at field 1.
    /// </summary>
    public class CancelForSaleItem_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CancelForSaleItem_args() {
      }

      public Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest Request { get; set; }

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
            // A CancelForSaleItemRequest read here must finish at its own stop marker before
            // ReadFieldEnd is called for field 1.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.CancelForSaleItemRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CancelForSaleItem_args");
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
        // The stop marker and the struct end close the args; the message end is written afterwards
        // by send_CancelForSaleItem.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
      }

      public override bool Equals(object that) {
        var other = that as CancelForSaleItem_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The hash equals the request's hash, or 0 when there is no request.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CancelForSaleItem_args(");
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
    /// Reply holder for CancelForSaleItem. recv_CancelForSaleItem returns Success, throws Err, or
    /// reports MissingResult when both stay null.
    /// </summary>
    public class CancelForSaleItem_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CancelForSaleItem_result() {
      }

      public Dalrovik.Beast.TradeMarket.CancelForSaleItemResponse Success { get; set; }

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
            // Field 0 becomes a CancelForSaleItemResponse, decoded by that type's Read.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.TradeMarket.CancelForSaleItemResponse();
                Success.Read(iprot);
              } else {
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
              }
              break;
            // Field 1 becomes a ServiceError; since recv_CancelForSaleItem throws it, ServiceError
            // is an exception type.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CancelForSaleItem_result");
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
        // Err is emitted only when non-null, and after Success.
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
        var other = that as CancelForSaleItem_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Compares both properties; two empty results are equal.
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
        var __sb = new System.Text.StringBuilder("CancelForSaleItem_result(");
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
    /// Wraps the PromoteItemRequest for a PromoteItem call; send_PromoteItem writes it right after
    /// the Call header.
    /// </summary>
    public class PromoteItem_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public PromoteItem_args() {
      }

      public Dalrovik.Beast.TradeMarket.PromoteItemRequest Request { get; set; }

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
            // Field 1 must arrive as a struct to become the request. Otherwise Request stays null
            // and no error is raised here.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.PromoteItemRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PromoteItem_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The field header uses the name "request", type Struct and ID 1, which is what Read
        // expects for field 1.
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
        var other = that as PromoteItem_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Example: a request hashing to 9 gives 0*397 ^ 9 = 9.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("PromoteItem_args(");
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
    /// Reply holder for PromoteItem, with Success at ID 0 and Err at ID 1; recv_PromoteItem reads
    /// it after the reply header.
    /// </summary>
    public class PromoteItem_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public PromoteItem_result() {
      }

      public Dalrovik.Beast.TradeMarket.PromoteItemResponse Success { get; set; }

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
                // Success is a new PromoteItemResponse filled by its own Read; a second field 0
                // would replace it.
                Success = new Dalrovik.Beast.TradeMarket.PromoteItemResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("PromoteItem_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Neither field is required when writing. A writer must set one of them for
        // recv_PromoteItem to return or throw something other than MissingResult.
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
        var other = that as PromoteItem_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Two multiply-and-xor steps combine Success and Err; unchecked lets the multiply by 397
          // wrap on overflow.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("PromoteItem_result(");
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
    /// Carries the CancelPromotionRequest for a CancelPromotion call at field 1.
    /// </summary>
    public class CancelPromotion_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CancelPromotion_args() {
      }

      public Dalrovik.Beast.TradeMarket.CancelPromotionRequest Request { get; set; }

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
            // Only ID 1 is known. The default branch skips every other field, so the loop can
            // continue to the stop marker.
            case 1:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.CancelPromotionRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CancelPromotion_args");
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
        var other = that as CancelPromotion_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equal when both requests are null or when CancelPromotionRequest.Equals says they match.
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
        var __sb = new System.Text.StringBuilder("CancelPromotion_args(");
        bool __first = true;
        // A null request prints as CancelPromotion_args().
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
    /// Reply holder for CancelPromotion. recv_CancelPromotion returns Success, throws Err, or
    /// otherwise reports MissingResult.
    /// </summary>
    public class CancelPromotion_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public CancelPromotion_result() {
      }

      public Dalrovik.Beast.TradeMarket.CancelPromotionResponse Success { get; set; }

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
            // Success and Err are read independently, so a reply carrying both is decoded with
            // both set.
            case 0:
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Success = new Dalrovik.Beast.TradeMarket.CancelPromotionResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("CancelPromotion_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Success goes first at ID 0, then Err at ID 1, then the stop marker.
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
        var other = that as CancelPromotion_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Example: a null Success and an Err hashing to 4 give 0, then 0*397^4 = 4.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("CancelPromotion_result(");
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
    /// Wraps the SetCapacityRequest for the void SetCapacity call at field 1.
    /// </summary>
    public class SetCapacity_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SetCapacity_args() {
      }

      public Dalrovik.Beast.TradeMarket.SetCapacityRequest Request { get; set; }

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
                // The nested SetCapacityRequest.Read throws INVALID_DATA if any of its four fields
                // is missing, and that exception propagates out of this Read.
                Request = new Dalrovik.Beast.TradeMarket.SetCapacityRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetCapacity_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A non-null request is written through SetCapacityRequest.Write, which leaves out a null
        // Seller or Auth.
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
        var other = that as SetCapacity_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equality defers to SetCapacityRequest.Equals, which compares all four of its fields.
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
        var __sb = new System.Text.StringBuilder("SetCapacity_args(");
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
    /// Reply holder for the void SetCapacity call. It has only Err, and an empty struct means
    /// success.
    /// </summary>
    public class SetCapacity_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public SetCapacity_result() {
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
            // A set Err here is what makes End_SetCapacity throw.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SetCapacity_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // With Err null, the struct is written as just the stop marker.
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
        var other = that as SetCapacity_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The hash is Err's hash, or 0 when there is no error.
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("SetCapacity_result(");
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
    /// Carries the BuyItemRequest for a BuyItem call at field 1; send_BuyItem fills it for each
    /// call.
    /// </summary>
    public class BuyItem_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public BuyItem_args() {
      }

      public Dalrovik.Beast.TradeMarket.BuyItemRequest Request { get; set; }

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
              // A field 1 of Struct type is the only field kept; other IDs and types are skipped.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.BuyItemRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BuyItem_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Emits the request only when it is set, then closes the struct with the stop marker.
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
        var other = that as BuyItem_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equal args mean equal BuyItemRequest values, not necessarily the same object.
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
        var __sb = new System.Text.StringBuilder("BuyItem_args(");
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
    /// Reply holder for BuyItem; recv_BuyItem returns its Success or throws its Err.
    /// </summary>
    public class BuyItem_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public BuyItem_result() {
      }

      public Dalrovik.Beast.TradeMarket.BuyItemResponse Success { get; set; }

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
                // Field 0 is decoded as a BuyItemResponse through that type's Read.
                Success = new Dalrovik.Beast.TradeMarket.BuyItemResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BuyItem_result");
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
        // When both are set, Err is written after Success, keeping ID order.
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
        var other = that as BuyItem_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Example: Success hash 2 and Err hash 3 give 2, then 2*397^3 = 794^3 = 793.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("BuyItem_result(");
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
    /// Carries the QueryPromotionsRequest for a QueryPromotions call at field 1.
    /// </summary>
    public class QueryPromotions_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public QueryPromotions_args() {
      }

      public Dalrovik.Beast.TradeMarket.QueryPromotionsRequest Request { get; set; }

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
              // A struct-typed field 1 is handed to QueryPromotionsRequest.Read; this loop resumes
              // only after that nested struct ends.
              if (field.Type == Thrift.Protocol.TType.Struct) {
                Request = new Dalrovik.Beast.TradeMarket.QueryPromotionsRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryPromotions_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // A null request yields an empty args struct.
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
        var other = that as QueryPromotions_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Delegates equality to QueryPromotionsRequest through Object.Equals.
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
        var __sb = new System.Text.StringBuilder("QueryPromotions_args(");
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
    /// Reply holder for QueryPromotions. Its Success wraps a QueryPromotionsResponse, whose Items
    /// list is required.
    /// </summary>
    public class QueryPromotions_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public QueryPromotions_result() {
      }

      public Dalrovik.Beast.TradeMarket.QueryPromotionsResponse Success { get; set; }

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
                // QueryPromotionsResponse.Read throws INVALID_DATA when the response lacks field
                // 1, and that throw aborts this Read.
                Success = new Dalrovik.Beast.TradeMarket.QueryPromotionsResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("QueryPromotions_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Success is written through QueryPromotionsResponse.Write, which omits null lists.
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
        var other = that as QueryPromotions_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Equality reaches into QueryPromotionsResponse.Equals, which compares list contents.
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
        var __sb = new System.Text.StringBuilder("QueryPromotions_result(");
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
    /// Carries the RefreshPromotedItemsRequest for a RefreshPromotedItems call at field 1.
    /// </summary>
    public class RefreshPromotedItems_args : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RefreshPromotedItems_args() {
      }

      public Dalrovik.Beast.TradeMarket.RefreshPromotedItemsRequest Request { get; set; }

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
                // RefreshPromotedItemsRequest.Read requires both its version and its itemRefs; a
                // request missing either makes this Read throw.
                Request = new Dalrovik.Beast.TradeMarket.RefreshPromotedItemsRequest();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RefreshPromotedItems_args");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The nested Write always sends version but sends itemRefs only when it is non-null.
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
        var other = that as RefreshPromotedItems_args;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Request, other.Request);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // The hash is the request's hash, which mixes its Version and ItemRefs.
          hash = (hash * 397) ^ (Request != null ? Request.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RefreshPromotedItems_args(");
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
    /// Reply holder for RefreshPromotedItems, with Success at ID 0 and Err at ID 1;
    /// recv_RefreshPromotedItems reads it.
    /// </summary>
    public class RefreshPromotedItems_result : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase {
      public RefreshPromotedItems_result() {
      }

      public Dalrovik.Beast.TradeMarket.RefreshPromotedItemsResponse Success { get; set; }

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
                // Success is decoded by RefreshPromotedItemsResponse.Read, which throws
                // INVALID_DATA if the ItemStates list is absent.
                Success = new Dalrovik.Beast.TradeMarket.RefreshPromotedItemsResponse();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RefreshPromotedItems_result");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // Success and Err are written only when set, and the stop marker then closes the struct.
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
        var other = that as RefreshPromotedItems_result;
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;
        return System.Object.Equals(Success, other.Success)
          && System.Object.Equals(Err, other.Err);
      }

      public override int GetHashCode() {
        int hash = 0;
        unchecked {
          // Example: Success hash 5 and a null Err give 5, then 5*397^0 = 1985.
          hash = (hash * 397) ^ (Success != null ? Success.GetHashCode() : 0);
          hash = (hash * 397) ^ (Err != null ? Err.GetHashCode() : 0);
        }
        return hash;
      }

      public override string ToString() {
        var __sb = new System.Text.StringBuilder("RefreshPromotedItems_result(");
        bool __first = true;
        // Prints RefreshPromotedItems_result() when neither field is set, and a comma appears only
        // between two printed fields.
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
  }
}
