/*
 * Holds a closed float interval with ordered bounds, offers uniform and stepped random sampling
 * through Unity's random generator, and is serialised by RangeConverter as a single string.
 */
namespace Dalrovik.Guts.Math
{
	using UnityEngine;
	using System;
	using System.Globalization;
	using Dalrovik.Guts.Serialization;
	using Newtonsoft.Json;

	[SerializationTag("_gRange")]
	[JsonConverter(typeof(RangeConverter))]
	public class Range
	{
		private float m_lower;
		private float m_upper;

		public Range( float a, float b )
		{
			// Arguments may come in either order: Range(3, 1) stores Lower 1 and Upper 3.
			if ( b > a ) 
			{
				m_lower = a;
				m_upper = b;
			} 
			else 
			{
				m_lower = b;
				m_upper = a;
			}
		}

		public float Upper
		{
			get 			
			{
				return m_upper;
			}
		}
		
		public float Lower
		{
			get 			
			{
				return m_lower;
			}
		}
		
		public float RandomUniform 			
		{
			get
			{
				// Unity's float overload includes both ends.
				return UnityEngine.Random.Range( m_lower, m_upper );
			}
		}

		//precision should be of the form 10^-i e.g.
		// 1, 0.1, 0.01
		
		public float RandomDiscrete( float precision )
		{
			// Bounds become step counts and the int overload excludes its maximum, hence the +1:
			// Lower 1.5, Upper 3, precision 0.1 gives 15 and 30, a draw in 15..30, so results run
			// from 1.5 to 3.0 in 0.1 steps.
			int sampleLow = UnityEngine.Mathf.RoundToInt( m_lower / precision );
			int sampleHigh = UnityEngine.Mathf.RoundToInt( m_upper / precision );
			
			int value = UnityEngine.Random.Range( sampleLow, sampleHigh + 1 );
			
			return value * precision;
		}

		public bool Contains( float x )
		{
			// Both bounds count as inside.
			return ( m_lower <= x && m_upper >= x );
		}

		public override string ToString()
		{
			return string.Format( "{0}-{1}", m_lower, m_upper ); 
		}
	}
	
	public class RangeConverter : BaseConverter
	{		
		public override bool CanConvert( Type objectType )
		{
			return ( objectType == typeof(Range) );
		}
		
		public override void WriteObjectToJson( JsonWriter writer, object value, JsonSerializer serializer )
		{
			Range r = (Range)value;
			// Written as "Lower_Upper", e.g. "1.5_3". Unlike the hyphen in ToString, the
			// underscore does not clash with a minus sign. Formatting and parsing both use the
			// invariant culture.
			writer.WriteValue( string.Format( CultureInfo.InvariantCulture, "{0}_{1}", r.Lower, r.Upper ) );
		}
		
		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
		{
			if ( reader.TokenType != JsonToken.String )
			{
				throw new FormatException( "RangeConverter:ReadJson expects string token type." );
			}
			
			string value = reader.Value as string;
			
			// Exactly one underscore is required; "1_2_3" or "1.5" throws, and float.Parse throws
			// FormatException on a bad number.
			string[] values = value.Split( new char[] {'_'} );
			
			if ( values.Length != 2 )
			{
				throw new FormatException( "RangeConverter:Expected 2 numbers in string, only found " + values.Length );
			}
			
			return new Range(
				float.Parse( values[0], CultureInfo.InvariantCulture ),
				float.Parse( values[1], CultureInfo.InvariantCulture ) );
		}
	}
}
