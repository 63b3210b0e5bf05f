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
		public Return(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}
}
