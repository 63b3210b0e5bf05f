/*
 * Converts between Thrift Timestamps, which carry nanoseconds, and UTC DateTimes, which carry
 * milliseconds.
 */
using Dalrovik.Beast.Core;
using System;

namespace Dalrovik.Beast.Internal
{
	public static class ThriftConversions
	{
		public static DateTime ConvertTimestamp(Timestamp ts)
		{
			// Sub-millisecond parts are truncated, so 1999999 nanoseconds becomes 1 millisecond.
			return new DateTime(ts.Year, ts.Month, ts.Day, ts.Hour, ts.Minute, ts.Second, (int)(ts.Nanosecond * 1e-6), DateTimeKind.Utc);
		}

		public static Timestamp ConvertDateTime(DateTime dt)
		{
			if (dt.Kind != DateTimeKind.Utc) {
				dt = dt.ToUniversalTime();
			}
			// This constructor takes month, day, then year.
			return new Timestamp((short)dt.Month, (short)dt.Day, (short)dt.Year, (short)dt.Hour, (short)dt.Minute, (short)dt.Second, (int)(dt.Millisecond * 1e6));
		}
	}
}
