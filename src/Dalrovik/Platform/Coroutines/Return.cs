namespace Dalrovik.Platform.Coroutines
{
	/// <summary>
	/// Yielding any Return ends a MethodRoutine; Return&lt;T&gt; also carries the value for
	/// MethodRoutine&lt;T&gt;.
	/// </summary>
	public class Return
	{
		public Return() {}
	}
	
	public class Return<T> : Return
	{
		/// <summary>
		/// An empty holder that the library fills before yielding it (see GameServiceImpl).
		/// </summary>
		public Return() {}

		public Return(T value)
		{
			Value = value;
		}

		public T Value { get; internal set; }
	}
}
