// Stand-in server: the presence calls of the "games" service (see GamesHandler.cs and Server.cs).
// Each game keeps the last presence it sent (its cached state and the time it came) and hands it
// back, with the accounts linked to the game; a game that never sent one is left out.
using System.Collections.Generic;
using System.Linq;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Core;
using Dalrovik.Beast.Games;

namespace BeastServer
{
    public partial class GamesHandler
    {
        #region GamePresenceService

        public void UpdateGamePresence(UpdateGamePresenceRequest request)
        {
            StoredGame game = Existing(request.Game);
            game.Presence = new GamePresence(request.Game, request.CachedState, Dalrovik.Beast.Presence.PresenceState.Online,
                Now(), game.Game.DisplayName) { ClientVersion = request.ClientVersion };
        }

        public GetGamePresenceResponse GetGamePresence(GetGamePresenceRequest request)
        {
            return new GetGamePresenceResponse(request.GameRefs.Select(Find).Where(g => g != null && g.Presence != null)
                .Select(g => new GamePresenceOrNil { Presence = g.Presence, Links = new List<AccountRef>(g.Game.LinkedAccounts) }).ToList());
        }

        /// <summary>
        /// The presences of the games linked to any of the links, each with the links it is linked to.
        /// </summary>
        public GetGamePresenceResponse GetGamePresenceByLinks(GetGamePresenceByLinksRequest request)
        {
            return new GetGamePresenceResponse(Published(request.Links).Select(g => new GamePresenceOrNil
                { Presence = g.Presence, Links = g.Game.LinkedAccounts.Where(request.Links.Contains).ToList() }).ToList());
        }

        /// <summary>
        /// For each link, in order: the latest time a game linked to it sent its presence (null
        /// when none did) and how many such games there are.
        /// </summary>
        public GetLastModifiedForLinksResponse GetLastModifiedForLinks(GetLastModifiedForLinksRequest request)
        {
            return new GetLastModifiedForLinksResponse(request.Links.Select(link =>
            {
                List<Timestamp> times = Published(new List<AccountRef> { link }).Select(g => g.Presence.LastModified)
                    .OrderByDescending(Dalrovik.Beast.Internal.ThriftConversions.ConvertTimestamp).ToList();
                return new LinkLastModified { LastModified = times.FirstOrDefault(), Count = times.Count };
            }).ToList());
        }

        #endregion

        #region GamePresenceServiceInternal

        public void RemoveGamePresence(GameRef gameRef)
        {
            Existing(gameRef).Presence = null;
        }

        #endregion

        /// <summary>
        /// The games linked to any of the refs that have a presence.
        /// </summary>
        private List<StoredGame> Published(List<AccountRef> refs)
        {
            return Linked(refs).Where(g => g.Presence != null).ToList();
        }
    }
}
