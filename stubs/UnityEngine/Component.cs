// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Something attached to a GameObject (set by GameObject.AddComponent).</summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject == null ? null : gameObject.transform; }
        }

        /// <summary>The first T on this object or, failing that, on the nearest ancestor; null if none.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }

            return default(T);
        }

        /// <summary>Every T on this object, then on its parent, and so on up to the root.</summary>
        public T[] GetComponentsInParent<T>()
        {
            List<T> results = new List<T>();
            List<T> level = new List<T>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                t.gameObject.GetComponents<T>(level);
                results.AddRange(level);
            }

            return results.ToArray();
        }
    }

    /// <summary>A component that can be switched off.</summary>
    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
    }

    /// <summary>
    /// Base of scripted components. It declares no lifecycle methods (Start, Update, OnDestroy...):
    /// subclasses declare their own and the host calls them.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }
}
