using System;
using System.Runtime.InteropServices;

namespace Dalrovik.Platform.Core
{
	/// <summary>
	/// An error as the native library hands it over; a null pointer (no error) arrives as null.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class PlatformErrorInternal
	{
		public int code;
		public string message;
	}

	/// <summary>
	/// A platform call's error, its code one of the service's response codes.
	/// </summary>
	public class PlatformError<CODE_T>
	{
		public PlatformError(CODE_T code, string message)
		{
			Code = code;
			Message = message;
		}

		public CODE_T Code { get; private set; }

		public string Message { get; private set; }

		public static PlatformError<CODE_T> MakeFromInternal(PlatformErrorInternal error)
		{
			if (error == null)
			{
				return null;
			}
			return new PlatformError<CODE_T>((CODE_T)Enum.ToObject(typeof(CODE_T), error.code), error.message);
		}

		public override string ToString()
		{
			return string.Format("{0}: {1}", Code, Message);
		}
	}
}
