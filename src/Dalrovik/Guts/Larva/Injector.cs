/*
 * Fills the public settable properties marked [Inject] on an object with values bound in the
 * Context components on a given transform and its parents.
 */
namespace Dalrovik.Guts.Larva
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using UnityEngine;

	public static class Injector
	{
		public static void Inject( object injectee, Transform start )
		{
			Context currentContext = start.GetComponentInParent<Context>();
			// start must have a Context on itself or a parent; otherwise currentContext is null
			// and this line throws.
			Context[] contexts = currentContext.GetAllContextsInParents();

			Type injecteeType = injectee.GetType();
			CachedClass cachedClass = Reflector.Instance.GetClass( injecteeType );

			List<PropertyInfo> injectProperties = cachedClass.InjectProperties;
			int numProperties = injectProperties.Count;

			for ( int i = 0; i < numProperties; ++i )
			{
				PropertyInfo prop = injectProperties[i];

				int numContexts = contexts.Length;

				for ( int j = 0; j < numContexts; ++j )
				{
					Context context = contexts[j];

					// Lookup is by the exact property type; the first context in the array holding
					// a value wins, and a property with no match anywhere keeps its current value.
					object property = context.GetValue( prop.PropertyType );

					if ( property != null )
					{
						prop.SetValue( injectee, property, null );
						break;
					}
				}
			}
		}
	}

	[AttributeUsage( AttributeTargets.Property, Inherited = true, AllowMultiple = false )]
	public class InjectAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
	public class VerifyAttribute : Attribute
    {

    }
}
