using System;
using UnityEngine;

namespace Dalrovik.Guts.Properties
{
    /// <summary>
    /// Data source whose values come from a PTree; a node holding the "[params]" key picks its
    /// value by the current value of another key.
    /// </summary>
    public class PTreePropertyDataSource : PropertyDataSource
    {
        public const string s_defaultParameterKey = "[default]";
        public const string s_paramsParameterKey = "[params]";

        protected Dalrovik.Guts.PTree.PTree m_data;

        public PTreePropertyDataSource(Dalrovik.Guts.PTree.PTree data) : base()
        {
            m_data = data;
        }

        public PTreePropertyDataSource(Dalrovik.Guts.PTree.PTree data, PropertyDataSource parent) : base()
        {
            m_data = data;
            ParentDataSource = parent;
        }

        // No default values - value must be set in m_data to retrieve
        public T GetRawValue<T>(string key)
        {
            T outVal;
            if(!this.TryGetRawValue<T>(key, out outVal))
            {
                throw new Exception(string.Format("Key not found: {0}", key));
            }

            return outVal;
        }

        public T GetRawValue<T>(string key, T defaultValue)
        {
            T outVal;

            if(!this.TryGetRawValue<T>(key, out outVal))
            {
                return defaultValue;
            }

            return outVal;
        }

        // No default values - value must be set in m_data to retrieve
        public bool TryGetRawValue<T>(string key, out T value)
        {
            object outValue = GetRawValue(key, typeof(T), this);

            if(outValue != null)
            {
                // The direct cast throws when a parent source hands back a value of a different
                // type.
                value = (T)outValue;
                return true;
            }

            value = default(T);
            return false;
        }

        // returns the raw value if the key can be found on this dictionary
        // the only difference with GetValueLocal is that defaults are not applied
        protected object GetRawValueLocal(string key, Type type)
        {
            object obj = m_data.GetObject(key);

            if(obj == null)
            {
                return null;
            }

            // Converts the raw value to the requested type; no "[params]" or "[default]"
            // resolution is applied here.
            return Guts.PTree.Converter.Convert(obj, type);
        }

        // We need to be careful to look for defaults in our data sources
        // there is a difference between looking locally for a value and looking for a value from any level
        protected object GetRawValue(string key, Type type, PropertyDataSource origSource)
        {
            object obj = GetRawValueLocal(key, type);

            if(obj != null)
            {
                // Converter output must match the requested type exactly; a subtype counts as a
                // mismatch and throws.
                if(type != obj.GetType())
                {
                    throw new Exception("GetRawValue returned the wrong type. Expected: " + type + " Got: " + obj.GetType());
                }

                return obj;
            }

            if(ParentDataSource != null)
            {
                if(ParentDataSource is PTreePropertyDataSource)
                {
                    // PTree parents are searched raw as well, but any other parent is asked
                    // through GetValue, which applies its own parameterization.
                    return (ParentDataSource as PTreePropertyDataSource).GetRawValue(key, type, origSource);
                }
                else
                {
                    return ParentDataSource.GetValue(key, type, origSource);
                }
            }

            return null;
        }

        // First looks for the key as normal. If it finds PTree then checks parameterization.
        // If no parameterization will just return object
        // Otherwise if it has a valid parameter, will do lookup based on the parameter value
        protected override object GetValueLocal(string key, Type type, PropertyDataSource origSource)
        {
            // The parameter key is resolved against origSource, the source the lookup started
            // from, not this one, so a child can steer a parent's parameterized values.
            object obj = GetParameterizedValue(m_data.GetObject(key), type, origSource, null);

            return Dalrovik.Guts.PTree.Converter.Convert(obj, type);
        }

        protected override object DebugValueLocal(string key, Type type, PropertyDataSource origSource, System.Text.StringBuilder sb)
        {
            object obj = GetParameterizedValue(m_data.GetObject(key), type, origSource, sb);

            return Dalrovik.Guts.PTree.Converter.Convert(obj, type);

        }

        protected object GetParameterizedValue(object obj, Type type, PropertyDataSource origSource, System.Text.StringBuilder sb)
        {
            if(obj == null)
            {
                return null;
            }

            // Exact type test: only PTree nodes can be parameterized, and any other value is
            // returned as is.
            if(obj.GetType() != typeof(Guts.PTree.PTree))
            {
                return obj;
            }

            Dalrovik.Guts.PTree.PTree pTreeValue = obj as Dalrovik.Guts.PTree.PTree;
            string parameter;
            if(!pTreeValue.TryGet(s_paramsParameterKey, out parameter))
            {
                return obj;
            }

            if(sb != null)
            {
                sb.Append(DebugName()).Append(" value is parameterized on ").AppendLine(parameter);
            }

            object paramObj = sb == null ? origSource.GetValue(parameter, typeof(string)) : origSource.DebugValue(parameter, typeof(string), sb);
            object parameterizedValue;
            if(paramObj != null)
            {
                // The parameter's value is turned into a string and used as a path, so a value
                // containing dots walks into nested keys.
                parameterizedValue = pTreeValue.GetObject(paramObj.ToString());

                if(parameterizedValue != null)
                {
                    // Recurses so a chosen branch may itself be parameterized on another key.
                    return GetParameterizedValue(parameterizedValue, type, origSource, sb);
                }
            }

            // With no matching branch the "[default]" entry is used; when it is missing this
            // returns null and the lookup moves on to the parent.
            parameterizedValue = pTreeValue.GetObject(s_defaultParameterKey);

            return GetParameterizedValue(parameterizedValue, type, origSource, sb);
        }

        public Dalrovik.Guts.PTree.PTree InternalData 
        {
            get { return m_data; }       
        }
    }
}
