/*
 * Holds the googleapi service name as a compile-time string constant.
 */
namespace Dalrovik.Beast.GoogleAPI
{
    public static class googleapiConstants
    {
        public const string GoogleAPIServiceName = "googleapi";
    }
}
