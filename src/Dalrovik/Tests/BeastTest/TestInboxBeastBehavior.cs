using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Internal;
using Dalrovik.Beast.Messaging;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Guts.PTree;

namespace Dalrovik.Tests.BeastTest {
/// <summary>
/// One ordered scenario that fills an inbox, then checks caching, MaxHistory trimming, deleting,
/// read state, periodic refresh, profanity masking and delegate filtering. Later steps reuse
/// message lists captured by earlier ones, so the steps cannot be reordered.
/// </summary>
class TestInboxBeastBehavior : TestBaseBeastBehavior {
  private class AuthenticatedUser {
    public List<AccountRefLoggedIn> Auth { get; set; } 
    public string AuthToken { get; set; } 
    public TestGame Game { get; set; } 
  }
  
  /// <summary>
  /// The first batch is 53 messages and the cap is 70. The second batch sends i = 53..79 (27
  /// messages), for 80 in total, which is 10 over the cap.
  /// </summary>
  int NumMessagesToSend = 53;
  int MaxHistory = 70;
  const string GoodMessage="i am the very model of a modern major general";
  const string BadMessage="fuck";
  const string FilteredBadMessage="****";

  public TestInboxBeastBehavior () {
  }

  /// <summary>
  /// Seeded from the clock, so each run creates games with new names.
  /// </summary>
  private static System.Random random =
    new System.Random((int)System.DateTime.Now.Ticks);

  private IReturnRoutine<AuthenticatedUser> newRandomGame() {
    return new MethodRoutine<AuthenticatedUser>(doNewRandomGame());
  }

  private string newRandomString(int size) {
    StringBuilder builder = new StringBuilder();
    char ch;
    for (int i = 0; i < size; i++) {
      // 65 + floor(26 * r) with r in [0, 1) gives 65..90, the uppercase letters A to Z.
      ch = System.Convert.ToChar(
        System.Convert.ToInt32(System.Math.Floor(26 * random.NextDouble() + 65)));
      builder.Append(ch);
    }

    return builder.ToString();
  }

  private IEnumerator doNewRandomGame() {
    var gamesService = IGameServiceFactory.CreateGameService<
      TestGameService>(this.Beast);
    var gameReq = gamesService.NewGame(newRandomString(32));
    yield return gameReq;
    var game = gameReq.Return.Value as TestGame;

    var retVal = new AuthenticatedUser();
    retVal.Auth = game.Auth;
    retVal.AuthToken = game.AuthToken;
    retVal.Game = game;
    yield return new Return<AuthenticatedUser>(retVal);
  }

  /// <summary>
  /// Compares in order, by Id payload bytes, State, Message and CleanMessage. Type and Contents are
  /// not compared.
  /// </summary>
  public bool MessagesEqual(List<IGameInboxMessage> l1, List<IGameInboxMessage> l2) {
    if (l1.Count != l2.Count)
      return false;
    for (var i=0; i<l1.Count; ++i) {
      if (!l1[i].Id.Payload.SequenceEqual(l2[i].Id.Payload))
        return false;
      if (l1[i].State != l2[i].State)
        return false;
      if (l1[i].Message != l2[i].Message)
        return false;
      if (l1[i].CleanMessage != l2[i].CleanMessage)
        return false;
    }

    return true;
  }

