/*
 * Defines the games service's state-change operations and session events, plus its names,
 * object-reference tags, search index names and presence limit.
 */
namespace Dalrovik.Beast.Games
{
    /// <summary>
    /// Numbering starts at 1, so default(StateChangeOp), which is 0, names no operation.
    /// </summary>
    public enum StateChangeOp
    {
        Set = 1,
        SetMulti = 2,
        RemoveSafe = 3,
        Remove = 4,
        Append = 5,
        PopFront = 6,
        PopBack = 7,
        RemoveFromSet = 8
    }

    public enum GameSessionEvent
    {
        Backgrounded = 1,
        LoggedOut = 2,
        Foregrounded = 3
    }

    public static class gamesConstants
    {
        public const string GameServiceName = "games";
        public const string GameServiceObjectReferenceTag = "g";
        public const string AgeCheqServiceObjectReferenceTag = "agecheq";
        public const string GamesSearchIndexName = "games";
        public const string GamesSearchGameDocumentType = "game";
        public const int MaxPresencesPerAccountLink = 4;
    }
}
