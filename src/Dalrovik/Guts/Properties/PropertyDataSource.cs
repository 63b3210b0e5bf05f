/*
 * Provides keyed, typed values through a chain of data sources: GetValue asks the virtual
 * GetValueLocal first and falls back to the parent. The source that started a lookup travels down
 * the chain as origSource, so an override can resolve related keys against it. Sources keep weak
 * references to their dependents, which include Properties and child sources, and Invalidate
 * pushes change notification down that graph. The DebugValue methods repeat the lookup while
 * writing each step into a StringBuilder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dalrovik.Guts.Properties
{
    // The basic data provider for Properties, this will be invalidated and can be chained
    public class PropertyDataSource : IPropertyDataSourceDependent
    {
        /// <summary>
        /// Set by the constructor or ParentDataSource, which also register this source as a
        /// dependent of the parent.
        /// </summary>
        private PropertyDataSource m_parent;
        /// <summary>
        /// Weak references let a Property or child source be collected even while it is still
        /// registered here; dead entries are pruned in Invalidate.
        /// </summary>
        private List<WeakReference> m_dependents;

        public PropertyDataSource() {}

        public PropertyDataSource(PropertyDataSource parent)
        {
            if(parent != null)
            {
                m_parent = parent;
                m_parent.AddDependent(this);
            }
        }

        // if you use this, you must create this data source with a "null" parent because you will get two-phase construction, which you can't do unless you declare
        // this member virtual and override the setter, which then you would worry about whether the base class (this class) setter's code is run before your derived class code.  It's just best not to mess with it.
        public PropertyDataSource ParentDataSource
        {
            get
            {
                return m_parent;
            }
            set
            {
                // Moves the dependent registration from the old parent to the new one, then
                // invalidates because every inherited value may differ.
                if ( m_parent != value )
                {
                    if ( m_parent != null )
                    {
                        m_parent.RemoveDependent( this );
                    }
                    m_parent = value;
                    if ( m_parent != null )
                    {
                        m_parent.AddDependent( this );
                    }

                    Invalidate();
                }
            }
        }

        public T GetValue<T>(string key)
        {
            T value;
            if(!this.TryGetValue(key, out value))
            {
                throw new Exception("Key not found: " + key);
            }

            return value;
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            T value;
            if(!this.TryGetValue(key, out value))
            {
                 return defaultValue;
            }

            return value;
        }

        public object GetValue(string key, Type type)
        {
            return GetValue(key, type, this);
        }

        internal object GetValue(string key, Type type, PropertyDataSource origSource)
        {
            object value = GetValueLocal(key, type, origSource);

            if(value != null)
            {
                // The type must match exactly, so asking for a base type of the stored value
                // throws instead of returning it.
                if(type != value.GetType())
                {
                    throw new Exception("GetValue returned the wrong type. Expected: " + type + " Got: " + value.GetType());
                }

                return value;
            }

            // A local null, missing or not, falls through to the parent, and the parent gets the
            // original origSource rather than itself.
            if(ParentDataSource != null)
            {
                return ParentDataSource.GetValue(key, type, origSource);
            }

            return null;
        }

        // like TryGetValue but doesnt ever look at the parent
        public bool HasLocalValue<T>(string key)
        {
            // Passes this as origSource, since no chain is walked.
            var value = GetValueLocal(key, typeof(T), this);
            return value != null;
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            object outValue = GetValue(key, typeof(T));

            if(outValue != null)
            {
                // The cast cannot fail, since GetValue already checked that the type is exactly
                // typeof(T).
                value = (T)outValue;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Base sources hold no data and only pass lookups on to their parent; subclasses override
        /// this to supply values.
        /// </summary>
        protected virtual object GetValueLocal(string key, Type type, PropertyDataSource origSource)
        {
            return null;
        }

        public string DebugValue(string key, Type type)
        {
            var builder = new System.Text.StringBuilder();
            DebugValue(key, type, builder);
            return builder.ToString();
        }

        public object DebugValue(string key, Type type, System.Text.StringBuilder sb)
        {
            sb.Append("Start of debug search for ").Append(key).Append(" (").Append(type.Name).Append(") on ").AppendLine(DebugName());

            // Same walk as GetValue, with each step appended to sb, and it applies the same
            // exact-type check.
            var value = DebugValue(key, type, this, sb);

            sb.Append("Final value is ").AppendLine(value == null ? "null" : value.ToString());

            return value;
        }

        private object DebugValue(string key, Type type, PropertyDataSource origSource, System.Text.StringBuilder sb)
        {
            var indent = DebugName();

            sb.Append(indent).Append(" attempting to evaluate ").Append(key).Append(" (").Append(type.Name).AppendLine(")");
            object value = DebugValueLocal(key, type, origSource, sb);

            if(value != null)
            {
                if(type != value.GetType())
                {
                    throw new Exception("GetValue returned the wrong type. Expected: " + type + " Got: " + value.GetType());
                }

                sb.Append(indent).Append(" locally found a value: ").AppendLine(value.ToString());

                return value;
            }

            if(ParentDataSource != null)
            {
                sb.Append(DebugName()).Append(" had no value for ").Append(key).AppendLine(", now searching parent");
                return ParentDataSource.DebugValue(key, type, origSource, sb);
            }

            sb.Append(DebugName()).Append(" had no value for ").Append(key).AppendLine(", and has no parent. Returning null.");

            return null;
        }

        public virtual string DebugName()
        {
            return GetType().Name + "("+GetHashCode()+")";
        }

        /// <summary>
        /// Subclasses that can explain their own lookup override this; the default only records
        /// what GetValueLocal returned.
        /// </summary>
        protected virtual object DebugValueLocal(string key, Type type, PropertyDataSource origSource, System.Text.StringBuilder sb)
        {
            object value = GetValueLocal(key, type, origSource);
            sb.Append(DebugName()).Append(" DebugValueLocal is not overriden. Return value of GetValueLocal is ")
                .AppendLine(value == null ? "null" : value.ToString());
            return value;
        }

        // call when the local data in this object has changed 
        public virtual void Invalidate( ICollection<DeferredCallback> callbackCache = null )
        {
            if ( m_dependents != null )
            {
                // we need to make our copy first since the dependentObjects might StopObservation, which changes the m_dependents array
                List<IPropertyDataSourceDependent> strongReferences = new List<IPropertyDataSourceDependent>(m_dependents.Count);
                // Dead weak references are removed in place, so i only advances when an entry is
                // kept.
                for(int i = 0; i < m_dependents.Count; )
                {
                    var dependent = m_dependents[i].Target as IPropertyDataSourceDependent;
                    if ( dependent == null )
                    {
                        m_dependents.RemoveAt(i);
                    }
                    else
                    {
                        strongReferences.Add(dependent);
                        ++i;
                    }
                }

                if ( strongReferences.Count > 0 )
                {
                    bool didCreateNewCache = false;
                    // The caller that creates the cache is the outermost Invalidate, and only it
                    // runs the collected callbacks, after the whole dependent graph has been
                    // updated. For example, a parent with a child source that feeds two listened
                    // Properties fires both callbacks once, after the child and both Properties
                    // are invalidated.
                    if ( callbackCache == null )
                    {
                        callbackCache = new List<DeferredCallback>();
                        didCreateNewCache = true;
                    }

                    foreach ( var dependent in strongReferences )
                    {
                        // A dependent that is itself a PropertyDataSource passes the same cache on
                        // to its own dependents.
                        dependent.Invalidate( callbackCache );
                    }

                    if ( didCreateNewCache )
                    {
                        foreach ( var callback in callbackCache )
                        {
                            callback.Callback();
                        }
                    }
                }
            }
        }

        public void AddDependent(IPropertyDataSourceDependent dependent)
        {
            if ( dependent != null )
            {
                if ( m_dependents == null )
                {
                    m_dependents = new List<WeakReference>();
                }

                // Duplicates are not checked, so adding the same dependent twice registers it
                // twice.
                m_dependents.Add( new WeakReference( dependent ) );
            }
        }

        public void RemoveDependent( IPropertyDataSourceDependent dependent )
        {
            if ( m_dependents != null )
            {
                // The loop stops right after removing one matching entry, so the list is never
                // enumerated after it changes, and a dependent added twice stays registered once.
                foreach ( var weakReference in m_dependents )
                {
                    var target = weakReference.Target as IPropertyDataSourceDependent;
                    if ( target == dependent )
                    {
                        m_dependents.Remove( weakReference );
                        break;
                    }
                }
            }
        }
    }
}
