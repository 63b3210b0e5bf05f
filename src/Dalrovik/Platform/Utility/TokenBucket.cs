using System;

namespace Dalrovik.Platform.Utility
{
	/// <summary>
	/// Refills at rate tokens per second, capped at max. Example: rate 2, max 10, 3 tokens, 1.5 s
	/// later gives min(10, 3 + 3) = 6.
	/// </summary>
	public class TokenBucket
	{
		public TokenBucket(double rate, double max, double initialTokenCount)
		{
			m_rate = rate;
			m_max = max;
			m_tokenCount = initialTokenCount;
			m_lastUpdate = DateTime.Now;
		}

		private void FillBucket()
		{
			DateTime now = DateTime.Now;

			TimeSpan delta = now - m_lastUpdate;

			double elapsedSeconds = delta.TotalSeconds;

			// If the clock moves backwards, nothing is added and the old timestamp is kept.
			if (elapsedSeconds > 0.0)
			{
				m_tokenCount = Math.Min(m_max, m_tokenCount + (m_rate * elapsedSeconds));
				m_lastUpdate = now;
			}
		}

		public bool ConsumeTokens(long tokenCount)
		{
			//update based on the time since we last did something
			FillBucket();

			bool success = false;
			double tokenCountDouble = (double)tokenCount;

			//do we have enough tokens to satisfy?
			if (m_tokenCount >= tokenCountDouble)
			{
				m_tokenCount -= tokenCountDouble;
				success = true;
			}

			//tell the user what happened
			return success;
		}

		private double m_rate = 0.0;
		private double m_max = 0.0;
		private double m_tokenCount = 0.0;
		private DateTime m_lastUpdate;
	}
}
