/*
 * Lets Property values cache a key looked up from a PropertyDataSource and report changes to
 * subscribers. A Property registers itself as a dependent of its source, which holds it only
 * weakly. It evaluates lazily on first read or on first subscription. When the source invalidates
 * it, a Property with subscribers re-reads the value at once and fires UpdateEvent only if the
 * value changed; one without subscribers just clears its cache. DeferredCallback lets one
 * invalidation pass collect those notifications, one per key, so they run only after every
 * dependent has been updated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dalrovik.Guts.Properties
{
    /// <summary>
    /// One pending notification tied to a key, used to fire each Property at most once per
    /// invalidation pass.
    /// </summary>
    public class DeferredCallback
    {
        private DeferredCallback( object key, Action callback )
        {
            this.Key = key;
            this.Callback = callback;
        }

        public object Key { get; private set; }
        public Action Callback { get; private set; }

        public static void AddToCache( ICollection<DeferredCallback> callbackCache, object key, Action callback )
        {
            if ( callbackCache == null || key == null || callback == null )
            {
                throw new ArgumentNullException();
            }
            
            // Keys are compared by reference, so a second entry for the same Property replaces the
            // callback instead of adding another, and only the latest one runs.
            foreach ( var existingCallback in callbackCache )
            {
                if ( existingCallback.Key == key )
                {
                    existingCallback.Callback = callback;
                    return;
                }
            }
            
            callbackCache.Add( new DeferredCallback( key, callback ) );
        }
    }

    // Strongly typed value wrapper for a property data source. This should only be used when strongly typed values are required. For simple values, use PropertyDataSource.GetValue<T>(key) directly. 
    public class Property<T> : IPropertyDataSourceDependent
    {
        private PropertyDataSource m_dataSource;
        private string m_key;
        private T m_value;
        private bool m_hasValue;

        private T m_defaultValue;
        private bool m_hasDefaultValue;

        /// <summary>
        /// A null source is allowed; the property then only ever yields its default value, if one
        /// was given.
        /// </summary>
        public Property(PropertyDataSource source, string key)
        {
            m_dataSource = source;
            m_key = key;

            if(m_dataSource != null)
            {
                m_dataSource.AddDependent(this);
            }
        }

        public Property(PropertyDataSource source, string key, T defaultValue) : this(source, key)
        {
            m_defaultValue = defaultValue;
            m_hasDefaultValue = true;
        }

        static public PropertyDataSource GetDataSource( GameObject gameObject )
        {
            var component = gameObject.GetComponent<PropertyDataSourceComponent>();
            // A GameObject without a PropertyDataSourceComponent gives null, which leaves the
            // Property without a source.
            return component == null ? null : component.DataSource;
        }

        public Property(GameObject source, string key) : this( GetDataSource( source ), key )
        {
        }

        public Property(GameObject source, string key, T defaultValue) : this( GetDataSource( source ), key, defaultValue )
        {
        }

        // All the properties are kind of constant, so this only invalidates when you call Invalidate, CheckForNotify, or set...but all three of those are fine since
        // they will just make a new delegate, in case it does change.  It's never incorrect.
        private UpdateDelegate m_updateDelegate;

        public event UpdateDelegate UpdateEvent
        {
            add
            {
                m_updateDelegate += value;
                // if the client subscribed and we haven't loaded our value yet, do that now
                if ( m_updateDelegate != null && m_hasValue == false )
                {
                    Eval();
                }
            }
            remove
            {
                m_updateDelegate -= value;
            }
        }

        public string Key
        {
            get
            {
                return m_key;
            }
        }

        public PropertyDataSource ParentDataSource
        {
            get
            {
                return m_dataSource;
            }
        }

        public T Value
        {
            get
            {
                T value;

                bool success = TryGetValue(out value);

                // Fails only when there is neither a source value nor a default.
                if(!success)
                {
                    if(m_dataSource == null)
                    {
                        throw new Exception("Property " + m_key + " does not have a data source.");
                    }
                    else
                    {
                        throw new Exception("Property " + m_key + " has a data source ( " + m_dataSource.ToString() + " ) but can't find a value");
                    }
                }

                return value;
            }
        }

        // Checks if the underlying data source re-maps the value of the property
        public bool IsUsingDefaultValue
        {
            get
            {
                T value;
                // Asks the source directly rather than using the cached value, so it reflects the
                // source even if the cache is stale.
                bool hasValue = m_dataSource != null && m_dataSource.TryGetValue(m_key, out value);

                return !hasValue && m_hasDefaultValue;
            }
        }

        public override string ToString()
        {
            var valStr = "ERROR";

            // Any exception from Value, including a missing value, is swallowed so the result
            // reads "key:ERROR".
            try
            {
                valStr = Value.ToString();
            }
            catch
            {}

            return string.Format("{0}:{1}", Key, valStr);
        }

        public bool TryGetValue(out T value)
        {
            if(!m_hasValue)
            {
                Eval();
            }
            value = m_value;
            return m_hasValue;
        }

        private void Eval()
        {
            // Reads straight into m_value; a miss with no default leaves default(T) and m_hasValue
            // false, so the next read tries the source again.
            m_hasValue = m_dataSource != null && m_dataSource.TryGetValue(m_key, out m_value);

            if ( !m_hasValue )
            {
                if ( m_hasDefaultValue )
                {
                    m_value = m_defaultValue;
                    m_hasValue = true;
                }
                else
                {
                    m_value = default(T);
                }
            }
        }

        /// <summary>
        /// With subscribers it goes through Invalidate so a changed value is reported; without them
        /// it refreshes the cache silently.
        /// </summary>
        public void ForceEvaluation()
        {
            if(m_updateDelegate != null)
            {
                Invalidate(); // will kick callback in case the value is different
            }
            else
            {
                Eval();
            }
        }

        // call when you know your upstream data source has changed, doesn't notify is !HasListeners()
        public void Invalidate(ICollection<DeferredCallback> callbackCache = null)
        {
            if(m_updateDelegate != null)
            {
                var prevValue = m_value;
                var hadValue = m_hasValue;
                Eval();

                // Gaining or losing a value counts as a change; when a value existed both before
                // and after, null against null is unchanged and otherwise Equals decides, so 5
                // then 5 fires nothing.
                bool valueChanged = hadValue != m_hasValue;
                if ( !valueChanged && hadValue )
                {
                    if ( m_value == null )
                    {
                        valueChanged = prevValue != null;
                    }
                    else
                    {
                        valueChanged = !m_value.Equals( prevValue );
                    }
                }

                if( valueChanged )
                {
                    if ( callbackCache == null )
                    {
                        m_updateDelegate( m_value );
                    }
                    else
                    {
                        // The deferred lambda reads m_value when it runs, so it delivers the value
                        // current at that time, and keying on this Property collapses repeated
                        // invalidations into one call.
                        DeferredCallback.AddToCache(callbackCache, this,
                            () => m_updateDelegate( m_value )
                            );
                    }
                }
            }
            else
            {
                // Without listeners nothing is re-read now; the next TryGetValue re-evaluates.
                m_hasValue = false; // we just have a simple lazy eval
            }
        }

        public static implicit operator T(Property<T> property)
        {
            // Reading a null Property yields default(T), while a Property without a value throws
            // through Value.
            if( property == null ) return default(T);

            return property.Value;
        }

        public delegate void UpdateDelegate(T value);
    }
}
