using System.Collections.Generic;

namespace Dalrovik.Platform.Core
{
	/// <summary>
	/// Distinct items in priority order: the first added has the highest priority.
	/// </summary>
	public class PrioritySet<T>
	{
		private readonly List<T> items = new List<T>();

		/// <summary>
		/// Adds the item at the lowest priority; false (and no change) if it is already in the set.
		/// </summary>
		public bool Add(T item)
		{
			if (items.Contains(item))
			{
				return false;
			}
			items.Add(item);
			return true;
		}

		/// <summary>
		/// A copy of the items, highest priority first.
		/// </summary>
		public List<T> GetPriorityList()
		{
			return new List<T>(items);
		}
	}
}
