/*
 * Holds the future service name as a compile-time string constant.
 */
namespace Dalrovik.Beast.Future
{
    public static class futureConstants
    {
        public const string FutureServiceName = "future";
    }
}
