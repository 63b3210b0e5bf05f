/*
 * Collects string key/value pairs in insertion order and converts bools, ints and floating values
 * to text on the way in. ParameterSet keeps two parallel lists, and their indexes stay paired
 * because AddParameter appends to both only after its null checks pass. Each Add returns the same
 * instance, so calls can be chained. ParameterSetEnumerator reads those same lists by index rather
 * than a copy, so pairs added during enumeration are visited. Duplicate keys are kept as separate
 * entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace Dalrovik.Platform.Core
{
	public class ParameterSet : IEnumerable, IEnumerable<Tuple<string, string>> {

		public ParameterSet()
		{
			Keys = new List<string>();
			Values = new List<string>();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Enumerator();
		}


		List<string> Keys { get; set; }
		List<string> Values { get; set; }

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			// Writes one pair per line as "key : value"; for example, ("a", "1") gives "a : 1"
			// followed by a newline.
			for ( int i = 0; i < Keys.Count; ++i )
			{
				builder.Append( Keys[i] );
				builder.Append( " : " );
				builder.AppendLine( Values[i] );
			}

			return builder.ToString();
		}
		
		public IEnumerator<Tuple<string, string>> GetEnumerator()
		{
			return Enumerator();
		}

		ParameterSetEnumerator Enumerator()
		{
			return new ParameterSetEnumerator( Keys, Values );
		}

		/// <summary>
		/// ToArray returns a new array, so later Add calls do not show up in it.
		/// </summary>
		public string[] KeysAsArray()
		{
			return Keys.ToArray();
		}
		
		public string[] ValuesAsArray()
		{
			return Values.ToArray();
		}

		/// <summary>
		/// A null key or value throws before either list grows, so the two lists never get out of
		/// step.
		/// </summary>
		private void AddParameter( string key, string value )
		{
			if ( key == null )
			{
				throw new ArgumentNullException( "key", "Parameter key cannot be null!" );
			}

			if ( value == null )
			{
				throw new ArgumentNullException( "value", "Parameter value cannot be null!" );
			}

			Keys.Add( key );
			Values.Add( value );
		}
		
		public ParameterSet Add( string key, bool value )
		{
			// Booleans are stored lower case, as "true" or "false", rather than bool.ToString's
			// "True".
			AddParameter( key, value ? "true" : "false" );

			return this;
		}
		
		public ParameterSet Add( string key, string value )
		{
			AddParameter( key , value );
			
			return this;
		}

		public ParameterSet Add( string key, int value )
		{
			AddParameter( key , value.ToString() );
			
			return this;
		}

		public ParameterSet Add( string key, float value, int decimalPlaces )
		{
			//ok - do we really care that much about being in the english locale?
			//when filling a query string i would argue we should...
			decimalPlaces = Math.Min( decimalPlaces, 99 );
			// The precision is capped at 99. The en-US culture fixes the decimal separator as a
			// period whatever the device locale, so 1.5 with 2 places gives "1.50".
			AddParameter( key, value.ToString( "f" + decimalPlaces, CultureInfo.CreateSpecificCulture( "en-US" ) ) );

			return this;
		}
		
		public ParameterSet Add( string key, double value, int decimalPlaces )
		{
			//ok - do we really care that much about being in the english locale?
			//when filling a query string i would argue we should...
			decimalPlaces = Math.Min( decimalPlaces, 99 );
			AddParameter( key, value.ToString( "f" + decimalPlaces, CultureInfo.CreateSpecificCulture( "en-US" ) ) );

			return this;
		}
	}

	/// <summary>
	/// Starts before the first pair at index -1, so MoveNext must be called before Current.
	/// </summary>
	public class ParameterSetEnumerator : IEnumerator, IEnumerator<Tuple<string, string>>
	{
		private List<string> m_keys;
		private List<string> m_values;
		private int m_index = -1;

		public ParameterSetEnumerator( List<string> keys, List<string> values )
		{
			m_keys = keys;
			m_values = values;
		}

		//IEnumerator
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		//IEnumerator<Tuple>
		Tuple<string, string> IEnumerator<Tuple<string, string>>.Current
		{
			get
			{
				return Current;
			}
		}

		public bool MoveNext()
		{
			++m_index;
			return m_index < m_keys.Count;
		}

		public void Reset()
		{
			m_index = -1;
		}

		public Tuple<string, string> Current
		{
			get
			{
				// Once MoveNext has moved past the last pair, reading Current throws
				// InvalidOperationException.
				if ( m_index < m_keys.Count )
				{
					return new Tuple<string, string>( m_keys[m_index], m_values[m_index] );
				}
				else
				{
					throw new InvalidOperationException();
				}
			}
		}

		/// <summary>
		/// Only drops this enumerator's references to the lists; the lists still belong to the
		/// ParameterSet.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			if (disposing)
			{

				m_keys = null;
				m_values = null;;
				m_index = -1;
			
			}
		}
		
		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
		}
		
		~ParameterSetEnumerator()
		{
			Dispose( false );
		}

		#endregion
	}
}
