namespace Dalrovik.Beast.Games
{
    /// <summary>
    /// Request versions above the plain 3 that most games requests carry: WithAccounts asks
    /// GetLinkedGamesWithAccounts for the linked accounts too, WithAccountRefs asks GetGamePresence
    /// for each presence's account links.
    /// </summary>
    public static class GamesVersion
    {
        public const int WithAccounts = 4;
        public const int WithAccountRefs = 5;
    }
}
