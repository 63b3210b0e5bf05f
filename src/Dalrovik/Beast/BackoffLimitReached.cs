/*
 * An exception that carries an ErrorCode in Reason, which is set by the constructor and can be
 * changed afterwards.
 */
namespace Dalrovik.Beast
{
    internal class BackoffLimitReached : BeastException
    {
        internal BackoffLimitReached(ErrorCode reason)
        {
            Reason = reason;
        }

        internal ErrorCode Reason
        {
            get;
            set;
        }
    }
}
