using System;
using System.Collections.Generic;
using Dalrovik.Platform.Extensions;

using JsonProperty = Newtonsoft.Json.JsonPropertyAttribute;

namespace Dalrovik.Platform.Notification
{
	/// <summary>
	/// Used to represent a Local Notification that is to be scheduled. (Simple version of Notification)
	/// </summary>
	public class LocalNotificationDescription
	{
		/// <summary>
		/// Parameters starts as an empty dictionary because scheduling reads it without a null
		/// check; setting it to null makes scheduling throw.
		/// </summary>
		public LocalNotificationDescription()
		{
			this.Parameters = new Dictionary<string, string>();
		}

		/// <summary>
		/// Action: The action to be performed when the Local Notification is clicked on
		/// </summary>
		public string Action
		{
			// Action and Message have no defaults, so they start as null; scheduling passes a
			// length of zero for a null value.
			get;
			set;
		}

		/// <summary>
		/// Message: The message to be displayed to the user.
		/// </summary>
		/// <value>The message.</value>
		public string Message
		{
			get;
			set;
		}

		/// <summary>
		/// Badgecount: The number to be displayed in the counter on the screen.
		/// </summary>
		public int BadgeCount
		{
			// BadgeCount is passed to the native scheduler unchanged, with no range check.
			get;
			set;
		}

		/// <summary>
		/// Category: The category used for IOS actionable notifications.
		/// </summary>
		public string Category
		{
			get;
			set;
		}

		/// <summary>
		/// Parameters: A dictionary containing the additional data which an Application can pas to itself when accepting a <see cref="Notification"/>.
		/// </summary>
		/// <value>The parameters.</value>
		public Dictionary<string, string> Parameters
		{
			get;
			set;
		}
	}
}
