using System.Threading;

namespace Dalrovik.Platform.Core
{
	/// <summary>
	/// The answer of an asynchronous platform call: signalled once the native side has answered.
	/// A null Error means success.
	/// </summary>
	public class ServiceResponse<CODE_T> : EventWaitHandle
	{
		public ServiceResponse() : base(false, EventResetMode.ManualReset)
		{
		}

		public PlatformError<CODE_T> Error { get; set; }

		public bool Valid { get; set; }
	}

	/// <summary>
	/// An answer that also carries a value.
	/// </summary>
	public class ServiceResponse<CODE_T, VALUE_T> : ServiceResponse<CODE_T>
	{
		public VALUE_T Value { get; set; }
	}
}
