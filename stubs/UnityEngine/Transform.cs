// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The hierarchy: parent and ordered direct children. Enumerating a Transform yields its
    /// direct children. No positions are kept.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private Transform m_parent;
        private readonly List<Transform> m_children = new List<Transform>();

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        /// <summary>Moves this transform to the end of parent's children (null: to the root).</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            for (Transform t = parent; t != null; t = t.m_parent)
            {
                if (t == this)
                {
                    Debug.LogError("SetParent: a transform cannot be parented under itself or its descendants.");
                    return;
                }
            }

            if (m_parent != null)
            {
                m_parent.m_children.Remove(this);
            }

            m_parent = parent;
            if (parent != null)
            {
                parent.m_children.Add(this);
            }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_children.Count; i++)
            {
                yield return m_children[i];
            }
        }
    }
}
