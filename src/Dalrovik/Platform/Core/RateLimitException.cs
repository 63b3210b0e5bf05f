using System;

namespace Dalrovik.Platform.Core
{
	/// <summary>
	/// Thrown when an action is refused because its rate limit has been reached.
	/// </summary>
	public class RateLimitException : Exception
	{
		public RateLimitException(string message) : base(message)
		{
		}
	}
}
