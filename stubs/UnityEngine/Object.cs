// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine owns. A destroyed object is not made to compare equal to null:
    /// plain reference equality.
    /// </summary>
    public class Object
    {
        private string m_name;

        /// <summary>A component's name is its GameObject's name.</summary>
        public string name
        {
            get
            {
                Component c = this as Component;
                return c != null && c.gameObject != null ? c.gameObject.name : m_name;
            }
            set
            {
                Component c = this as Component;
                if (c != null && c.gameObject != null)
                {
                    c.gameObject.name = value;
                }
                else
                {
                    m_name = value;
                }
            }
        }

        /// <summary>
        /// Clones a GameObject with its components and children (the clone has no parent), or a
        /// component's whole GameObject, returning the clone's matching component. Each cloned
        /// component is a new instance that takes the original's public fields and enabled flag,
        /// as the engine copies what it serializes.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }

            GameObject go = original as GameObject;
            if (go != null)
            {
                return CloneGameObject(go, go.name + "(Clone)");
            }

            Component component = original as Component;
            if (component != null && component.gameObject != null)
            {
                GameObject source = component.gameObject;
                int index = source.Components.IndexOf(component);
                GameObject clone = CloneGameObject(source, source.name + "(Clone)");
                return clone.Components[index];
            }

            Object copy = (Object)original.MemberwiseClone();
            copy.m_name = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        /// <summary>
        /// A component is removed from its GameObject; a GameObject is taken out of its parent.
        /// Lifecycle methods (OnDestroy) are not called: the host calls them.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }

            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed: destroy the GameObject instead.");
                return;
            }

            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.SetParent(null, true);
                return;
            }

            Component component = obj as Component;
            if (component != null && component.gameObject != null)
            {
                component.gameObject.Components.Remove(component);
            }
        }

        private static GameObject CloneGameObject(GameObject source, string name)
        {
            GameObject clone = new GameObject(name);
            clone.layer = source.layer;

            List<Component> components = source.Components;
            for (int i = 1; i < components.Count; i++)
            {
                Component original = components[i];
                Component copy = (Component)Activator.CreateInstance(original.GetType(), true);
                foreach (FieldInfo field in original.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!field.IsInitOnly)
                    {
                        field.SetValue(copy, field.GetValue(original));
                    }
                }

                Behaviour behaviour = original as Behaviour;
                if (behaviour != null)
                {
                    ((Behaviour)copy).enabled = behaviour.enabled;
                }

                copy.gameObject = clone;
                clone.Components.Add(copy);
            }

            Transform transform = source.transform;
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                CloneGameObject(child, child.name).transform.SetParent(clone.transform, false);
            }

            return clone;
        }
    }
}
