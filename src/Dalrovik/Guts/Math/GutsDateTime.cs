/*
 * Wraps a DateTime in a reference type that the JSON layer writes through GutsDateTimeConverter
 * and whose _gDT tag matches the TypeDatabase entry. Implicit operators convert to and from
 * DateTime, and the IConvertible implementation supports only the DateTime conversion.
 */
namespace Dalrovik.Guts.Math
{
	using Dalrovik.Guts.Serialization;
	using System;
	using Newtonsoft.Json;

	[JsonConverter(typeof(GutsDateTimeConverter))]
	[SerializationTag("_gDT")]
	public class GutsDateTime : IConvertible
	{
		/// <summary>
		/// Public and mutable; since GutsDateTime is a class, two variables holding the same
		/// instance see each other's changes.
		/// </summary>
		public DateTime DateTime;

		TypeCode IConvertible.GetTypeCode()
		{
			// Reports DateTime, matching the one conversion below that succeeds;
			// Convert.ToDateTime(gdt) returns the wrapped value.
			return TypeCode.DateTime;
		}		

		DateTime IConvertible.ToDateTime( IFormatProvider provider )
		{
			return this.DateTime;
		}

		bool IConvertible.ToBoolean( IFormatProvider provider )
		{
			// Every conversion other than ToDateTime throws, including ToString(IFormatProvider)
			// and ToType, so Convert.ToString on this object fails with InvalidCastException.
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		byte IConvertible.ToByte( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		char IConvertible.ToChar( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		decimal IConvertible.ToDecimal( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		double IConvertible.ToDouble( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		short IConvertible.ToInt16( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		int IConvertible.ToInt32( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		long IConvertible.ToInt64( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		sbyte IConvertible.ToSByte( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		float IConvertible.ToSingle( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		string IConvertible.ToString( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		object IConvertible.ToType( Type conversionType, IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		ushort IConvertible.ToUInt16( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		uint IConvertible.ToUInt32( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		ulong IConvertible.ToUInt64( IFormatProvider provider )
		{
			throw new InvalidCastException("Cannot Cast GutsDateTime");
		}

		public static implicit operator GutsDateTime( DateTime dt )
		{
			// Each conversion allocates a new wrapper holding a copy of the DateTime value.
			GutsDateTime ret = new GutsDateTime();
			ret.DateTime = dt;
			return ret;
		}
		
		public static implicit operator DateTime( GutsDateTime gdt )
		{
			// A null GutsDateTime throws NullReferenceException here.
			return gdt.DateTime;
		}
	}
}
