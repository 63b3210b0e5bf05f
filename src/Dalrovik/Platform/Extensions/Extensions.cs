using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Dalrovik.Platform.Extensions
{
	public static class IntPtrExtensions
	{
		/// <summary>
		/// False for a null pointer or a handle that is no longer allocated.
		/// </summary>
		public static bool GetGCHandle(this IntPtr handle, out GCHandle gcHandle)
		{
			gcHandle = default(GCHandle);
			if (handle == IntPtr.Zero)
			{
				return false;
			}
			gcHandle = GCHandle.FromIntPtr(handle);
			return gcHandle.IsAllocated && gcHandle.Target != null;
		}
	}

	public static class MarshalExtensions
	{
		/// <summary>
		/// Reads length UTF-8 bytes from native memory.
		/// </summary>
		public static string IntPtrByteArrayToString(this IntPtr bytes, int length)
		{
			if (bytes == IntPtr.Zero || length <= 0)
			{
				return string.Empty;
			}
			byte[] buffer = new byte[length];
			Marshal.Copy(bytes, buffer, 0, length);
			return System.Text.Encoding.UTF8.GetString(buffer);
		}
	}

	public static class IntExtensions
	{
		public static bool ToBool(this int value)
		{
			return value != 0;
		}
	}

	public static class BoolExtensions
	{
		public static int ToInt32(this bool value)
		{
			return value ? 1 : 0;
		}
	}

	public static class StringExtensions
	{
		/// <summary>
		/// The length in UTF-16 code units, 0 for null.
		/// </summary>
		public static int NullSafeLength(this string value)
		{
			return value == null ? 0 : value.Length;
		}
	}

	public static class DateTimeExtensions
	{
		private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Seconds since the Unix epoch; a time that is not UTC is taken as local time.
		/// </summary>
		public static double ToUnixTime(this DateTime time)
		{
			return (time.ToUniversalTime() - UnixEpoch).TotalSeconds;
		}

		/// <summary>
		/// The local time the given seconds since the Unix epoch stand for.
		/// </summary>
		public static DateTime FromUnixTime(this double seconds)
		{
			return UnixEpoch.AddSeconds(seconds).ToLocalTime();
		}
	}

	public static class DictionaryExtensions
	{
		/// <summary>
		/// Splits the dictionary into its count and parallel key and value arrays.
		/// </summary>
		public static void ToArrays(this Dictionary<string, string> dictionary, out int count, out string[] keys, out string[] values)
		{
			count = dictionary.Count;
			keys = new string[count];
			values = new string[count];
			dictionary.Keys.CopyTo(keys, 0);
			dictionary.Values.CopyTo(values, 0);
		}
	}
}
