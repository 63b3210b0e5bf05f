/*
 * Holds the gifting service name as a compile-time string constant.
 */
namespace Dalrovik.Beast.Gifting
{
    public static class giftingConstants
    {
        public const string GiftingServiceName = "gifting";
    }
}
