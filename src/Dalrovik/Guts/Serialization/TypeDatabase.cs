/*
 * Maps the short serialization tags to their types, matching the SerializationTag values on types
 * such as GutsDateTime and Range.
 */
namespace Dalrovik.Guts.Serialization
{
	using Dalrovik.Guts.Math;
	using System;
	using System.Collections.Generic;

	public static class TypeDatabase
	{
		private static Dictionary<string, Type> s_database;

		static TypeDatabase()
		{
			s_database = new Dictionary<string, Type>();
            s_database.Add( "_gDT", typeof(GutsDateTime) );
            s_database.Add( "_gR2", typeof(Rect2) );
            s_database.Add( "_gR2i", typeof(Rect2i) );
            s_database.Add( "_gRange", typeof(Dalrovik.Guts.Math.Range) );
            s_database.Add( "_gV2i", typeof(Vector2i) );
		}

		public static Type GetTypeForTag( string tag )
		{
			Type type = null;
			// An unknown tag yields null; a null tag throws ArgumentNullException from the
			// dictionary.
			s_database.TryGetValue( tag, out type );

			return type;
		}
	}
}
