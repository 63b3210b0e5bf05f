using System;
using System.Collections.Generic;

using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast {
    /// <summary>
    /// A helper class that contains configuration for a game
    /// </summary>
    public class GameSetup {

        /// <summary>
        /// Constructs a GameSetup
        /// </summary>
        public GameSetup() {
        }

        /// <summary>
        /// A list of account providers associated with this game
        /// </summary>
        public List<IAccountProvider> AccountProviders { get; set; }

        /// <summary>
        /// A list of objects the game intends to track as part of BeastContainer
        /// </summary>
        public List<string> IncludeObjects { get; set; }

        /// <summary>
        /// Name displayed to other players
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// UTC timestamp of the player's birthday (originally UTC 0 AM, but it's okay to have nonzero time and timezone information) adjusted to UTC. It's okay to provide precision that's more than today's precision (e.g., the seconds component). For example, the following times must be interpreted the same way:
        /// - UTC Aug 8, 2007 7:00:00 AM
        /// - UTC Aug 8, 2007 7:01:30 AM
        /// - UTC Aug 8, 2007 12:06:05 AM +0600
        /// - Aug 8, 2007 1:00:05 AM +0600
        /// - Aug 7, 2007 8:10:35 PM -0900
        /// </summary>
        public DateTime? Birthday { get; set; }

    }

    public static class IGameServiceFactory {

        /// <summary>
        /// default(T) is null for a class, so a class T is built with new T(). For a struct,
        /// default(T) is already a usable zero value. Every call gives a separate instance, wired
        /// to the given Beast before it is returned.
        /// </summary>
        public static T CreateGameService<T>(this Beast beast) where T : IGameService, IInternalGameService, new() {
            var ret = default(T) != null ? default(T) : new T();
            ret.SetBeast(beast);
            return ret;
        }

        /// <summary>
        /// The default service is the internal GameServiceImpl, created the same way as any other.
        /// </summary>
        public static IGameService CreateDefaultGameService(this Beast beast) {
            return CreateGameService<Internal.GameServiceImpl>(beast);
        }
    }

}
