/*
 * Abstract inbox service with five operations: sending, querying and counting unread messages
 * yield typed responses, while state updates and deletes yield a plain routine. Install registers
 * the internal factory under the "inbox" key.
 */
using int64 = System.Int64;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast
{
	public abstract class InboxService : Service
	{
		public abstract IReturnRoutine<Inbox.SendMessageResponse> SendMessage(Inbox.SendMessageRequest request);
		public abstract IReturnRoutine<Inbox.QueryMessagesResponse> QueryMessages(Inbox.QueryMessagesRequest request);
		public abstract IRoutine UpdateMessageState(Inbox.UpdateMessageStateRequest request);
		public abstract IRoutine DeleteMessages(Inbox.DeleteMessagesRequest request);
		public abstract IReturnRoutine<Inbox.GetNumberOfUnreadMessagesResponse> GetNumberOfUnreadMessages(Inbox.GetNumberOfUnreadMessagesRequest request);

		protected InboxService()
		{
		}

		/// <summary>
		/// Instance counterpart of the static Id, for callers holding a service object rather than
		/// the type.
		/// </summary>
		public string GetId()
		{
			return Id();
		}

		public static string Id()
		{
			return "inbox";
		}

		public static void Install(ServiceRegistry registry)
		{
			registry.InstallService(Id(), Internal.InboxServiceImpl.Create);
		}
	}
}
