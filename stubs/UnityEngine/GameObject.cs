// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An object in the scene: a Transform (always its first component) plus the components added to it.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            Components.Add(t);
        }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public int layer { get; set; }

        public T GetComponent<T>()
        {
            foreach (Component c in Components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }

            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> results = new List<T>();
            GetComponents(results);
            return results.ToArray();
        }

        /// <summary>Clears results, then fills it with this object's components of type T, in order.</summary>
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in Components)
            {
                if (c is T)
                {
                    results.Add((T)(object)c);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType == typeof(Transform))
            {
                throw new ArgumentException("AddComponent needs a Component type other than Transform: " + componentType);
            }

            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            Components.Add(component);
            return component;
        }
    }
}
