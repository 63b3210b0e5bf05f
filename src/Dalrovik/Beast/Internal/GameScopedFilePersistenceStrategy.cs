/*
 * Persists data in a file scoped to one game, named from a hashed, sanitized form of the game key,
 * a hyphen, the tag and ".oc".
 */
using Dalrovik.Beast.Games;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
    public class GameScopedFilePersistenceStrategy : FilePersistenceStrategy
    {
        public GameScopedFilePersistenceStrategy(Beast beast, GameRef game, string tag) :
            base(beast, MakeFilename(game, tag))
        {
        }

        static string MakeFilename(GameRef _ref, string tag)
        {
            return string.Format("{0}-{1}.oc", LocalStorage.HashAndSanitizeForFilename(_ref.Key), tag);
        }
    }
}
