/*
 * Exercises the game inbox end to end inside a BeastHarness: each test starts two games on
 * separate install ids, sends messages from one inbox to the other, and checks what the recipient
 * sees. Every asynchronous call goes through h.Run so its result is ready before the next
 * assertion. Read states and deletes stay local until the recipient's Beast is flushed, and new
 * server messages appear only after SetFocused(true) refreshes the inbox, so the tests keep that
 * order of calls. Server-side checks call InboxService directly, bypassing the inbox's own list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BeastServer;
using Dalrovik.Beast;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Internal;
using Dalrovik.Guts.PTree;
using Xunit;
using Authentication = Dalrovik.Beast.Inbox.Authentication;
using GetNumberOfUnreadMessagesRequest = Dalrovik.Beast.Inbox.GetNumberOfUnreadMessagesRequest;
using MessageState = Dalrovik.Beast.Messaging.MessageState;
using QueryMessagesRequest = Dalrovik.Beast.Inbox.QueryMessagesRequest;
using Game = Dalrovik.Beast.Internal.GameImpl<Dalrovik.Beast.Internal.PTreeGameObjectImpl>;

namespace Dalrovik.Tests
{
    public class InboxTests
    {
        /// <summary>
        /// A new game played on its own device (install id).
        /// </summary>
        private static Game NewGame(BeastHarness h, string installId, out TestBeastBehavior b)
        {
            // The install id gives each game its own device. The behavior is returned through the
            // out parameter so callers can flush that game's Beast or query through it.
            b = h.Start<TestBeastBehavior>(o => o.InstallId = installId);
            return h.Run(b.Beast.CreateDefaultGameService().NewGame<Game, Game>(installId, null));
        }

        private static int Unread(BeastHarness h, TestBeastBehavior b, GameRef recipient)
        {
            // Asks the service directly, so the count reflects only what the server holds; local
            // state changes must be flushed first.
            return h.Run(b.Beast.GetImmediateService<InboxService>().GetNumberOfUnreadMessages(new GetNumberOfUnreadMessagesRequest(recipient))).Count;
        }

        private static void Send(BeastHarness h, IGameInbox from, GameRef to, params string[] types)
        {
            // Sends one message per type with no text, contents or expiration. Each send completes
            // before the next, so later types are newer: sending "greeting" then "spam" lists as
            // ["spam", "greeting"].
            foreach (string type in types) h.Run(from.SendMessage(type, null, to, null));
        }

        [Fact]
        public void ASentMessageShowsInTheRecipientsInboxesAfterARefreshWithTheUpdateEvent()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior ab, bb;
                Game a = NewGame(h, "a", out ab);
                Game b = NewGame(h, "b", out bb);
                IGameInbox inboxA = h.Run(a.GetInbox());
                IGameInbox inboxB = h.Run(b.GetInbox());
                Assert.Empty(inboxB.Messages);
                int updates = 0;
                // Counting Update events shows that a refresh bringing in two messages raises the
                // event once.
                inboxB.Update += () => updates++;

                // The one-hour expiry is checked below as Sent plus one hour.
                h.Run(inboxA.SendMessage("hello", "greeting", PTree.Parse("{\"gold\":5}"), b.Ref, TimeSpan.FromHours(1)));
                // The recipient list includes the sender, so the invite also lands in A's own
                // inbox.
                h.Run(inboxA.SendMessage("invite", null, new List<GameRef> { a.Ref, b.Ref }, null));
                // Sending does not push anything into B's inbox; it stays empty until refreshed.
                Assert.Empty(inboxB.Messages);
                h.Run(inboxB.SetFocused(true));

                Assert.Equal(1, updates);
                // Messages list newest first: the invite was sent after the greeting.
                Assert.Equal(new[] { "invite", "greeting" }, inboxB.Messages.Select(m => m.Type));
                IGameInboxMessage hello = inboxB.Messages[1];
                Assert.Equal("hello", hello.Message);
                Assert.Equal("hello", hello.CleanMessage);
                Assert.Equal(5, hello.Contents.Get<int>("gold"));
                Assert.Equal(a.Ref, hello.SenderAsGameRef());
                Assert.Equal(MessageState.Unread, hello.State);
                Assert.Equal(hello.Sent.AddHours(1), hello.Expiration);
                IGameInboxMessage invite = inboxB.Messages[0];
                Assert.Null(invite.Message);
                Assert.Null(invite.Contents);
                Assert.Null(invite.Expiration);

                h.Run(inboxA.SetFocused(true));
                Assert.Equal("invite", inboxA.Messages.Single().Type);
            }
        }

        [Fact]
        public void AMessageMarkedReadStaysReadAndADeletedOneIsGoneFromTheSendersQueryToo()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior ab, bb;
                Game a = NewGame(h, "a", out ab);
                Game b = NewGame(h, "b", out bb);
                IGameInbox inboxA = h.Run(a.GetInbox());
                Send(h, inboxA, b.Ref, "greeting");
                IGameInbox inboxB = h.Run(b.GetInbox());
                // B's inbox is opened after the send, so its first load already holds the greeting
                // without a refresh.
                IGameInboxMessage message = inboxB.Messages.Single();

                // The change is sent with the game's next batch.
                message.State = MessageState.Read;
                // The flush sends the queued Read state, after which the server counts no unread
                // messages.
                h.Run(bb.Beast.Flush());
                Assert.Equal(0, Unread(h, bb, b.Ref));
                // Refreshing confirms that the Read state came back from the server, not just from
                // the local copy.
                h.Run(inboxB.SetFocused(true));
                Assert.Equal(MessageState.Read, inboxB.Messages.Single().State);

                // The delete takes effect locally at once; the server only sees it after the next
                // flush.
                inboxB.DeleteMessages(message);
                Assert.Empty(inboxB.Messages);
                h.Run(bb.Beast.Flush());
                // A's credentials are used to query B's messages, which shows that the deleted
                // message is gone from the sender's view too.
                var query = new QueryMessagesRequest(3, new Authentication(a.Auth, a.AuthToken), b.Ref, 10);
                Assert.Empty(h.Run(ab.Beast.GetImmediateService<InboxService>().QueryMessages(query)).Messages);
                h.Run(inboxB.SetFocused(true));
                Assert.Empty(inboxB.Messages);

                // A delete made while the one before is on its way is sent with the next batch.
                Send(h, inboxA, b.Ref, "first", "second");
                h.Run(inboxB.SetFocused(true));
                // While the first delete request is being sent, the listener deletes another
                // message. The first flush sends the first delete and the second flush sends the
                // one queued during it. An empty query proves both reached the server.
                bb.Beast.Worker.AddListener(new DeleteOnSend(inboxB));
                inboxB.DeleteMessages(inboxB.Messages.First());
                h.Run(bb.Beast.Flush());
                h.Run(bb.Beast.Flush());
                Assert.Empty(h.Run(ab.Beast.GetImmediateService<InboxService>().QueryMessages(query)).Messages);
            }
        }

        /// <summary>
        /// Deletes the inbox's first message once, as the worker sends a DeleteMessages call.
        /// </summary>
        private class DeleteOnSend : IRequestWorkerListener
        {
            private IGameInbox inbox;

            public DeleteOnSend(IGameInbox inbox)
            {
                this.inbox = inbox;
            }

            public void WillSendRequest(IRequest request)
            {
                // Acts only on a DeleteMessages request and only once, since the inbox is cleared
                // afterwards.
                if (request.Tag != "DeleteMessages" || inbox == null) return;
                // The list was ["second", "first"]. The test's delete removed "second", so this
                // removes "first".
                inbox.DeleteMessages(inbox.Messages.First());
                inbox = null;
            }

            public void WillBeginServerRequest() { }
            public void DidFinishRequest(IRequest request, Dalrovik.Beast.Core.ServiceError error) { }
            public void DidFinishServerRequest() { }
            public void EncounteredCriticalError(Exception e) { }
        }

        private class HideType : IGameInboxDelegate
        {
            public string Type;

            /// <summary>
            /// Returning true hides the message from the inbox's list.
            /// </summary>
            public bool FilterMessage(IGameInboxMessage message)
            {
                return message.Type == Type;
            }
        }

        [Fact]
        public void TheDelegatesFilterMessageHidesAMessageType()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior ab, bb;
                Game a = NewGame(h, "a", out ab);
                Game b = NewGame(h, "b", out bb);
                IGameInbox inboxA = h.Run(a.GetInbox());
                Send(h, inboxA, b.Ref, "greeting", "spam");
                IGameInbox inboxB = h.Run(b.GetInbox());
                Assert.Equal(new[] { "spam", "greeting" }, inboxB.Messages.Select(m => m.Type));

                // Setting the delegate filters the messages already loaded, with no refresh
                // needed.
                inboxB.Delegate = new HideType { Type = "spam" };
                Assert.Equal(new[] { "greeting" }, inboxB.Messages.Select(m => m.Type));
                Send(h, inboxA, b.Ref, "spam", "gift");
                h.Run(inboxB.SetFocused(true));
                // The filter also applies to newly fetched messages: the second "spam" is hidden
                // while "gift" shows.
                Assert.Equal(new[] { "gift", "greeting" }, inboxB.Messages.Select(m => m.Type));
            }
        }

        [Fact]
        public void TheInboxCacheFileReadsBackInANewSession()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior ab, bb;
                Game a = NewGame(h, "a", out ab);
                Game b = NewGame(h, "b", out bb);
                IGameInbox inboxA = h.Run(a.GetInbox());
                h.Run(inboxA.SendMessage("hello", "greeting", PTree.Parse("{\"gold\":5}"), b.Ref, null));
                Send(h, inboxA, b.Ref, "gift");
                IGameInbox inboxB = h.Run(b.GetInbox());
                DateTime sent = inboxB.Messages[1].Sent;
                // Quitting writes the inbox cache, leaving exactly one *-inbox.oc file under the
                // beast folder of the persistent data path.
                bb.OnApplicationQuit();
                Assert.Single(Directory.GetFiles(Path.Combine(UnityEngine.Application.persistentDataPath, "beast"), "*-inbox.oc"));

                // The server no longer has them: what the new session shows comes from the file.
                h.Server.Get<InboxHandler>().Inboxes.Clear();
                // Reusing install id "b" lets the new session find B's cache file. StartGame
                // resumes b.Ref rather than creating a new game.
                TestBeastBehavior again = h.Start<TestBeastBehavior>(o => o.InstallId = "b");
                Game b2 = h.Run(again.Beast.CreateDefaultGameService().StartGame<Game, Game>(b.Ref, null));
                IGameInbox inboxB2 = h.Run(b2.GetInbox());
                Assert.Equal(new[] { "gift", "greeting" }, inboxB2.Messages.Select(m => m.Type));
                IGameInboxMessage hello = inboxB2.Messages[1];
                Assert.Equal("hello", hello.Message);
                Assert.Equal(5, hello.Contents.Get<int>("gold"));
                Assert.Equal(a.Ref, hello.SenderAsGameRef());
                // The Sent timestamp survives the round trip through the file unchanged.
                Assert.Equal(sent, hello.Sent);
            }
        }

        [Fact]
        public void GetNumberOfUnreadMessagesCountsTheRecipientsUnreadMessages()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior ab, bb;
                Game a = NewGame(h, "a", out ab);
                Game b = NewGame(h, "b", out bb);
                IGameInbox inboxA = h.Run(a.GetInbox());
                Send(h, inboxA, b.Ref, "greeting", "gift", "invite");
                Assert.Equal(3, Unread(h, bb, b.Ref));
                // A only sent messages, so its unread count as a recipient is zero.
                Assert.Equal(0, Unread(h, bb, a.Ref));

                IGameInbox inboxB = h.Run(b.GetInbox());
                // Two of the three messages are marked read, so after the flush the count is 3 - 2
                // = 1.
                inboxB.UpdateMessageStates(MessageState.Read, inboxB.Messages[0], inboxB.Messages[1]);
                h.Run(bb.Beast.Flush());
                Assert.Equal(1, Unread(h, bb, b.Ref));
            }
        }

        [Fact]
        public void ARefreshPagesBackToMaxHistoryAndThenAsksOnlyForNewerMessages()
        {
            using (var h = new BeastHarness())
            {
                TestBeastBehavior ab, bb;
                Game a = NewGame(h, "a", out ab);
                Game b = NewGame(h, "b", out bb);
                IGameInbox inboxA = h.Run(a.GetInbox());
                Send(h, inboxA, b.Ref, "m1", "m2", "m3", "m4", "m5", "m6");
                GameInbox.Config config = GameInbox.DefaultConfig();
                // With at most 2 messages per query and a history cap of 5, the six messages take
                // several queries to load. m1 is beyond the cap and is not shown.
                config.QueryLimit = 2;
                config.MaxHistory = 5;
                IGameInbox inboxB = h.Run(b.CreateInbox(config).Initialize());
                Assert.Equal(new[] { "m6", "m5", "m4", "m3", "m2" }, inboxB.Messages.Select(m => m.Type));

                Send(h, inboxA, b.Ref, "m7", "m8");
                h.Run(inboxB.SetFocused(true));
                // After m7 and m8 arrive, the list stays capped at 5, so m3 and m2 drop out of
                // view.
                Assert.Equal(new[] { "m8", "m7", "m6", "m5", "m4" }, inboxB.Messages.Select(m => m.Type));
            }
        }
    }
}
