/*
 * Search service name and its single error code, NotFound, which is implicitly zero.
 */
namespace Dalrovik.Beast.Search
{
	public enum SearchErrorCode
	{
		NotFound,
	}
	
	public static class searchConstants
	{
        public const string SearchServiceName = "search";
	}
}