  protected override IEnumerator HandleTest() {
    // Common to future tests; create a new game and send it a number of
    // messages. First the sender...
    var senderReq = newRandomGame(); yield return senderReq;
    AuthenticatedUser sender = senderReq.Return.Value;
    var senderInbox = sender.Game.CreateInbox();
    yield return senderInbox.Initialize();
    //... then the recipient
    var recipReq = newRandomGame(); yield return recipReq;
    AuthenticatedUser recipient = recipReq.Return.Value;

    // Now the messages
    var messagesToSend = new List<object>();

    for (var i=0; i<NumMessagesToSend; ++i) {
      // Cycles by i % 3. Of the 53 messages, 18 are plain gifts, 18 are BadMessage and 17 are
      // GoodMessage.
      if (i%3 == 0) {
        messagesToSend.Add(senderInbox.SendMessage("gift",
          new PTree{{"i", i}},
          recipient.Game.Ref, null));
      }
      else if (i%3 == 1) {
        messagesToSend.Add(senderInbox.SendMessage(BadMessage,
          "a bad message",
          new PTree{{"i", i}},
          recipient.Game.Ref, null));
      }
      else {
        messagesToSend.Add(senderInbox.SendMessage(GoodMessage,
          "a good message",
          new PTree{{"i", i}},
          recipient.Game.Ref, null));
      }
    }

    yield return new SplitRoutine(messagesToSend);

    // Make sure everything worked by loading the cache into a new
    // inbox, using a fresh persistence buffer
    var persistence = new MemoryPersistenceStrategy();

    var conf = GameInbox.DefaultConfig();
    // With 53 messages and a limit of 15, the pages are 15 + 15 + 15 + 8.
    conf.QueryLimit = 15; // preferably this is relatively prime to the number of
                          // messages sent below, so we can be assured of internal
                          // consistency
    conf.MaxHistory = MaxHistory;
    var inbox = recipient.Game.CreateInbox(conf, persistence);
    yield return inbox.Initialize();

    if (inbox.Messages.Count != NumMessagesToSend)
      Fail("not enough messages");
    
    // Hack to ensure that these will have higher Sequences
    var secondBatchSendTime = System.DateTime.UtcNow;
    // Blocks the thread for one second. The Sent check below compares against the time taken
    // before this pause.
    System.Threading.Thread.Sleep(1000);
    // Now, start sending anew, so we can test MaxHistory
    messagesToSend = new List<object>();
    for (var i=NumMessagesToSend; i<MaxHistory+10; ++i) {
      messagesToSend.Add(senderInbox.SendMessage("gift",
          new PTree{{"i", i}},
          recipient.Game.Ref, null));
    }

    yield return new SplitRoutine(messagesToSend);

    yield return inbox.ForceRefresh();

    // We should have the max history
    if (inbox.Messages.Count != MaxHistory)
      Fail("not enough messages, should have full history");
    // Everything should have been created after the "second batch"
    for (var i=0; i<MaxHistory-NumMessagesToSend; ++i) {
      // Messages are expected newest first, so the first 17 (70 - 53) must all come from the
      // second batch.
      if (inbox.Messages[i].Sent < secondBatchSendTime) {
        Fail("second batch message has a send time earlier than cutoff");
      }
    }

    // Now, save everything and free the first inbox
    var messages = new List<IGameInboxMessage>(inbox.Messages);
    // Dispose is expected to write the cache; the stream length check below depends on it.
    inbox.Dispose();

    if (persistence.stream.Length == 0)
      Fail("shouldn't have empty persistence buffer");

    // Now we load with the same dataset to start
    var conf2 = GameInbox.DefaultConfig();
    conf2.QueryLimit = 15; // preferably this is relatively prime to the number of
                          // messages sent below, so we can be assured of internal
                          // consistency
    conf2.MaxHistory = MaxHistory;
    // Reuses the same persistence object, so this inbox starts from the cache the previous inbox
    // saved.
    var otherInbox = recipient.Game.CreateInbox(conf2, persistence);
    yield return otherInbox.Initialize();
    
    // We should have the max history
    if (otherInbox.Messages.Count != MaxHistory)
      Fail("not enough messages after loading cache, should have full history");

    // Do a (get element)/(by ref/Id) to ensure that they're equal
    if (!MessagesEqual(otherInbox.Messages, messages))
      Fail("messages not equivalent");

    otherInbox.Dispose();

    // Save a copy of messages so we can test after a delete
    var messagesAfterDelete = new List<IGameInboxMessage>();

    // Now, delete some messages and make sure they're local
    var conf3 = GameInbox.DefaultConfig();
    conf3.QueryLimit = 15; // preferably this is relatively prime to the number of
                          // messages sent below, so we can be assured of internal
                          // consistency
    conf3.MaxHistory = MaxHistory;
    // A fresh persistence object means lastInbox starts with no cache.
    persistence = new MemoryPersistenceStrategy();
    var lastInbox = recipient.Game.CreateInbox(conf3, persistence);
    yield return lastInbox.Initialize();

    // We should have the max history
    if (lastInbox.Messages.Count != MaxHistory)
      Fail("shouldn't have an non-maxed inbox");

    messagesAfterDelete.AddRange(lastInbox.Messages);
    // Deletes the ten newest messages, which leaves 60.
    lastInbox.DeleteMessages(lastInbox.Messages.Take(10).ToArray());
    if (lastInbox.Messages.Count != MaxHistory-10)
      Fail("deleted messages still exist");

    // do a fixup since everything shifted forward by ten
    messagesAfterDelete.RemoveRange(0, 10);

    if (!MessagesEqual(lastInbox.Messages, messagesAfterDelete))
      Fail("messages not equivalent after delete");

    // update the rest of these, they should havel least Ref
    lastInbox.UpdateMessageStates(MessageState.Read,
                               lastInbox.Messages.Take(11).ToArray());
    for (int i = 0; i < lastInbox.Messages.Count; ++i) {
      if (i < 11 && lastInbox.Messages[i].State != MessageState.Read) {
        Fail("message should have read state");
      } else if (i >= 11 && lastInbox.Messages[i].State != MessageState.Unread) {
        Fail("message should have unread state");
      }
    }
    
    // State is part of MessagesEqual, so this passes only if messagesAfterDelete holds the same
    // message objects the inbox updated.
    if (!MessagesEqual(lastInbox.Messages, messagesAfterDelete))
      Fail("messages not equivalent after delete, refs should be maintained");

    yield return lastInbox.ForceRefresh();
    // Waits 5 s after the refresh before checking that the saved cache was cleared.
    yield return new TimeRoutine(5);
     
    // Invalidation of cache only works when we start with a valid cache state,
    // deleting messages on its own doesnt invalidate
    if (persistence.stream.Length != 0)
      Fail("saved cache should be invalidated after a message delete");

    lastInbox.Dispose();

    // The above inbox should now contain MaxHistory-10 messages in cache
    var conf4 = GameInbox.DefaultConfig();
    conf4.QueryLimit = 15; // preferably this is relatively prime to the number of
                          // messages sent below, so we can be assured of internal
                          // consistency
    conf4.MaxHistory = MaxHistory - 10;
    persistence = new MemoryPersistenceStrategy();
    var freshInbox = recipient.Game.CreateInbox(conf4, persistence);
    yield return freshInbox.Initialize();

    // We should have the max history
    if (freshInbox.Messages.Count != MaxHistory-10)
      Fail("deleted messages still exist after refreshing new inbox");

    if (!MessagesEqual(freshInbox.Messages, messagesAfterDelete))
      Fail("messages in new inbox not equivalent after delete");

    freshInbox.Dispose();

    var conf5 = GameInbox.DefaultConfig();
    conf5.RefreshIntervalSeconds = 2;
    conf5.MaxHistory = 8;
    persistence = new MemoryPersistenceStrategy();
    var refreshInbox = recipient.Game.CreateInbox(conf5, persistence);
    yield return refreshInbox.Initialize();
    
    messagesToSend = new List<object>();
    // Seven new messages with a cap of 8: the inbox should hold these seven plus the newest older
    // message, which is messagesAfterDelete[0].
    for (int i = 0; i < 7; ++i) { // == 7, max history == 8
      messagesToSend.Add(senderInbox.SendMessage("gift",
          new PTree{{"j", i}},
          recipient.Game.Ref, null));
    }
    yield return new SplitRoutine(messagesToSend);
    // Waits one second past the 2 s refresh interval, so a periodic refresh has to happen without
    // ForceRefresh.
    yield return new TimeRoutine(conf5.RefreshIntervalSeconds + 1);

    if (refreshInbox.Messages.Count != 8)
      Fail("Wrong # of messages {0}", refreshInbox.Messages.Count);

    if (!MessagesEqual(new List<IGameInboxMessage>(){refreshInbox.Messages[7]},
                      new List<IGameInboxMessage>(){messagesAfterDelete[0]}))
      Fail("Messages out of sync");

    for (int i = 0; i < 7; ++i) {
      // Newest first, so index 0 holds j = 6 and index 6 holds j = 0.
      if (refreshInbox.Messages[i].Contents.Get<int>("j") != 6-i)
        Fail("Bad contents");
    }
    refreshInbox.Dispose();
    senderInbox.Dispose();

    // Send one clean and one profane message and check how they arrive
    senderReq = newRandomGame(); yield return senderReq;
    sender = senderReq.Return.Value;
    var profanitySenderInbox = sender.Game.CreateInbox();
    yield return profanitySenderInbox.Initialize();
    recipReq = newRandomGame(); yield return recipReq;
    recipient = recipReq.Return.Value;

    messagesToSend = new List<object>();
    messagesToSend.Add(profanitySenderInbox.SendMessage(GoodMessage,
      "a good message",
      new PTree{{"i", 0}},
      recipient.Game.Ref, null));
    messagesToSend.Add(profanitySenderInbox.SendMessage(BadMessage,
      "a bad message",
      new PTree{{"i", 1}},
      recipient.Game.Ref, null));

    yield return new SplitRoutine(messagesToSend);

    var recipientInbox = recipient.Game.CreateInbox();
    yield return recipientInbox.Initialize();
    yield return recipientInbox.ForceRefresh();

    messages = recipientInbox.Messages;
    if (messages.Count != 2)
      Fail("should have two messages");

    // Index 0 is expected to be the i = 1 message. Its Message stays unchanged, and CleanMessage
    // masks each of its four letters.
    var bad = messages[0];
    if (bad.Type != "a bad message")
      Fail("expected type mismatch");
    if (bad.Contents.Get<int>("i") != 1)
      Fail("bad contents");
    if (bad.Message != BadMessage)
      Fail("bad message has wrong contents");
    if (bad.CleanMessage != FilteredBadMessage)
      Fail("bad message wasn't filtered correctly");

    var good = messages[1];
    if (good.Type != "a good message")
      Fail("expected type mismatch");
    if (good.Contents.Get<int>("i") != 0)
      Fail("bad contents");
    if (good.Message != GoodMessage)
      Fail("good message has wrong contents");

    // Test filtering

    // Re-create the sender so we can be assured no predecessors have messed with
    // the delegates. We want to ensure that when we call Initialize() after
    // setting the delegate, we're not able to see messages that should have been
    // filtered, and that after we set (length before != length after) we no
    // longer have these messages around.
    senderReq = newRandomGame(); yield return senderReq;
    sender = senderReq.Return.Value;
    var senderInbox2 = sender.Game.CreateInbox();
    yield return senderInbox2.Initialize();
    recipReq = newRandomGame(); yield return recipReq;
    recipient = recipReq.Return.Value;

    messagesToSend = new List<object>();
    // Even i gets "good" and odd i gets "bad", five of each.
    for (var i=0; i<10; ++i) {
      if (i%2 == 0) {
        messagesToSend.Add(senderInbox2.SendMessage("gift",
          new PTree{
            {"content", "good"},
            {"i", i}},
          recipient.Game.Ref, null));
      }
      else {
        messagesToSend.Add(senderInbox2.SendMessage("gift",
          new PTree{
            {"content", "bad"},
            {"i", i}},
          recipient.Game.Ref, null));
      }
    }

    yield return new SplitRoutine(messagesToSend);
    
    EnableDebugLog = true;
    persistence = new MemoryPersistenceStrategy();
    // inboxFirst and inboxSecond share this persistence object.
    var inboxFirst = recipient.Game.CreateInbox(null, persistence);
    yield return inboxFirst.Initialize();
    if (inboxFirst.Messages.Count != 10)
      Fail("not enough messages");

    // Setting Delegate is expected to filter the already loaded messages straight away, taking 10
    // down to 5.
    inboxFirst.Delegate = new TestFilter();
    if (inboxFirst.Messages.Count != 5)
      Fail("should have 5 messages after filtering");
    inboxFirst.Dispose();
    // Everything's created similarly to above; now we'll create a new inbox
    // with a delegate and see if things are filtered
    var inboxSecond = recipient.Game.CreateInbox(null, persistence);
    // The delegate is set before Initialize, so "bad" messages must be filtered while the inbox
    // loads.
    inboxSecond.Delegate = new TestFilter();
    yield return inboxSecond.Initialize();

    if (inboxSecond.Messages.Count != 5)
      Fail("Should be filtered after an initialize: {0}", inboxSecond.Messages.Count);

    // One more "bad" message. After the refresh the count must still be 5.
    yield return senderInbox2.SendMessage("gift",
        new PTree{
          {"content", "bad"}},
        recipient.Game.Ref, null);

    yield return inboxSecond.ForceRefresh();

    // the second should be executed within the first loop, so setting it
    // shouldn't do anything
    if (inboxSecond.Messages.Count != 5)
      Fail("Should be filtered after a refresh: {0}", inboxSecond.Messages.Count);


    Pass();
  }

  private class TestFilter : IGameInboxDelegate {
    // we'll implement the filter that is only accepting messages where
    // Contents["content"] == "good"
    public bool FilterMessage(IGameInboxMessage message) {
      // Returning true rejects the message. Any content other than the string "good" is rejected.
      if (message.Contents["content"] as string == "good")
        return false;

      // everything else is rejected
      return true;
    }
  }
}

}
