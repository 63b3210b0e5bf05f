/*
 * Writes a GutsDateTime to JSON as seconds since the Unix epoch in UTC and reads such a number
 * back into a new GutsDateTime.
 */
namespace Dalrovik.Guts.Math
{
	using Dalrovik.Guts.Serialization;
	using System;
	using Newtonsoft.Json;

	public class GutsDateTimeConverter : BaseConverter
	{		
		public override bool CanConvert( Type objectType )
		{
			return ( objectType == typeof(GutsDateTime) );
		}

		public override void WriteObjectToJson( JsonWriter writer, object value, JsonSerializer serializer )
		{
			DateTime dt = (GutsDateTime)value;
			DateTime unixEpoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
			TimeSpan elapsed = dt.ToUniversalTime() - unixEpoch;
			double seconds = elapsed.TotalSeconds;
			
			UInt64 unsignedSeconds = (UInt64) seconds;

			// Whole seconds are written as an integer, fractions as a double: 1.5 s after the
			// epoch casts to 1, fails the comparison and is written as 1.5.
			if ( unsignedSeconds == seconds )
			{
				writer.WriteValue( unsignedSeconds );
			}
			else
			{
				writer.WriteValue( seconds );
			}
		}
		
		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
		{
			if ( reader.TokenType != JsonToken.Float && reader.TokenType != JsonToken.Integer )
			{
				throw new FormatException( "GutsDateTime:ReadJson expects Float or Integer token type." );
			}
			
			double seconds = Convert.ToDouble( reader.Value );
			DateTime unixEpoch = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );
			
			// The result is UTC; a local time written earlier comes back as its UTC equivalent.
			DateTime retValue = unixEpoch.AddSeconds( seconds );

			if ( existingValue is GutsDateTime )
			{
				( existingValue as GutsDateTime ).DateTime = retValue;
			}
			
			GutsDateTime gdt = retValue;

			return gdt;
		}
	}
}
