// Stand-in server: the "inbox" service (see Server.cs). SendMessage keeps a copy of the message for
// each recipient (its own id, the sender, the time sent, the state, the expiry from the time to
// live, the text under the inbox metadata keys); the other calls read and change a recipient's
// copies. An id carries the order messages were sent in: Before and Since page by it, and ids are
// matched by it (MessageId.Equals compares the payload arrays by reference). No game rules: the
// text is kept as sent, and its cleaned form is the text as the profanity service masks it.
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Inbox;
using Dalrovik.Beast.Internal;
using Message = Dalrovik.Beast.Messaging.Message;
using MessageAddress = Dalrovik.Beast.Messaging.MessageAddress;
using MessageId = Dalrovik.Beast.Messaging.MessageId;
using MessageState = Dalrovik.Beast.Messaging.MessageState;

namespace BeastServer
{
    [Serves("inbox", typeof(InboxService))]
    public class InboxHandler : IJoinsServer
    {
        /// <summary>Each recipient's messages, in the order they were sent.</summary>
        public readonly Dictionary<GameRef, List<Message>> Inboxes = new Dictionary<GameRef, List<Message>>();

        private long nextId;
        private DateTime lastSent = DateTime.MinValue;
        private ProfanityHandler profanity;

        public void Join(Server server)
        {
            profanity = server.Get<ProfanityHandler>();
        }

        public SendMessageResponse SendMessage(SendMessageRequest request)
        {
            DateTime sent = DateTime.UtcNow;
            sent = sent.AddTicks(-(sent.Ticks % TimeSpan.TicksPerMillisecond));
            if (sent <= lastSent) sent = lastSent.AddMilliseconds(1);
            lastSent = sent;
            foreach (GameRef recipient in request.Recipients)
            {
                var message = new Message(new MessageAddress(GameObjectRef(recipient), inboxConstants.InboxMessagingCategory),
                    MessageState.Unread, request.Type, ThriftConversions.ConvertDateTime(sent));
                message.Id = new MessageId(BitConverter.GetBytes(nextId++));
                message.Sender = GameObjectRef(request.Sender);
                message.Contents = request.Contents;
                if (request.Message != null)
                {
                    message.Metadata = new Dictionary<string, string>
                    {
                        { inboxConstants.MessageMetadataKey, request.Message },
                        { inboxConstants.CleanMessageMetadataKey, profanity.Mask(request.Message) },
                    };
                }
                if (request.TimeToLive.HasValue)
                {
                    message.Expiration = ThriftConversions.ConvertDateTime(sent.AddSeconds(request.TimeToLive.Value));
                }
                Inbox(recipient).Add(message);
            }
            return new SendMessageResponse();
        }

        /// <summary>
        /// The newest of the recipient's unexpired messages sent after Since and before Before, at
        /// most Limit of them, newest first.
        /// </summary>
        public QueryMessagesResponse QueryMessages(QueryMessagesRequest request)
        {
            IEnumerable<Message> messages = Live(request.Recipient);
            if (request.Since != null) messages = messages.Where(m => Order(m.Id) > Order(request.Since));
            if (request.Before != null) messages = messages.Where(m => Order(m.Id) < Order(request.Before));
            return new QueryMessagesResponse(messages.Reverse().Take(request.Limit).ToList());
        }

        public void UpdateMessageState(UpdateMessageStateRequest request)
        {
            foreach (MessageStateChange change in request.Changes)
            {
                Message message = Inbox(request.Recipient).FirstOrDefault(m => Order(m.Id) == Order(change.Id));
                if (message != null) message.State = change.State;
            }
        }

        public void DeleteMessages(DeleteMessagesRequest request)
        {
            var ids = new HashSet<long>(request.MessageIds.Select(Order));
            Inbox(request.Recipient).RemoveAll(m => ids.Contains(Order(m.Id)));
        }

        public GetNumberOfUnreadMessagesResponse GetNumberOfUnreadMessages(GetNumberOfUnreadMessagesRequest request)
        {
            return new GetNumberOfUnreadMessagesResponse(Live(request.Recipient).Count(m => m.State == MessageState.Unread));
        }

        private List<Message> Inbox(GameRef recipient)
        {
            List<Message> inbox;
            if (!Inboxes.TryGetValue(recipient, out inbox))
            {
                inbox = Inboxes[recipient] = new List<Message>();
            }
            return inbox;
        }

        /// <summary>
        /// The recipient's messages not yet expired.
        /// </summary>
        private IEnumerable<Message> Live(GameRef recipient)
        {
            DateTime now = DateTime.UtcNow;
            return Inbox(recipient).Where(m => m.Expiration == null || ThriftConversions.ConvertTimestamp(m.Expiration) > now);
        }

        private static long Order(MessageId id)
        {
            return BitConverter.ToInt64(id.Payload, 0);
        }

        private static ServiceObjectRef GameObjectRef(GameRef game)
        {
            return new ServiceObjectRef { ServiceName = "games", Tag = "g", Id = game.Key };
        }
    }
}
