namespace Dalrovik.Platform.Core
{
	/// <summary>
	/// Makes a Tuple with its type inferred from the item.
	/// </summary>
	public static class Tuple
	{
		public static Tuple<T1> Create<T1>(T1 item1)
		{
			return new Tuple<T1>(item1);
		}
	}

	/// <summary>
	/// A mutable box of one item, e.g. for a native callback to fill through a GCHandle.
	/// </summary>
	public class Tuple<T1>
	{
		public Tuple(T1 item1)
		{
			Item1 = item1;
		}

		public T1 Item1 { get; set; }
	}

	/// <summary>
	/// A mutable pair.
	/// </summary>
	public class Tuple<T1, T2>
	{
		public Tuple(T1 item1, T2 item2)
		{
			Item1 = item1;
			Item2 = item2;
		}

		public T1 Item1 { get; set; }

		public T2 Item2 { get; set; }
	}
}
