using System;
using System.Collections.Generic;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Messaging;
using Dalrovik.Guts.PTree;

namespace Dalrovik.Beast
{
    public interface IGameInbox : IDisposable, IBeastContainer
	{
		/// <summary>
		/// Raised when Messages changes after a sync.
		/// </summary>
		event System.Action Update;

		IGameInboxDelegate Delegate { get; set; }
		List<IGameInboxMessage> Messages { get; }
		/// <summary>
		/// A null timeToLive leaves the expiry unset, and Expiration may then be null.
		/// </summary>
		IRoutine SendMessage(string message, string type, PTree contents, GameRef recipient, TimeSpan? timeToLive);
		IRoutine SendMessage(string type, PTree contents, GameRef recipient, TimeSpan? timeToLive);
		/// <summary>
		/// Sends one message to many recipients in a single call.
		/// </summary>
		IRoutine SendMessage(string type, PTree contents, IList<GameRef> recipients, TimeSpan? timeToLive);

		/// <summary>
		/// params lets any number of messages be passed, including none.
		/// </summary>
		void DeleteMessages(params IGameInboxMessage[] messages);
		void UpdateMessageStates(MessageState state, params IGameInboxMessage[] messages);

		// we don't automatically update our inbox, tell it if you can and want to be
		// fed with an update and we'll manage the syncing for you
		IRoutine SetFocused(bool focused);
	}

    public interface IGameInboxDelegate
	{
		/// <summary>
		/// Returning true drops a message from Messages, letting the game hide types it does not
		/// handle.
		/// </summary>
		bool FilterMessage(IGameInboxMessage message);
	}

    public interface IGameInboxMessage
	{
		MessageId Id { get; }

		ServiceObjectRef Sender { get; }
		GameRef SenderAsGameRef();


		/// <summary>
		/// State can be set on one message, while UpdateMessageStates sets it on several.
		/// </summary>
		MessageState State { get; set; }

        string Type { get; }
        string Message { get; }
		/// <summary>
		/// CleanMessage is a processed form of Message; both are kept.
		/// </summary>
		string CleanMessage { get; }
		PTree Contents { get; }

        DateTime Sent { get; }

		/// <summary>
		/// Null means the message has no expiry.
		/// </summary>
		DateTime? Expiration { get; }
	}
}
