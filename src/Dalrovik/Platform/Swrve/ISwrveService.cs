namespace Dalrovik.Platform.Swrve
{
	using System;
	using System.Collections.Generic;

	using Dalrovik.Platform.Core;

	/// <summary>
	/// SwrveResponseCode members carry explicit numbers, so reordering them keeps their values. The
	/// attribute getters pass their value back through an out parameter, which C# requires the
	/// implementation to assign on every normal return, whatever code comes back.
	/// </summary>
	public interface ISwrveService
	{
		/// <summary>
		/// This is a settable property, not an event, so assigning it replaces any handler already
		/// set instead of adding one, and assigning null clears it.
		/// </summary>
		Action<DeepLinkData[]> MessageDismissedHandler { get; set; }

		/// <summary>
		/// Starts the session for the signed in user.
		/// </summary>
		void StartSession ();

		/// <summary>
		/// Verifies whether or not the session is active.
		/// </summary>
		/// <returns><c>true</c> if the session is active, <c>false</c> otherwise.</returns>
		bool IsSessionActive ();

		/// <summary>
		/// Starts the session for a user.
		/// </summary>
		/// <returns>The session for user.</returns>
		/// <param name="userID">User I.</param>
		PlatformError<SwrveResponseCode> StartSessionForUser (string userID);

		/// <summary>
		/// Sets the defaults for the given resource
		/// </summary>
		void SetResouceDefaults (string resourceName,
			Dictionary<string, string> attributes);

		/// <summary>
		/// Refresh the resources.
		/// </summary>
		ServiceResponse<SwrveResponseCode> RefreshResources ();

		/// <summary>
		/// Gets the resource attribute as string.
		/// </summary>
		/// <returns>The resource attribute as string.</returns>
		/// <param name="resourceName">Resource name.</param>
		/// <param name="attributeName">Attribute name.</param>
		PlatformError<SwrveResponseCode> GetResourceAttributeAsString (
			string resourceName, string attributeName, out string attribute);

		/// <summary>
		/// Gets the resource attribute as float.
		/// </summary>
		/// <returns>The resource attribute as float.</returns>
		/// <param name="resourceName">Resource name.</param>
		/// <param name="attributeName">Attribute name.</param>
		PlatformError<SwrveResponseCode> GetResourceAttributeAsFloat (
			string resourceName, string attributeName, out float attribute);

		/// <summary>
		/// Gets the resource attribute as int.
		/// </summary>
		/// <returns>The resource attribute as int.</returns>
		/// <param name="resourceName">Resource name.</param>
		/// <param name="attributeName">Attribute name.</param>
		PlatformError<SwrveResponseCode> GetResourceAttributeAsInt (
			string resourceName, string attributeName, out int attribute);

		/// <summary>
		/// Gets the resource attribute as bool.
		/// </summary>
		/// <returns>The resource attribute as bool.</returns>
		/// <param name="resourceName">Resource name.</param>
		/// <param name="attributeName">Attribute name.</param>
		PlatformError<SwrveResponseCode> GetResourceAttributeAsBool (
			string resourceName, string attributeName, out bool attribute);

		/// <summary>
		/// Determines if an in app message can be shown for this event.
		/// </summary>
		/// <returns>Whether or not an in app message can be shown for the event.</returns>
		/// <param name="eventName">The event to test.</param>
		/// <param name="canShowInAppMessageForEvent">Whether or not an in app message can be shown for the event.</param>
		PlatformError<SwrveResponseCode> CanShowInAppMessageForEvent (
			string eventName, out bool canShowInAppMessageForEvent);

		/// <summary>
		/// Dismisses the in-app message during an in-app message session.
		/// </summary>
		/// <returns>Result.</returns>
		PlatformError<SwrveResponseCode> DismissInAppMessage ();

		/// <summary>
		/// Sends the event.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="eventName">Event name.</param>
		PlatformError<SwrveResponseCode> SendEvent (string eventName);

		/// <summary>
		/// Sends the event.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="eventName">Event name.</param>
		/// <param name="payload">Payload.</param>
		PlatformError<SwrveResponseCode> SendEvent (string eventName,
			Dictionary<string, string> payload);

		/// <summary>
		/// Sends the purchased item event.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="itemID">Item I.</param>
		/// <param name="currencyID">Currency I.</param>
		/// <param name="cost">Cost.</param>
		/// <param name="quantity">Quantity.</param>
		PlatformError<SwrveResponseCode> SendPurchasedItemEvent (string itemID,
			string currencyID, float cost, int quantity);

		/// <summary>
		/// Sends the currency given event.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="currencyID">Currency I.</param>
		/// <param name="quantity">Quantity.</param>
		PlatformError<SwrveResponseCode> SendCurrencyGivenEvent (string currencyID,
			float quantity);

		/// <summary>
		/// Send an unvalidated IAP event.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="rewards">The rewards that were given (key = itemId, value = quantity).</param>
		/// <param name="currencies">The currencies that were given (key = currencyId, value = quantity).</param>
		/// <param name="premiumCost">The in-app purchase cost.</param>
		/// <param name="currencyID">The currency ID corresponding to the premium cost.</param>
		/// <param name="productID">The platform product ID.</param>
		/// <param name="quantity">The quantity.</param>
		PlatformError<SwrveResponseCode> SendUnvalidatedIAPEvent (
			Dictionary<string, long> rewards,
			Dictionary<string, long> currencies,
			double premiumCost, string currencyID,
			string productID, int quantity);

		/// <summary>
		/// Associates the user identifier.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="userId">User identifier.</param>
		PlatformError<SwrveResponseCode> AssociateUserId (string userId);

		/// <summary>
		/// Associate user information with the command center.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="user_information">Key-value pairs of user information. Allowed value types are: long, string, double, bool, DateTime</param>
		PlatformError<SwrveResponseCode> AssociateUserInformation (ParameterSet user_information);

		/// <summary>
		/// Disassociate user information from the command center.
		/// </summary>
		/// <returns>Result.</returns>
		/// <param name="keys">Keys.</param>
		PlatformError<SwrveResponseCode> DisassociateUserInformation (List<string> keys);
	}

	/// <summary>
	/// Swrve service response code.
	/// </summary>
	public enum SwrveResponseCode
	{
		/// <summary>
		/// The invalid result.
		/// </summary>
		Invalid = -1,

		/// <summary>
		/// Success result.
		/// </summary>
		Success = 0,

		/// <summary>
		/// The result for the service not being initialized.
		/// </summary>
		ServiceNotInitialized = 1,

		/// <summary>
		/// Illegal operation as the session has not been started.
		/// </summary>
		SessionNotStarted = 2,

		/// <summary>
		/// Illegal operation as the default resource key was not found.
		/// </summary>
		DefaultResourceKeyNotFound = 3,

		/// <summary>
		/// Illegal operation as the default attribute key was not found.
		/// </summary>
		DefaultAttributeKeyNotFound = 4,

		/// <summary>
		/// A bad attribute request type that cannot be cast.
		/// </summary>
		BadAttributeRequestType = 5,

		/// <summary>
		/// Indicates that one or more of the parameters is invalid/
		/// </summary>
		InvalidParameter = 6,

		/// <summary>
		/// A timeout response
		/// </summary>
		Timeout = 7,

		/// <summary>
		/// A method has been invoked that is not implemented on the platform in question.
		/// </summary>
		NotImplementedOnThisPlatform = 8,

		/// <summary>
		/// An internal task/callback/plugin threw an exception.
		/// </summary>
		InternalError = 9,

		/// <summary>
		/// An error occurred whilst calling into the platform's Swrve API
		/// </summary>
		PlatformError = 10
	};
};
