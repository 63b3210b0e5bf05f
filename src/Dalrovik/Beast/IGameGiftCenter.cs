using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    public interface IGameGiftCenter : IDisposable, IBeastContainer
	{
		/// <summary>
		/// Raised after a sync changes the gift lists.
		/// </summary>
		event System.Action Update;

		// we don't automatically update our gift center, tell it if you can and want to be
		// fed with an update and we'll manage the syncing for you
		IRoutine SetFocused(bool focused);

		// back referenced information
		List<IGameGift> SentGifts { get; }
		/// <summary>
		/// Both lists are exposed live; callers should take a copy before they change them.
		/// </summary>
		List<IGameGift> PendingGifts { get; }

		IGameGiftHistory GetHistory(GameRef gameRef);
		/// <summary>
		/// The overload without an argument returns the history for every game reference at once.
		/// </summary>
		Dictionary<GameRef, IGameGiftHistory> GetHistory();

		// Simple gifting methods
		IRoutine SendGift(GameRef recipient, string type, Dictionary<string, string> metadata);
    }
}
