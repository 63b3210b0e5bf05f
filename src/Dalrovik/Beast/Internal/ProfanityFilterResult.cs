/*
 * Carries a filtered message text in a settable CleanedMessage property.
 */
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
	public class ProfanityFilterResult : IProfanityFilterResult
	{
		//: IProfanityFilterResult
		public string CleanedMessage { get; set; }
	}
}
