/*
 * Turns each inbox operation into a routine that runs one remote call on the shared request worker
 * through ServiceRequestHelper.DoRequest. Each method supplies the service id, a method-name
 * string, CreateClient as the client factory, a Begin delegate that forwards the caller's request
 * and an End delegate that reads the reply. SendMessage, QueryMessages and
 * GetNumberOfUnreadMessages return typed routines that carry their response, and
 * UpdateMessageState and DeleteMessages return plain routines. SendMessage passes the sender to
 * the helper, and the other four pass the recipient.
 */
using UnityEngine;

using Thrift.Protocol;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
  /// <summary>
  /// Built only through Create, and its single field is the worker, so one instance can serve every
  /// inbox call.
  /// </summary>
  internal class InboxServiceImpl : InboxService
  {
    /// <summary>
    /// Assigned once by the constructor, and each of the five calls hands it to DoRequest.
    /// </summary>
    private IRequestWorker worker;

    private InboxServiceImpl(IRequestWorker worker, IEnvironment environ)
      : base()
    {
      this.worker = worker;
      return;
    }

    internal static Service Create(IRequestWorker worker, IEnvironment environ)
    {
      return new InboxServiceImpl(worker, environ);
    }

    /// <summary>
    /// The SendMessageResponse returned by End_SendMessage becomes the routine's result, and
    /// request.Sender is the helper's last argument.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Inbox.SendMessageResponse> SendMessage(global::Dalrovik.Beast.Inbox.SendMessageRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Inbox.SendMessageResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.SendMessageResponse>(this.worker, InboxService.Id(), "SendMessage", new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.SendMessageResponse>.ClientFactory(Dalrovik.Beast.Internal.InboxServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.SendMessageResponse>.Begin((client, wRequest) => client.Begin_SendMessage(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.SendMessageResponse>.End(client => client.End_SendMessage(null)),
        request.Sender));
    }

    /// <summary>
    /// Passes request.Recipient and yields the QueryMessagesResponse returned by End_QueryMessages.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Inbox.QueryMessagesResponse> QueryMessages(global::Dalrovik.Beast.Inbox.QueryMessagesRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Inbox.QueryMessagesResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.QueryMessagesResponse>(this.worker, InboxService.Id(), "QueryMessages", new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.QueryMessagesResponse>.ClientFactory(Dalrovik.Beast.Internal.InboxServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.QueryMessagesResponse>.Begin((client, wRequest) => client.Begin_QueryMessages(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.QueryMessagesResponse>.End(client => client.End_QueryMessages(null)),
        request.Recipient));
    }

    /// <summary>
    /// Uses the one-type-argument helper and a non-generic MethodRoutine, so callers can wait for
    /// completion but get no payload. The helper's last argument is request.Recipient.
    /// </summary>
    public override IRoutine UpdateMessageState(global::Dalrovik.Beast.Inbox.UpdateMessageStateRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Inbox.InboxService.Client>(this.worker, InboxService.Id(), "UpdateMessageState", new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client>.ClientFactory(Dalrovik.Beast.Internal.InboxServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client>.Begin((client, wRequest) => client.Begin_UpdateMessageState(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client>.End(client => client.End_UpdateMessageState(null)),
        request.Recipient));
    }

    /// <summary>
    /// Same no-result form as UpdateMessageState, again passing request.Recipient to the helper.
    /// </summary>
    public override IRoutine DeleteMessages(global::Dalrovik.Beast.Inbox.DeleteMessagesRequest request)
    {
      return new MethodRoutine(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Inbox.InboxService.Client>(this.worker, InboxService.Id(), "DeleteMessages", new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client>.ClientFactory(Dalrovik.Beast.Internal.InboxServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client>.Begin((client, wRequest) => client.Begin_DeleteMessages(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client>.End(client => client.End_DeleteMessages(null)),
        request.Recipient));
    }

    /// <summary>
    /// Yields the whole GetNumberOfUnreadMessagesResponse object rather than pulling one field out
    /// of it, unlike BroadcastEvent in the social feed wrapper, which projects SequenceId.
    /// </summary>
    public override IReturnRoutine < global::Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesResponse> GetNumberOfUnreadMessages(global::Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesRequest request)
    {
      return new MethodRoutine < global::Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesResponse>(ServiceRequestHelper.DoRequest < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesResponse>(this.worker, InboxService.Id(), "GetNumberOfUnreadMessages", new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesResponse>.ClientFactory(Dalrovik.Beast.Internal.InboxServiceImpl.CreateClient),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesResponse>.Begin((client, wRequest) => client.Begin_GetNumberOfUnreadMessages(null, null, request)),
        new ServiceRequestHelperBase < global::Dalrovik.Beast.Inbox.InboxService.Client, global::Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesResponse>.End(client => client.End_GetNumberOfUnreadMessages(null)),
        request.Recipient));
    }

    /// <summary>
    /// Serves as the ClientFactory for all five calls and builds the InboxService client from the
    /// input protocol, then the output protocol.
    /// </summary>
    public static global::Dalrovik.Beast.Inbox.InboxService.Client CreateClient(TProtocol iprot, TProtocol oprot)
    {
      return new global::Dalrovik.Beast.Inbox.InboxService.Client(iprot, oprot);
    }
  }
}
