/*
 * Holds one linked game's details as settable properties: its reference, display name, linked
 * account refs and account objects, cached state tree, last online time, optional birthday,
 * AgeCheqPin and client version. It has no logic of its own.
 */
using Dalrovik.Beast;
using Dalrovik.Beast.Accounts;
using Dalrovik.Beast.Games;
using System;

using GameState = System.Collections.Generic.Dictionary<string, Dalrovik.Guts.PTree.PTree>;

using System.Collections.Generic;

namespace Dalrovik.Beast.Internal
{
    public class LinkedGame : ILinkedGame
    {
        public GameRef GameRef { get; set; }
        public string DisplayName { get; set; }
        public List<AccountRef> Links { get; set; }
        public List<ILinkedAccount> Accounts { get; set; }
        public Guts.PTree.PTree CachedState { get; set; }
        public DateTime LastOnline { get; set; }       
        public DateTime? Birthday { get; set; }
        public string AgeCheqPin { get; set; }
        public ClientVersion ClientVersion { get; set; }
    }
}
