using System;

namespace BestHTTP.Statistics
{
    /// <summary>
    /// Determines what statistical data will be queried from a GeneralStatistics object.
    /// </summary>
	[Flags]
	public enum StatisticsQueryFlags : byte
	{
        /// <summary>
        /// Query the ConnectionsStats.
        /// </summary>
		Connections = 0x01,

        /// <summary>
        /// Query the CacheStats.
        /// </summary>
		Cache = 0x02,

        /// <summary>
        /// Query the CookieStats.
        /// </summary>
		Cookies = 0x04,

        /// <summary>
        /// Query all statistical data.
        /// </summary>
		All = 0xFF
	}
}
