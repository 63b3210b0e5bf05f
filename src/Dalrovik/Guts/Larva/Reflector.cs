/*
 * Scans a type's public properties once for [Inject] and [Verify] markers and keeps the result in
 * a process-wide cache keyed by type, so repeated injections skip reflection.
 */
namespace Dalrovik.Guts.Larva
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	public class CachedClass
	{
		private List<PropertyInfo> injectProperties = new List<PropertyInfo>();
		private List<PropertyInfo> verifyProperties = new List<PropertyInfo>();

		public CachedClass( Type type )
		{
			Type = type;

			PropertyInfo[] properties = type.GetProperties();

			int numProperties = properties.Length;

			for ( int i = 0; i < numProperties; ++i )
			{
				PropertyInfo prop = properties[i];

				InjectAttribute[] injectTags = prop.GetCustomAttributes( typeof( InjectAttribute ), false ) as InjectAttribute[];

				if ( injectTags.Length > 0 )
				{
					bool hasSetter = prop.CanWrite;

					// Read-only properties marked [Inject] are dropped here, so the injector never
					// tries to set them; [Verify] properties are kept whether or not they can be
					// written.
					if ( hasSetter )
                    {
						injectProperties.Add( prop );
                    }
				}

                VerifyAttribute[] verifyTags = prop.GetCustomAttributes(typeof(VerifyAttribute), false) as VerifyAttribute[];

                if (verifyTags.Length > 0)
                {
                    verifyProperties.Add(prop);
                }
            }
		}

		public Type Type { get; private set; }
		public List<PropertyInfo> InjectProperties { get { return injectProperties; } } 
        public List<PropertyInfo> VerifyProperties { get { return verifyProperties; } }
	}

	public class Reflector
	{
		private Reflector()
		{
		}

		/// <summary>
		/// A single shared instance is created with the class, and the private constructor prevents
		/// any other.
		/// </summary>
		private static Reflector instance = new Reflector();
		public static Reflector Instance { get { return instance; } }

		private Dictionary<Type, CachedClass> cache = new Dictionary<Type, CachedClass>();

		public void Clear()
		{
			cache.Clear();
		}

		public CachedClass GetClass( Type type )
		{
			CachedClass cc;

			// A type is scanned on its first request and reused afterwards; Clear drops every
			// entry so the next request scans again.
			if ( !cache.TryGetValue( type, out cc ) )
			{
				cc = new CachedClass( type );
				cache.Add( type, cc );
			}
			
			return cc;
		}
	}
}
