/*
 * Covariant token sequence whose key indexer returns another token sequence, so lookups can be
 * chained.
 */
#pragma warning disable 1591
namespace Newtonsoft.Json.Linq
{
	using System.Collections.Generic;

	public interface IJEnumerable<out T>: IEnumerable<T>, System.Collections.IEnumerable
		where T: JToken
	{
		IJEnumerable<JToken> this[object key]
		{
			get;
		}
	}
}
#pragma warning restore 1591
