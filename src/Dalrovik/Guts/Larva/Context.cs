/*
 * Keeps a registry of instances keyed by type on one game object, and caches the Context
 * components found on it and its parents so lookups can search them in turn.
 */
namespace Dalrovik.Guts.Larva
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class Context : MonoBehaviour
	{
		private Dictionary<Type, object> bindings = new Dictionary<Type, object>();

		public void Bind<T>( object instance )
		{
			Bind( typeof(T), instance );
		}

		public void Bind( Type type, object instance )
		{
			// A null type or instance is ignored without error.
			if ( type == null || instance == null )
			{
				return;
			}

			Type expectedType = type;
			Type actualType = instance.GetType();
			
			if ( !expectedType.IsAssignableFrom( actualType ) )
			{
                throw new BindingException( string.Format( "Type '{0}' is not assignable from type '{1}'!", expectedType.FullName, actualType.FullName ) );
			}

			// Keyed by the requested type, not the instance's own type, and binding the same type
			// again replaces the old value; Bind<IFoo>(foo) is found by GetValue(typeof(IFoo))
			// only.
			bindings[expectedType] = instance;
		}

		public void Clear()
		{
			bindings.Clear();
		}

		public object GetValue( Type type )
		{
			object value = null;
			bindings.TryGetValue( type, out value );

			return value;
		}

		private Context[] contextsInParents;
		public Context[] GetAllContextsInParents()
		{
			if ( contextsInParents == null )
			{
				contextsInParents = GetComponentsInParent<Context>();
			}

			return contextsInParents;
		}
        
        void OnTransformParentChanged()
        {
            // Forces the next GetAllContextsInParents call to search the new parent chain.
            contextsInParents = null;
        }
	}

    public class BindingException : System.Exception
    {
        public BindingException( string message ) : base( message )
        {
        }
    }
}
