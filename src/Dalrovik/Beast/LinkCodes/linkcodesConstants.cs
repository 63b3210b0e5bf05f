/*
 * Holds only the service name string for link codes.
 */
namespace Dalrovik.Beast.LinkCodes
{
	public static class linkcodesConstants
	{
        public const string LinkCodesServiceName = "linkcodes";
	}
}
