/*
 * Builds game actions out of ordered state changes, each of which can edit a PTree directly
 * through Apply and also fill in the wire-format fields inherited from the Dalrovik.Beast.Games
 * types. Action gathers the changes, and its Freeze walks them so each one hands its live Value to
 * Actions.Serialize, stores the result in Data and then clears Value. Any Apply call has to happen
 * before Freeze, because after Freeze the Value is null.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using Dalrovik.Guts.PTree;

namespace Dalrovik.Beast
{
    public abstract class BaseStateChange : Dalrovik.Beast.Games.StateChange
    {
        public abstract void Apply(PTree ptree);
        /// <summary>
        /// The default does nothing, which is right for changes that hold only key paths and no
        /// value, such as removes and pops.
        /// </summary>
        internal virtual void Freeze() { }
    }

    public class Action : Dalrovik.Beast.Games.Action
    {
        public Action(string name, string objectName) : base(name, objectName) {
            // The list is created here so that the params constructor and both AddChanges
            // overloads can append to it in the order the changes are given.
            Changes = new List<Dalrovik.Beast.Games.StateChange>();
        }

        public Action(string name, string objectName, params Dalrovik.Beast.Games.StateChange[] changes) : this(name, objectName)
        {
            Changes.AddRange(changes);
        }

        public void AddChanges(List<BaseStateChange> changes)
        {
            foreach (BaseStateChange change in changes)
            {
                Changes.Add(change);
            }
        }

        public void AddChanges(params BaseStateChange[] changes)
        {
            foreach (BaseStateChange change in changes)
            {
                Changes.Add(change);
            }
        }

        private bool _frozen = false;
        /// <summary>
        /// Runs only once, guarded by _frozen, and returns this so calls can be chained. Changes
        /// that are not BaseStateChange are skipped by the null-conditional call.
        /// </summary>
        public Action Freeze()
        {
            if (_frozen)
                return this;

            _frozen = true;
            foreach (Dalrovik.Beast.Games.StateChange change in Changes) {
                (change as BaseStateChange)?.Freeze();
            }
            return this;
        }
    }

    public class SetStateChange : BaseStateChange
    {
        /// <summary>
        /// Value stays a live object, and only the key path goes into the inner Set_ object until
        /// Freeze.
        /// </summary>
        public SetStateChange(string path, object val)
        {
            Set_ = new Dalrovik.Beast.Games.SetStateChange();
            Value = val;
            Set_.KeyPath = path;
        }

        public object Value { get; set; }

        public override void Apply(PTree ptree)
        {
            ptree.Set<object>(Set_.KeyPath, Value);
        }

        internal override void Freeze()
        {
            // Serializes before clearing, so Data keeps the value that Value held.
            Set_.Data = (Actions.Serialize(Value));
            Value = null;
        }
    }

    public class SetMultiStateChange : BaseStateChange
    {
        public SetMultiStateChange(string baseKeyPath, params object[] keyValuePairs)
        {
            SetMulti = new Dalrovik.Beast.Games.SetMultiStateChange();
            SetMulti.BaseKeyPath = baseKeyPath;
            SetMulti.Changes = new List<Dalrovik.Beast.Games.SetMultiArg>();

            // The arguments alternate between key and value. ("a", 1, "b", 2) gives two entries.
            // An odd count throws when it reads i + 1, and a key that is not a string becomes a
            // null path because of the as cast.
            for (int i = 0; i < keyValuePairs.Length; i += 2)
            {
                SetMulti.Changes.Add(new KeyValue(keyValuePairs[i] as string, keyValuePairs[i + 1]));
            }
        }

        public override void Apply(PTree ptree)
        {
            foreach (var kv in SetMulti.Changes)
            {
                // Each entry's path is joined to the base with a dot, so base "x" with key "a"
                // writes "x.a".
                ptree.Set<object>(SetMulti.BaseKeyPath + "." + kv.KeyPath, (kv as KeyValue).Value);
            }
        }

        internal override void Freeze()
        {
            foreach (var kv in SetMulti.Changes)
            {
                (kv as KeyValue).Freeze();
            }
        }

        /// <summary>
        /// Carries its value the same way SetStateChange does: a live Value until Freeze moves it
        /// into the serialized Data.
        /// </summary>
        public class KeyValue : Dalrovik.Beast.Games.SetMultiArg
        {
            public KeyValue(string path, object val)
            {
                KeyPath = path;
                Value = val;
            }

            public object Value { get; set; }

            public void Freeze()
            {
                this.Data = (Actions.Serialize(Value));
                Value = null;
            }
        }
    }

    public class RemoveStateChange : BaseStateChange
    {
        public RemoveStateChange(params string[] paths)
        {
            // Copies the params array into a new list. Apply then removes the paths in that order.
            Remove = new Dalrovik.Beast.Games.RemoveStateChange(new List<string>(paths));
        }

        public override void Apply(PTree ptree)
        {

            foreach (var path in Remove.KeyPaths)
            {
                ptree.Remove(path);
            }
        }
    }

    public class RemoveSafeStateChange : BaseStateChange
    {
        public RemoveSafeStateChange(params string[] paths)
        {
            RemoveSafe = new Dalrovik.Beast.Games.RemoveSafeStateChange(new List<string>(paths));
        }

        public override void Apply(PTree ptree)
        {
            foreach (var path in RemoveSafe.KeyPaths)
            {
                ptree.RemoveSafe(path);
            }
        }
    }


    public class AppendStateChange : BaseStateChange
    {
        public AppendStateChange(string path, object val)
        {
            // Like SetStateChange, except Apply appends Value at the path instead of replacing
            // what is there.
            Append = new Dalrovik.Beast.Games.AppendStateChange();
            Value = val;
            Append.KeyPath = path;
        }

        public object Value { get; set; }

        public override void Apply(PTree ptree)
        {
            ptree.Append<object>(Append.KeyPath, Value);
        }

        internal override void Freeze()
        {
            Append.Data = (Actions.Serialize(Value));
            Value = null;
        }
    }

    public class PopFrontStateChange : BaseStateChange
    {
        public PopFrontStateChange(string path)
        {
            // Only the key path is kept, so there is nothing to serialize and the base no-op
            // Freeze is enough.
            PopFront = new Dalrovik.Beast.Games.PopStateChange(path);
        }
        public override void Apply(PTree ptree)
        {
            ptree.PopFront(PopFront.KeyPath);
        }
    }

    public class PopBackStateChange : BaseStateChange
    {
        public PopBackStateChange(string path)
        {
            PopBack = new Dalrovik.Beast.Games.PopStateChange(path);
        }
        public override void Apply(PTree ptree)
        {
            ptree.PopBack(PopBack.KeyPath);
        }
    }
}
