/*
 * Facebook integration covering login, profile and token access, share dialogs, app requests,
 * scores, friends, photos and app event logging. Calls returning ServiceResponse carry a response
 * code and sometimes a typed result, while calls returning PlatformError carry only an error.
 */
using UnityEngine;
using System.Collections.Generic;
using Dalrovik.Platform.Core;


namespace Dalrovik.Platform.Facebook
{
    public interface IFacebookService
    {
        bool IsLoggedIn();
        ServiceResponse<FacebookResponseCode> Login(bool silent);
        void Logout();

        Person GetMe();
        PersonExtended GetMeExtended();
        /// <summary>
        /// The token comes back through the out parameter, alongside a bool result.
        /// </summary>
        bool GetAccessToken(out string accessToken);

        /// <summary>
        /// Share dialog modes are set separately for each platform, each with its own mode enum, as
        /// a priority set.
        /// </summary>
        PlatformError<FacebookResponseCode> SetiOSShareDialogModePriorities(PrioritySet<FacebookiOSShareDialogMode> shareDialogModePriorityList);
        PlatformError<FacebookResponseCode> SetAndroidShareDialogModePriorities(PrioritySet<FacebookAndroidShareDialogMode> shareDialogModePriorityList);
        ServiceResponse<FacebookResponseCode> ShareLinkContent(FacebookShareLinkContent content, FacebookShareLinkContentMode mode);
        bool IsShareLinkContentModeSupported(FacebookShareLinkContentMode mode);

        /// <summary>
        /// SendAppRequest overloads target a filter, a single id or an array of ids, and each takes
        /// a message and data.
        /// </summary>
        ServiceResponse<FacebookResponseCode> SendAppRequest(AppRequestFilter filter, string message, string data);
        ServiceResponse<FacebookResponseCode> SendAppRequest(string facebookId, string message, string data);
        ServiceResponse<FacebookResponseCode> SendAppRequest(string[] facebookIds, string message, string data);

        ServiceResponse<FacebookResponseCode> PostScore(long score);
        ServiceResponse<FacebookResponseCode, long> GetScore();
        ServiceResponse<FacebookResponseCode> DeleteScore();
        ServiceResponse<FacebookResponseCode, List<Person>> GetFriends();

        /// <summary>
        /// The photo arrives as raw bytes at the requested FacebookPhotoSize.
        /// </summary>
        ServiceResponse<FacebookResponseCode, byte[]> GetPhoto(string facebookId, FacebookPhotoSize size);

        void SetLimitEventAndDataUsage(bool shouldLimit);
        bool GetLimitEventAndDataUsage();

        /// <summary>
        /// The plain LogPurchase overload returns nothing; the one taking parameters returns a
        /// PlatformError.
        /// </summary>
        void LogPurchase(double purchaseAmount, string currencyCode);
        PlatformError<FacebookResponseCode> LogPurchase(double purchaseAmount, string currencyCode, ParameterSet parameters);

        /// <summary>
        /// The LogEvent overloads combine an optional valueToSum with an optional ParameterSet.
        /// </summary>
        PlatformError<FacebookResponseCode> LogEvent(string eventName);
        PlatformError<FacebookResponseCode> LogEvent(string eventName, ParameterSet parameters);
        PlatformError<FacebookResponseCode> LogEvent(string eventName, double valueToSum);
        PlatformError<FacebookResponseCode> LogEvent(string eventName, double valueToSum, ParameterSet parameters);        
    }
}
