using System;

using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;

namespace Dalrovik.Platform.Social
{
	/// <summary>
	/// Represents a person returned from a Third-Party Social Service.
	/// </summary>
	public abstract class Person
	{
		/// <summary>
		/// The constructor is protected and the setters are protected, so only subclasses or the
		/// JSON deserializer fill these values.
		/// </summary>
		protected Person()
		{}

		/// <summary>
		/// The id of the person.
		/// </summary>
		/// <value>The person identifier.</value>
		[JsonProperty("1")]
		public String PersonId
		{
			get;
			protected set;
		}

		/// <summary>
		/// The display name of the person.
		/// </summary>
		/// <value>The person's display name.</value>
		[JsonProperty("2")]
		public String Alias
		{
			get;
			protected set;
		}

		/// <summary>
		/// The ID of the Third-Party Service the friend was returned from.
		/// </summary>
		/// <value>The provider identifier.</value>
		[JsonProperty("3")]
		public String ProviderId
		{
			get;
			protected set;
		}
	}
}
