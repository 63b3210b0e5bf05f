namespace Dalrovik.Platform.Core
{
	/// <summary>
	/// A value that may be missing: HasValue stays false until Set is called, and the Optional
	/// reads as false in a condition until then.
	/// </summary>
	public class Optional<T>
	{
		private T value;

		public bool HasValue { get; private set; }

		/// <summary>
		/// default(T) while no value has been set.
		/// </summary>
		public T Value
		{
			get { return value; }
		}

		public void Set(T value)
		{
			this.value = value;
			HasValue = true;
		}

		public static implicit operator bool(Optional<T> optional)
		{
			return optional.HasValue;
		}
	}
}
