/*
 * Extension helpers for lists, game objects and disposables in a Unity scene. Most GameObject
 * helpers rest on two traversals. VisitDepthFirst recurses and visits a parent before its
 * children. VisitBreadthFirst uses a queue and visits level by level. Both run a callback on the
 * start object and on every descendant. The interface lookups inspect only MonoBehaviour
 * components and test them with the is operator, so T may be any interface or class.
 * VisitBreadthFirst borrows one static queue and switches to a fresh queue when that one already
 * holds work.
 */
namespace Dalrovik.Guts
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using UnityEngine;

    //========================================================================
    public static class Extensions
    //------------------------------------------------------------------------
    {
        /// <summary>
        /// Traversal queue shared by VisitBreadthFirst; that method clears it after each traversal
        /// that borrowed it.
        /// </summary>
        static Queue<Transform> s_reusableTransformQueue = new Queue<Transform>(100);
        
        //--------------------------------------------------------------------
        public static void Shuffle<T> ( this List<T> items )
        //--------------------------------------------------------------------
        {
            // In-place Fisher–Yates shuffle: step i swaps slot i with a random slot from i to the
            // end, so a slot is final once passed. The int overload of UnityEngine.Random.Range
            // excludes its upper bound. For three items, i=0 picks 0 to 2, i=1 picks 1 to 2 and
            // i=2 can only pick 2. An empty list is left unchanged.
            for (int i = 0, len = items.Count; i < len; i++)
            {
                int index = UnityEngine.Random.Range(i, len);

                T temp = items[i];
                items[i] = items[index];
                items[index] = temp;
            }
        }

        //--------------------------------------------------------------------
        public static void SetLayerRecursively ( this GameObject go, int layer )
        //--------------------------------------------------------------------
        {
            Action<GameObject> callback = ( o) => 
            {
                o.layer = layer;
            };
            // The layer is applied to go itself and to every descendant.
            go.VisitDepthFirst(callback);
        }
        //--------------------------------------------------------------------
        public static void SetLayerRecursivelyIfDefault ( this GameObject go, int layer )
        //--------------------------------------------------------------------
        {
            Action<GameObject> callback = ( o) => 
            {
                // Only objects still on layer 0, Unity's Default layer, are changed; an object
                // already on another layer keeps it.
                if (o.layer < 1)
                {
                    o.layer = layer;
                }
            };
            go.VisitDepthFirst(callback);
        }
        //--------------------------------------------------------------------
        public static T GetInterface< T > ( this GameObject go ) where T : class
        //--------------------------------------------------------------------
        {
            if (go == null)
            {
                return null;
            }

            // Returns the first match in GetComponents order; components that are not
            // MonoBehaviours are never tested.
            MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b is T)
                {
                    return b as T;
                }
            }

            return null;
        }
        //--------------------------------------------------------------------
        public static T GetInterfaceInChildren< T > ( this GameObject go ) where T : class
        //--------------------------------------------------------------------
        {
            if (go == null)
            {
                return null;
            }

            // Captured by the callback. Once it is set, later callbacks return at once, so the
            // match nearest the root by depth wins. The traversal itself still walks the whole
            // hierarchy.
            T ret = null;
            Action<GameObject> callback = ( o ) => 
            {
                if (ret != null)
                {
                    return;
                }

                MonoBehaviour[] behaviours = o.GetComponents<MonoBehaviour>();
                foreach (MonoBehaviour b in behaviours)
                {
                    if (b is T)
                    {
                        ret = b as T;
                        break;
                    }
                }
            };

            go.VisitBreadthFirst(callback);

            return ret;
        }

        //--------------------------------------------------------------------
        public static List< T > GetInterfaces< T >( this GameObject go ) where T : class
        //--------------------------------------------------------------------
        {
            if (go == null)
            {
                // A null object yields an empty list rather than null, so callers can iterate
                // without a check.
                return new List<T>();
            }

            List<T> interfaces = new List<T>();
            MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
            {
                if (b is T)
                {
                    interfaces.Add(b as T);
                }
            }

            return interfaces;
        }

        //--------------------------------------------------------------------
        public static List< T > GetInterfacesInChildren< T > ( this GameObject go ) where T : class
        //--------------------------------------------------------------------
        {
            if (go == null)
            {
                return new List<T>();
            }

            // Collects matches from go and all descendants in breadth-first order, shallower
            // objects first.
            List<T> interfaces = new List<T>();
            Action<GameObject> callback = ( o) => 
            {
                MonoBehaviour[] behaviours = o.GetComponents<MonoBehaviour>();
                foreach (MonoBehaviour b in behaviours)
                {
		            if (b is T)
                    {
						interfaces.Add(b as T);
                    }
        }
            };

            go.VisitBreadthFirst(callback);

            return interfaces;
        }

        //--------------------------------------------------------------------
        public static void VisitDepthFirst ( this GameObject go, Action< GameObject > callback )
        //--------------------------------------------------------------------
        {
            // Pre-order: the callback sees a parent before any child, and recursion depth equals
            // hierarchy depth; go must not be null.
            callback(go);

            foreach (Transform t in go.transform)
            {
                t.gameObject.VisitDepthFirst(callback);
            }
        }

        //--------------------------------------------------------------------
        public static void VisitBreadthFirst ( this GameObject go, Action< GameObject > callback )
        //--------------------------------------------------------------------
        {
            Queue<Transform> queue;
            bool isReusable;
            // A non-empty shared queue means an outer traversal, reached through a callback, is
            // still using it. A private queue keeps the two traversals from mixing.
            if (s_reusableTransformQueue.Count == 0)
            {
                queue = s_reusableTransformQueue;
                isReusable = true;
            }
            else
            {
                queue = new Queue<Transform>(32);
                isReusable = false;
            }

            // Children are enqueued by index after their parent's callback, so each level is
            // visited in child order before the next level starts.
            queue.Enqueue(go.transform);
            while (queue.Count > 0)
            {
                Transform t = queue.Dequeue();
                callback(t.gameObject);

                for (int index = 0, len = t.childCount; index < len; index++)
                {
                    queue.Enqueue(t.GetChild(index));
                }
            }

            if (isReusable)
            {
                s_reusableTransformQueue.Clear();
            }
        }

        //--------------------------------------------------------------------
        public static void DisposeAndNullify< T > ( ref T disposable ) where T : class, IDisposable
        //--------------------------------------------------------------------
        {
            if (disposable != null)
            {
                // The caller's variable is nulled before Dispose runs, so it is already null if
                // Dispose throws and cannot be disposed twice through this reference.
                T temp = disposable;
                disposable = null;
                temp.Dispose();
            }
        }

        //--------------------------------------------------------------------
		public static void ProcessVerifyAttributes ( this MonoBehaviour behaviour )
        //--------------------------------------------------------------------
        {
            Type type = behaviour.GetType();
            // Uses the runtime type of the component, not the static MonoBehaviour type, to fetch
            // the cached property list.
            Larva.CachedClass cachedClass = Larva.Reflector.Instance.GetClass(type);
            foreach (PropertyInfo prop in cachedClass.VerifyProperties)
            {
                object property = prop.GetValue(behaviour, null);
                if (property == null)
                {
                    string typeName = type.Name;
                    // The first null property destroys the component and throws, naming the
                    // property and the type, whose name is read before Destroy. Properties after
                    // it are not checked.
                    UnityEngine.Object.Destroy(behaviour);
                    throw new ApplicationException("A " + prop.Name + " property was found to be null during the verification step, on " +
                        typeName);
                }
            }
        }
    }
}
