/*
 * Holds the gremlin service name as a compile-time string constant.
 */
namespace Dalrovik.Beast.Gremlin
{
    public static class gremlinConstants
    {
        public const string GremlinServiceName = "gremlin";
    }
}
