/*
 * Request context that carries a GameRef. DoRequest in ServiceRequestHelperBase attaches one when
 * the worker has listeners and a game was supplied.
 */
using Dalrovik.Beast.Games;

namespace Dalrovik.Beast
{
    public class GameRefRequestContext : IRequestContext, IRequestContextHasGameAssociation
    {
        public GameRefRequestContext(GameRef @ref)
        {
            GameRef = @ref;
        }

        public GameRef GameRef
        {
            get;
            set;
        }
    }
}
