/*
The contents of this file are automatically generated. Any modifications made 
to this file will be lost.
*/

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using AOT;

using Dalrovik.Platform;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using Dalrovik.Platform.Social;

using Newtonsoft.Json;

namespace Dalrovik.Platform.GoogleGame
{
	/// <summary>
	/// Service for Google Play Games functionality.
	/// </summary>
	public class GoogleGameService : IGoogleGameService
	{
		#region Service Native Function Imports
		/// <summary>
		/// Every import binds to the native library named "game", so each entry point name has to
		/// match a symbol exported by that library exactly.
		/// </summary>
		[DllImport("game", EntryPoint = "BFGoogleGameIsLoggedIn")]
		private static extern int BFGoogleGameIsLoggedIn();

		[DllImport("game", EntryPoint = "BFGoogleGameLogin")]
		private static extern void BFGoogleGameLogin(OnResponseDelegate callback, IntPtr handle, int silent);

		[DllImport("game", EntryPoint = "BFGoogleGameLogout")]
		private static extern void BFGoogleGameLogout();

		[DllImport("game", EntryPoint = "BFGoogleGameGetMe")]
		private static extern void BFGoogleGameGetMe(OnGetMeDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGoogleGamePostScore")]
		private static extern void BFGoogleGamePostScore(OnResponseDelegate callback, IntPtr handle, long score, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGoogleGameGetLeaderboardScores")]
		private static extern void BFGoogleGameGetLeaderboardScores(OnGetLeaderboardScoresDelegate callback, IntPtr handle, int timeScope, int playerScope, uint maxResults, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGoogleGameGetMyScore")]
		private static extern void BFGoogleGameGetMyScore(OnGetMyScoreDelegate callback, IntPtr handle, int timeScope, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGoogleGameDisplayLeaderboardsUI")]
		private static extern void BFGoogleGameDisplayLeaderboardsUI(OnResponseDelegate callback, IntPtr handle, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGoogleGameDisplayAllLeaderboardsUI")]
		private static extern void BFGoogleGameDisplayAllLeaderboardsUI(OnResponseDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGoogleGameUnlockAchievement")]
		private static extern void BFGoogleGameUnlockAchievement(OnResponseDelegate callback, IntPtr handle, string achievementKey);

		[DllImport("game", EntryPoint = "BFGoogleGameRevealAchievement")]
		private static extern void BFGoogleGameRevealAchievement(OnResponseDelegate callback, IntPtr handle, string achievementKey);

		[DllImport("game", EntryPoint = "BFGoogleGameSetAchievementProgress")]
		private static extern void BFGoogleGameSetAchievementProgress(OnResponseDelegate callback, IntPtr handle, string achievementKey, int progress);

		[DllImport("game", EntryPoint = "BFGoogleGameIncrementAchievementProgress")]
		private static extern void BFGoogleGameIncrementAchievementProgress(OnResponseDelegate callback, IntPtr handle, string achievementKey, int steps);

		[DllImport("game", EntryPoint = "BFGoogleGameLoadAchievements")]
		private static extern void BFGoogleGameLoadAchievements(OnLoadAchievementsDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGoogleGameDisplayAchievementsUI")]
		private static extern void BFGoogleGameDisplayAchievementsUI(OnResponseDelegate callback, IntPtr handle);

		#endregion

		#region Service Native Function Delegates

		/// <summary>
		/// The handle in each delegate is the GCHandle pointer the caller passed in. The native
		/// side hands it back unchanged so the callback can find its managed response.
		/// </summary>
		private delegate void OnResponseDelegate( IntPtr 	handle, PlatformErrorInternal 	error );
		/// <summary>
		/// This delegate has no error argument, so GetMe cannot report why a lookup failed. A
		/// failed lookup simply leaves the result null.
		/// </summary>
		private delegate void OnGetMeDelegate( IntPtr 	handle, int 	jsonBytesLength, IntPtr 	jsonBytes );
		private delegate void OnGetLeaderboardScoresDelegate( IntPtr 	handle, int 	jsonBytesLength, IntPtr 	jsonBytes, PlatformErrorInternal 	error );
		private delegate void OnGetMyScoreDelegate( IntPtr 	handle, long 	score, PlatformErrorInternal 	error );
		private delegate void OnLoadAchievementsDelegate( IntPtr 	handle, int 	jsonBytesLength, IntPtr 	jsonBytes, PlatformErrorInternal 	error );

		// Native code may call these back after the call returns, so the delegates must outlive the call.
		private static readonly OnResponseDelegate onResponse = OnGoogleGameResponseCallback;
		private static readonly OnGetLeaderboardScoresDelegate onGetLeaderboardScores = OnGetLeaderboardScoresCallback;
		private static readonly OnGetMyScoreDelegate onGetMyScore = OnGetMyScoreCallback;
		private static readonly OnLoadAchievementsDelegate onLoadAchievements = OnLoadAchievementsCallback;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Dalrovik.Platform.GoogleGame.GoogleGameService"/> class.
		/// </summary>
		public GoogleGameService()
		{
			RegisterTypes();
		}

		#endregion
		
		#region Properties and Fields
		
		/// <summary>
		/// A unique identifier for the service.
		/// </summary>
		public static string ServiceId
		{
			get { return "google_game"; }
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Registers the types.
		/// </summary>
		public static void RegisterTypes()
		{
			SerializedTypeBinder.RegisterType("gg", typeof(Person));
		}

		#region Service Native Function Callbacks

		/// <summary>
		/// MonoPInvokeCallback lets this static method be passed as a native callback under AOT
		/// compilation. It must stay static and keep a signature that matches the delegate.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnResponseDelegate))]
		private static void OnGoogleGameResponseCallback(IntPtr 	handle, PlatformErrorInternal 	error)
		{
			ServiceResponseHandle<GoogleGameResponseCode> handleForCallback = ServiceResponseHandle<GoogleGameResponseCode>.ServiceResponseHandleFromIntPtr(handle);

			// A null result from ServiceResponseHandleFromIntPtr means no live handle could be
			// recovered, so the response is never fulfilled.
			if (handleForCallback != null)
			{
				handleForCallback.Fulfill(PlatformError<GoogleGameResponseCode>.MakeFromInternal(error));
			}
		}

		[MonoPInvokeCallback(typeof(OnGetMeDelegate))]
		private static void OnGetMeCallback(IntPtr 	handle, int 	jsonBytesLength, IntPtr 	jsonBytes)
		{
			// IntPtr.Zero is skipped because casting it to a GCHandle would throw instead of
			// yielding a target.
			if (handle != IntPtr.Zero)
			{
				GCHandle gchandle = (GCHandle)handle;
				// The target must be the Tuple<Person> that GetMe allocated. Any other object
				// behind this handle would make the cast throw.
				var tuple = (Dalrovik.Platform.Core.Tuple<Person>)gchandle.Target;
				// A zero length leaves Item1 null, which is what GetMe then returns when there is
				// no user data.
				if (jsonBytesLength > 0)
				{
					var jsonString = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
					tuple.Item1 = JsonConvert.DeserializeObject<Person>(jsonString);	
				}
			}
		}

		[MonoPInvokeCallback(typeof(OnGetLeaderboardScoresDelegate))]
		private static void OnGetLeaderboardScoresCallback(IntPtr 	handle, int 	jsonBytesLength, IntPtr 	jsonBytes, PlatformErrorInternal 	error)
		{
			ServiceResponseHandle<GoogleGameResponseCode, List<FriendScore>> handleForCallback = ServiceResponseHandle<GoogleGameResponseCode, List<FriendScore>>.ServiceResponseHandleFromIntPtr(handle);

			if (handleForCallback != null)
			{
				List<FriendScore> responseData = null;
				// When there is no JSON, the response holds an empty list rather than null, so
				// callers can iterate it without a null check.
				if (jsonBytesLength > 0)
				{
					var jsonString = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
					responseData = JsonConvert.DeserializeObject<List<FriendScore>>(jsonString);
				}
				else
				{
					responseData = new List<FriendScore>();

				}
				// The error and the data are delivered together. Data may still be present when
				// the error is set, so callers should check the error first.
				handleForCallback.Fulfill(PlatformError<GoogleGameResponseCode>.MakeFromInternal(error), responseData);
			}
		}

		[MonoPInvokeCallback(typeof(OnGetMyScoreDelegate))]
		private static void OnGetMyScoreCallback(IntPtr 	handle, long 	score, PlatformErrorInternal 	error)
		{
			ServiceResponseHandle<GoogleGameResponseCode, long> handleForCallback = ServiceResponseHandle<GoogleGameResponseCode, long>.ServiceResponseHandleFromIntPtr(handle);

			if (handleForCallback != null)
			{
				handleForCallback.Fulfill(PlatformError<GoogleGameResponseCode>.MakeFromInternal(error), score);
			}
		}

		[MonoPInvokeCallback(typeof(OnLoadAchievementsDelegate))]
		private static void OnLoadAchievementsCallback(IntPtr 	handle, int 	jsonBytesLength, IntPtr 	jsonBytes, PlatformErrorInternal 	error)
		{
			ServiceResponseHandle<GoogleGameResponseCode, List<Achievement>> handleForCallback = ServiceResponseHandle<GoogleGameResponseCode, List<Achievement>>.ServiceResponseHandleFromIntPtr(handle);

			if (handleForCallback != null)
			{
				// Starting from an empty list means a zero-length payload yields an empty list. If
				// the JSON is the literal null, though, deserialization can still replace it with
				// null.
				List<Achievement> responseData = new List<Achievement>();
				if (jsonBytesLength > 0)
				{
					var jsonString = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
					responseData = JsonConvert.DeserializeObject<List<Achievement>>(jsonString);
				}
				handleForCallback.Fulfill(PlatformError<GoogleGameResponseCode>.MakeFromInternal(error), responseData);
			}
		}

		#endregion
		
		/// <summary>
		/// Login to Google Game 
		/// </summary>
		/// <param name='silent'>
		/// Set true for a silent login
		/// </param>
		/// <returns>
		/// A <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if login has failed
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> Login(bool silent)
		{
			// The handle pins the response until the native callback fulfills it. The
			// ServiceResponse is returned right away and completes later.
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameLogin(onResponse, responseHandle.GCHandleAsIntPtr, silent.ToInt32());
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Check to see if the user is logged in
		/// </summary>
		/// <returns>
		/// <c>true</c> if user is logged in; otherwise, <c>false</c>
		/// </returns>
		public bool IsLoggedIn()
		{
			return BFGoogleGameIsLoggedIn().ToBool();
		}

		/// <summary>
		/// Logout the user from Google Game
		/// </summary>
		public void Logout()
		{
			BFGoogleGameLogout();
		}

		/// <summary>
		/// Gets the logged in user
		/// </summary>
		public Dalrovik.Platform.GoogleGame.Person GetMe()
		{
			// The tuple is a box for the callback to fill. Its Item1 starts as null and stays null
			// if no data arrives.
			var tuple = Dalrovik.Platform.Core.Tuple.Create<Person>(null);
			var handle = GCHandle.Alloc(tuple);
			
			// GetMe reads tuple.Item1 right after this call returns, so it assumes the native side
			// invokes the callback before returning. If the callback came later, it would run
			// against a handle that has already been freed.
			BFGoogleGameGetMe(OnGetMeCallback, (IntPtr)handle);
			
			// The handle is freed here on every path once the call returns. Leaving it allocated
			// would keep the tuple pinned forever.
			handle.Free();
			
			return tuple.Item1;
		}

		/// <summary>
		/// Post score to the specified leaderboard 
		/// </summary>
		/// <param name='score'>
		/// Your score
		/// </param>
		/// <param name='leaderboardKey'>
		/// Key for the leaderboard
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> PostScore(long score, string leaderboardKey)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGamePostScore(onResponse, responseHandle.GCHandleAsIntPtr, score, leaderboardKey);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Get the list of scores associated with a leaderboard key
		/// </summary>
		/// <param name='timeScope'>
		/// Time scope to get the scores over
		/// </param>
		/// <param name='playerScope'>
		/// Fetches the players wrt to all or only social players
		/// </param>
		/// <param name='maxResults'>
		/// Maximum results to return
		/// </param>
		/// <param name='leaderboardKey'>
		/// Leaderboard key to return
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode, List<FriendScore>> GetLeaderboardScores(GoogleGameLeaderboardScoreTimeScope timeScope, GoogleGameLeaderboardPlayerScope playerScope, uint maxResults, string leaderboardKey)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode, List<FriendScore>>();
			// Both scope enums are cast to int, so their numeric values must match the values the
			// native side expects.
			BFGoogleGameGetLeaderboardScores(onGetLeaderboardScores, responseHandle.GCHandleAsIntPtr, (int)timeScope, (int)playerScope, maxResults, leaderboardKey);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Gets the logged in user's score
		/// </summary>
		/// <param name='timeScope'>
		/// Time scope to query scores over
		/// </param>
		/// <param name='leaderboardKey'>
		/// Key for the leaderboard
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode, long> GetMyScore(GoogleGameLeaderboardScoreTimeScope timeScope, string leaderboardKey)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode, long>();
			BFGoogleGameGetMyScore(onGetMyScore, responseHandle.GCHandleAsIntPtr, (int)timeScope, leaderboardKey);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Diplays a leaderboard UI
		/// </summary>
		/// <param name='leaderboardKey'>
		/// Key of the leaderboard
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a Dalrovik.Platform.GoogleGame.GoogleGameResponseCode if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> DisplayLeaderboardUI(string leaderboardKey)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameDisplayLeaderboardsUI(onResponse, responseHandle.GCHandleAsIntPtr, leaderboardKey);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Displays a UI with all the leaderboard scores
		/// </summary>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> DisplayAllLeaderboardsUI()
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameDisplayAllLeaderboardsUI(onResponse, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Unlock an achievement 
		/// </summary>
		/// <param name='achievementKey'>
		/// The key to the achievement you want to unlock
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> UnlockAchievement(string achievementKey)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameUnlockAchievement(onResponse, responseHandle.GCHandleAsIntPtr, achievementKey);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Increments the achievement progress
		/// </summary>
		/// <param name='achievementKey'>
		/// Key to the achievement you want to set progress for
		/// </param>
		/// <param name='steps'>
		/// Number of steps to increment
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> IncrementAchievementProgress(string achievementKey, int steps)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameIncrementAchievementProgress(onResponse, responseHandle.GCHandleAsIntPtr, achievementKey, steps);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Sets the achievement progress to a specific amount
		/// </summary>
		/// <param name='achievementKey'>
		/// Key to the achievement
		/// </param>
		/// <param name='progress'>
		/// Progress to set to
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> SetAchievementProgress(string achievementKey, int progress)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameSetAchievementProgress(onResponse, responseHandle.GCHandleAsIntPtr, achievementKey, progress);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Reveals an achievement that was previously hidden
		/// </summary>
		/// <param name='achievementKey'>
		/// Key to the achievement
		/// </param>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> RevealAchievement(string achievementKey)
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameRevealAchievement(onResponse, responseHandle.GCHandleAsIntPtr, achievementKey);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Load all Achievements 
		/// </summary>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode, List<Achievement>> LoadAchievements()
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode, List<Achievement>>();
			BFGoogleGameLoadAchievements(onLoadAchievements, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Displays a UI with all the user's achievements
		/// </summary>
		/// <returns>
		/// <see cref="Dalrovik.Platform.Core.ServiceResponse"/> with a <see cref="Dalrovik.Platform.GoogleGame.GoogleGameResponseCode"/> if it fails
		/// </returns>
		public ServiceResponse<GoogleGameResponseCode> DisplayAchievementsUI()
		{
			var responseHandle =  new ServiceResponseHandle<GoogleGameResponseCode>();
			BFGoogleGameDisplayAchievementsUI(onResponse, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		#endregion
	}
}
