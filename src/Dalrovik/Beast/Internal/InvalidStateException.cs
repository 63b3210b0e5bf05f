/*
 * Exception whose message is the given reason, passed on to BeastException.
 */
namespace Dalrovik.Beast.Internal
{
    internal class InvalidStateException : BeastException
    {
        internal InvalidStateException(string reason) : base(reason) { }
    }
}
