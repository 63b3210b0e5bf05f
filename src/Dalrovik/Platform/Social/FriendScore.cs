using System;

using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;

namespace Dalrovik.Platform.Social 
{
	/// <summary>
	/// Represents a <see cref="Person"/>'s score for a given leaderboard.
	/// </summary>
	public class FriendScore
	{
		/// <summary>
		/// An empty public constructor is present so the JSON deserializer can create instances.
		/// </summary>
		public FriendScore()
		{}

		/// <summary>
		/// The ID of person.
		/// </summary>
		/// <value>The person identifier.</value>
		[JsonProperty("1")]
		public String PersonId
		{
			get;
			set;
		}

		/// <summary>
		/// The Score of the person.
		/// </summary>
		/// <value>The score.</value>
		[JsonProperty("2")]
		public long Score
		{
			get;
			set;
		}
	}
}
