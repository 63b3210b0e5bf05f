using System;
using System.Collections.Generic;
using Dalrovik.Platform.Extensions;

using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;

namespace Dalrovik.Platform.Notification
{
	/// <summary>
	/// Used to represent a Local or Remote Notification's properties.
	/// </summary>
	public class Notification
	{
		/// <summary>
		/// Every string starts empty and Parameters starts as an empty dictionary, so a
		/// notification built in managed code never has null members.
		/// </summary>
		public Notification()
		{
			this.Id = string.Empty;
			this.Action = string.Empty;
			this.Message = string.Empty;
			this.Category = string.Empty;
			this.Parameters = new Dictionary<string,string>();
		}

		/// <summary>
		/// Type: The notification Type
		/// </summary>
		[JsonProperty("1")]
		public NotificationType Type
		{
			get;
			set;
		}

		/// <summary>
		/// Id: The Id of the Local Notification. This is Not set by the user
		/// </summary>
		[JsonProperty("2")]
		public string Id
		{
			get;
			// Id has a private setter, so only the constructor and the JSON deserializer set it;
			// consume and cancel look notifications up by this value.
			private set;
		}

		/// <summary>
		/// Action: The action to be performed when the Local Notification is clicked on
		/// </summary>
		[JsonProperty("3")]
		public string Action
		{
			get;
			set;
		}

		/// <summary>
		/// Message: The message to be displayed to the user.
		/// </summary>
		/// <value>The message.</value>
		[JsonProperty("4")]
		public string Message
		{
			get;
			set;
		}
		
		/// <summary>
		/// Badgecount: The number to be displayed in the counter on the screen.
		/// </summary>
		[JsonProperty("5")]
		public int BadgeCount
		{
			get;
			set;
		}

		/// <summary>
		/// Category: The category used for IOS actionable notifications.
		/// </summary>
		[JsonProperty("6")]
		public string Category
		{
			get;
			set;
		}

		/// <summary>
		/// Parameters: A dictionary containing the additional data which an Application can pas to itself when accepting a <see cref="Notification"/>.
		/// </summary>
		/// <value>The parameters.</value>
		[JsonProperty("7")]
		public Dictionary<string, string> Parameters
		{
			get;
			set;
		}
	}
}
