/*
 * Records removing values from a set at a key path. Apply removes them from a PTree directly.
 * Freeze serialises them into the inner games message and clears Values, so Apply must run before
 * Freeze.
 */
using UnityEngine;
using System.Collections.Generic;
using Dalrovik.Guts.PTree;
using GS = Dalrovik.Beast.Games;

namespace Dalrovik.Beast
{
    public class RemoveFromSetStateChange : BaseStateChange
    {
        public RemoveFromSetStateChange(string path, params object[] values)
        {
            RemoveFromSet = new GS.RemoveFromSetStateChange();

            RemoveFromSet.KeyPath = path;
            Values = new List<object>(values);
        }

        public List<object> Values { get; private set; }

        public override void Apply (PTree ptree)
        {
            ptree.RemoveFromSet(RemoveFromSet.KeyPath, Values);
        }

        internal override void Freeze ()
        {
            RemoveFromSet.Values = Actions.Serialize(Values);
            Values = null;
        }
    }
}
