/*
 * Test game whose cached state summary can be counted and replaced. GenerateCachedStateSummary
 * increments updateCount on every call. It then either defers to the MakeCachedStateSummary
 * delegate or builds a PTree holding ref, name and the count. The name comes from
 * cachedStateOverride when it is non-empty, else from DisplayName.
 */
using System;
using System.Collections.Generic;
using Dalrovik.Beast;
using Dalrovik.Beast.Internal;
using UnityEngine;
using Dalrovik.Guts.PTree;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Games;
using Dalrovik.Beast.Core;
using System.Linq;

namespace Dalrovik.Tests.BeastTest
{
    public class TestGame : GameImpl<PTreeGameObjectImpl>
    {
        public List<Dalrovik.Beast.IAccount> Accounts
        {
            get
            {
                // ToList copies the internal account collection into a new list, so callers get a
                // snapshot rather than the live sequence.
                return ((IGameInternal)this).Accounts.ToList();
            }
        }

        #region overrides

        public int updateCount = 0;
        public string cachedStateOverride = string.Empty;
        public delegate PTree CacheGenDelegate(TestGame self);
        public CacheGenDelegate MakeCachedStateSummary { get; set; }
        public override PTree  GenerateCachedStateSummary()
        {
            // The count is taken before the delegate check, so a custom generator still advances
            // updateCount.
            updateCount++;
            if (MakeCachedStateSummary != null) {
                return MakeCachedStateSummary(this);
            }
            var tree = new PTree();
            tree["ref"] = Ref.Key;
            if(cachedStateOverride != String.Empty) {
                tree["name"] = cachedStateOverride;
            } else {
                tree["name"] = DisplayName;
            }
            tree["updateCount"] = updateCount;

            return tree;
        }

        #endregion

        #region test methods

        /// <summary>
        /// Sets CurrentActionSequence directly so a test can force any last action id.
        /// </summary>
        public void OverrideLastActionId(long id) {
            CurrentActionSequence = id;
        }



        #endregion
    }
}
