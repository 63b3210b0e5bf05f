/*
 * Gift history tied to one GameRef, queried per gift type through two methods that each return an
 * int.
 */
using Dalrovik.Beast.Games;

namespace Dalrovik.Beast
{
    public interface IGameGiftHistory
	{
		GameRef Association { get; }
		int FromAssociation(string type);
		int ToAssociation(string type);
    }
}
