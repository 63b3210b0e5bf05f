/*
 * Defines the dashboard service contract of six operations: currency lookups, two message sends
 * and definition-id queries. Each operation comes in three forms: a blocking call, and a
 * Begin_/End_ pair in the IAsyncResult pattern. An End_ method must be given the IAsyncResult
 * returned by the matching Begin_. The Client in the companion file implements this contract over
 * Thrift protocols, and the Processor dispatches incoming calls to an implementation of it.
 */
using System;
using System.Collections.Generic;

namespace Dalrovik.Beast.Dashboard {
  public partial class DashboardServiceInternal {
    /// <summary>
    /// The Processor only calls the blocking members of an implementation. A ServiceError thrown by
    /// one is sent back to the caller, and any other exception escapes the dispatch.
    /// </summary>
    public interface Iface {
      GetCurrenciesResponse GetCurrencies(GetCurrenciesRequest request);
      IAsyncResult Begin_GetCurrencies(AsyncCallback callback, object state, GetCurrenciesRequest request);
      GetCurrenciesResponse End_GetCurrencies(IAsyncResult asyncResult);
      void SendCurrencyRewardMessage(SendCurrencyRewardMessageRequest request);
      IAsyncResult Begin_SendCurrencyRewardMessage(AsyncCallback callback, object state, SendCurrencyRewardMessageRequest request);
      void End_SendCurrencyRewardMessage(IAsyncResult asyncResult);
      void SendInboxMessage(SendInboxMessageRequest request);
      IAsyncResult Begin_SendInboxMessage(AsyncCallback callback, object state, SendInboxMessageRequest request);
      void End_SendInboxMessage(IAsyncResult asyncResult);
      GetRewardableDefinitionIdsResponse GetRewardableDefinitionIds(GetRewardableDefinitionIdsRequest request);
      IAsyncResult Begin_GetRewardableDefinitionIds(AsyncCallback callback, object state, GetRewardableDefinitionIdsRequest request);
      GetRewardableDefinitionIdsResponse End_GetRewardableDefinitionIds(IAsyncResult asyncResult);
      GetCurrencyIdsResponse GetCurrencyIds(GetCurrencyIdsRequest request);
      IAsyncResult Begin_GetCurrencyIds(AsyncCallback callback, object state, GetCurrencyIdsRequest request);
      GetCurrencyIdsResponse End_GetCurrencyIds(IAsyncResult asyncResult);
      Dictionary<string, List<string>> GetDefinitionIds(GetDefinitionIdsRequest request);
      IAsyncResult Begin_GetDefinitionIds(AsyncCallback callback, object state, GetDefinitionIdsRequest request);
      Dictionary<string, List<string>> End_GetDefinitionIds(IAsyncResult asyncResult);
    }
  }
}
