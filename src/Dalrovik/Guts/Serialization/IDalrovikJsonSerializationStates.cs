using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Newtonsoft.Json.Serialization;

namespace Dalrovik.Guts.Serialization
{
	/// <summary>
	/// Carries the Json.NET serializer state that a reader needs while deserializing.
	/// </summary>
	public interface IJsonReaderWithState
	{
		JsonSerializer Serializer
		{
			get;
			set;
		}
		
		ErrorContext ErrorContext
		{
			get;
			set;
		}
		
		IFormatterConverter FormatterConverter
		{
			get;
			set;
		}
	}

	/// <summary>
	/// The writer-side counterpart of IJsonReaderWithState. It also exposes a serialize stack.
	/// </summary>
	public interface IJsonWriterWithState
	{
		JsonSerializer Serializer
		{
			get;
			set;
		}
		
		ErrorContext ErrorContext
		{
			get;
			set;
		}
		
		/// <summary>
		/// Used for Newtonsoft inner logic that is subject to change at
		/// any time, the important part is that this is an object that
		/// can function as a reference, and is therefore a lock for
		/// thread safety.
		/// </summary>
		List<object> SerializeStack
		{
			get;
		}
	}
}
