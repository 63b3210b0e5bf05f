/*
 * Orders Timestamp values field by field, from year down to nanosecond, without converting them to
 * DateTime.
 */
using Dalrovik.Beast.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace Dalrovik.Beast.Core
{
	public static class TimestampExtensions
	{
		public static int CompareTo(this Timestamp t1, Timestamp t2)
		{
			if (t1.Year != t2.Year) {
				// The first field that differs decides the result, so month 5 against month 4
				// returns 1 and the later fields are never read; identical values reach the final
				// 0.
				return t1.Year >= t2.Year ? 1 : -1;
			} else if (t1.Month != t2.Month) {
				return t1.Month >= t2.Month ? 1 : -1;
			} else if (t1.Day != t2.Day) {
				return t1.Day >= t2.Day ? 1 : -1;
			} else if (t1.Hour != t2.Hour) {
				return t1.Hour >= t2.Hour ? 1 : -1;
			} else if (t1.Minute != t2.Minute) {
				return t1.Minute >= t2.Minute ? 1 : -1;
			} else if (t1.Second != t2.Second) {
				return t1.Second >= t2.Second ? 1 : -1;
			} else if (t1.Nanosecond != t2.Nanosecond) {
				return t1.Nanosecond >= t2.Nanosecond ? 1 : -1;
			} else {
				return 0;
			}
		}
	}
}
