using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using AOT;

using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;
using Dalrovik.Platform.Social;

using Newtonsoft.Json;

#if !NO_GAMECENTER
namespace Dalrovik.Platform.GameCenter
{
	/// <summary>
	/// Service for Game Center functionality.
	/// </summary>
	public class GameCenterService : IGameCenterService
	{
		#region Service Native Function Imports

		[DllImport("game", EntryPoint = "BFGameCenterIsLoggedIn")]
		private static extern int BFGameCenterIsLoggedIn();

		[DllImport("game", EntryPoint = "BFGameCenterLogin")]
		private static extern void BFGameCenterLogin(OnResponseDelegate callback, IntPtr handle, int allowUI);

		[DllImport("game", EntryPoint = "BFGameCenterGetMe")]
		private static extern void BFGameCenterGetMe(OnGetMeDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGameCenterIsUserUnderage")]
		private static extern PlatformErrorInternal BFGameCenterIsUserUnderage(out int isUserUnderage);

		[DllImport("game", EntryPoint = "BFGameCenterPostScore")]
		private static extern void BFGameCenterPostScore(long score, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGameCenterGetLeaderboardScores")]
		private static extern void BFGameCenterGetLeaderboardScores(OnGetLeaderboardScoresDelegate callback, IntPtr handle, int timeScope, int playerScope, uint rangeLocation, uint rangeLength, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGameCenterGetMyScore")]
		private static extern void BFGameCenterGetMyScore(OnGetMyScoreDelegate callback, IntPtr handle, int timeScope, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGameCenterReportAllLeaderboards")]
		private static extern void BFGameCenterReportAllLeaderboards();

		[DllImport("game", EntryPoint = "BFGameCenterDisplayLeaderboardUI")]
		private static extern void BFGameCenterDisplayLeaderboardUI(OnResponseDelegate callback, IntPtr handle, string leaderboardKey);

		[DllImport("game", EntryPoint = "BFGameCenterReportCompletion")]
		private static extern void BFGameCenterReportCompletion(OnResponseDelegate callback, IntPtr handle, double percentComplete, string achievementKey);

		[DllImport("game", EntryPoint = "BFGameCenterGetCompletion")]
		private static extern int BFGameCenterGetCompletion(out double percentComplete, string achievementKey);

		[DllImport("game", EntryPoint = "BFGameCenterReportAllAchievements")]
		private static extern void BFGameCenterReportAllAchievements();

		[DllImport("game", EntryPoint = "BFGameCenterDisplayAchievementsUI")]
		private static extern void BFGameCenterDisplayAchievementsUI(OnResponseDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGameCenterResetAllAchievementProgress")]
		private static extern void BFGameCenterResetAllAchievementProgress();

		[DllImport("game", EntryPoint = "BFGameCenterGetFriends")]
		private static extern void BFGameCenterGetFriends(OnGetFriendsDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGameCenterDisplayChallengesUI")]
		private static extern void BFGameCenterDisplayChallengesUI(OnResponseDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGameCenterGetChallenges")]
		private static extern void BFGameCenterGetChallenges(OnGetChallengesDelegate callback, IntPtr handle);

		[DllImport("game", EntryPoint = "BFGameCenterGetIdentityVerificationJsonData")]
		private static extern void BFGameCenterGetIdentityVerificationJsonData(OnGetIdentityVerificationJsonDataDelegate callback, IntPtr handle);

		#endregion

		#region Service Native Function Delegates

		/// <summary>
		/// The handle in each delegate is the GCHandle pointer the caller passed in. The native
		/// side hands it back unchanged so the callback can find its managed response.
		/// </summary>
		private delegate void OnResponseDelegate( IntPtr handle, PlatformErrorInternal error );
		private delegate void OnGetMeDelegate( IntPtr handle, int jsonBytesLength, IntPtr jsonBytes );
		private delegate void OnGetLeaderboardScoresDelegate( IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error );
		private delegate void OnGetMyScoreDelegate( IntPtr handle, long score, PlatformErrorInternal error );
		private delegate void OnGetFriendsDelegate( IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error );
		private delegate void OnGetChallengesDelegate( IntPtr handle, int achievementChallengesJsonLength, IntPtr achievementChallengesJson, int scoreChallengesJsonLength, IntPtr scoreChallengesJson, PlatformErrorInternal error );
		private delegate void OnGetIdentityVerificationJsonDataDelegate( IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error );

		// Native code may call these back after the call has returned, so the delegates must
		// outlive the call.
		private static readonly OnResponseDelegate onResponse = OnGameCenterResponseCallback;
		private static readonly OnGetLeaderboardScoresDelegate onGetLeaderboardScores = OnGetLeaderboardScoresCallback;
		private static readonly OnGetMyScoreDelegate onGetMyScore = OnGetMyScoreCallback;
		private static readonly OnGetFriendsDelegate onGetFriends = OnGetFriendsCallback;
		private static readonly OnGetChallengesDelegate onGetChallenges = OnGetChallengesCallback;
		private static readonly OnGetIdentityVerificationJsonDataDelegate onGetIdentityVerificationJsonData = OnGetIdentityVerificationJsonDataCallback;

		#endregion

		#region Constructors

		private GameCenterService()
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
			get { return "game_center"; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Registers the types, so the social person cache can read Game Center persons.
		/// </summary>
		public static void RegisterTypes()
		{
			SerializedTypeBinder.RegisterType("gc", typeof(Person));
		}

		#region Service Native Function Callbacks

		[MonoPInvokeCallback(typeof(OnResponseDelegate))]
		private static void OnGameCenterResponseCallback(IntPtr handle, PlatformErrorInternal error)
		{
			var handleForCallback = ServiceResponseHandle<GameCenterResponseCode>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				handleForCallback.Fulfill(PlatformError<GameCenterResponseCode>.MakeFromInternal(error));
			}
		}

		[MonoPInvokeCallback(typeof(OnGetMeDelegate))]
		private static void OnGetMeCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes)
		{
			GCHandle gcHandle;
			// A zero length leaves Item1 null, which is what GetMe then returns.
			if (handle.GetGCHandle(out gcHandle) && jsonBytesLength > 0)
			{
				var tuple = (Core.Tuple<Person>)gcHandle.Target;
				var jsonString = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
				tuple.Item1 = JsonConvert.DeserializeObject<Person>(jsonString);
			}
		}

		[MonoPInvokeCallback(typeof(OnGetLeaderboardScoresDelegate))]
		private static void OnGetLeaderboardScoresCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error)
		{
			var handleForCallback = ServiceResponseHandle<GameCenterResponseCode, List<FriendScore>>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				List<FriendScore> responseData = new List<FriendScore>();
				if (jsonBytesLength > 0)
				{
					var jsonString = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
					responseData = JsonConvert.DeserializeObject<List<FriendScore>>(jsonString);
				}
				handleForCallback.Fulfill(PlatformError<GameCenterResponseCode>.MakeFromInternal(error), responseData);
			}
		}

		[MonoPInvokeCallback(typeof(OnGetMyScoreDelegate))]
		private static void OnGetMyScoreCallback(IntPtr handle, long score, PlatformErrorInternal error)
		{
			var handleForCallback = ServiceResponseHandle<GameCenterResponseCode, long>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				handleForCallback.Fulfill(PlatformError<GameCenterResponseCode>.MakeFromInternal(error), score);
			}
		}

		[MonoPInvokeCallback(typeof(OnGetFriendsDelegate))]
		private static void OnGetFriendsCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error)
		{
			var handleForCallback = ServiceResponseHandle<GameCenterResponseCode, List<Person>>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				List<Person> responseData = new List<Person>();
				if (jsonBytesLength > 0)
				{
					var jsonString = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
					responseData = JsonConvert.DeserializeObject<List<Person>>(jsonString);
				}
				handleForCallback.Fulfill(PlatformError<GameCenterResponseCode>.MakeFromInternal(error), responseData);
			}
		}

		[MonoPInvokeCallback(typeof(OnGetChallengesDelegate))]
		private static void OnGetChallengesCallback(IntPtr handle, int achievementChallengesJsonLength, IntPtr achievementChallengesJson, int scoreChallengesJsonLength, IntPtr scoreChallengesJson, PlatformErrorInternal error)
		{
			var handleForCallback = ServiceResponseHandle<GameCenterResponseCode, Core.Tuple<List<AchievementChallenge>, List<ScoreChallenge>>>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				var challenges = new Core.Tuple<List<AchievementChallenge>, List<ScoreChallenge>>(new List<AchievementChallenge>(), new List<ScoreChallenge>());
				if (achievementChallengesJsonLength > 0)
				{
					var jsonString = MarshalExtensions.IntPtrByteArrayToString(achievementChallengesJson, achievementChallengesJsonLength);
					challenges.Item1 = JsonConvert.DeserializeObject<List<AchievementChallenge>>(jsonString);
				}
				if (scoreChallengesJsonLength > 0)
				{
					var jsonString = MarshalExtensions.IntPtrByteArrayToString(scoreChallengesJson, scoreChallengesJsonLength);
					challenges.Item2 = JsonConvert.DeserializeObject<List<ScoreChallenge>>(jsonString);
				}
				handleForCallback.Fulfill(PlatformError<GameCenterResponseCode>.MakeFromInternal(error), challenges);
			}
		}

		[MonoPInvokeCallback(typeof(OnGetIdentityVerificationJsonDataDelegate))]
		private static void OnGetIdentityVerificationJsonDataCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes, PlatformErrorInternal error)
		{
			var handleForCallback = ServiceResponseHandle<GameCenterResponseCode, string>.ServiceResponseHandleFromIntPtr(handle);
			if (handleForCallback != null)
			{
				string json = null;
				if (jsonBytesLength > 0)
				{
					json = MarshalExtensions.IntPtrByteArrayToString(jsonBytes, jsonBytesLength);
				}
				handleForCallback.Fulfill(PlatformError<GameCenterResponseCode>.MakeFromInternal(error), json);
			}
		}

		#endregion

		/// <summary>
		/// Login to Game Center; allowUI lets the platform show its sign-in UI.
		/// </summary>
		public ServiceResponse<GameCenterResponseCode> Login(bool allowUI)
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode>();
			BFGameCenterLogin(onResponse, responseHandle.GCHandleAsIntPtr, allowUI.ToInt32());
			return responseHandle.ServiceResponse;
		}

		public bool IsLoggedIn()
		{
			return BFGameCenterIsLoggedIn().ToBool();
		}

		/// <summary>
		/// Gets the logged in player, or null.
		/// </summary>
		public Person GetMe()
		{
			// The native side calls back before returning, so the box is read right after.
			var tuple = Core.Tuple.Create<Person>(null);
			var handle = GCHandle.Alloc(tuple);
			BFGameCenterGetMe(OnGetMeCallback, (IntPtr)handle);
			handle.Free();
			return tuple.Item1;
		}

		public PlatformError<GameCenterResponseCode> IsUserUnderage(out bool isUserUnderage)
		{
			int underage;
			var error = BFGameCenterIsUserUnderage(out underage);
			isUserUnderage = underage.ToBool();
			return PlatformError<GameCenterResponseCode>.MakeFromInternal(error);
		}

		/// <summary>
		/// Posts the score to the leaderboard; ReportAllLeaderboards sends any scores still waiting.
		/// </summary>
		public void PostScore(long score, string leaderboardKey)
		{
			BFGameCenterPostScore(score, leaderboardKey);
		}

		/// <summary>
		/// scoreRange is (location, length): the rank of the first score (from 1) and how many.
		/// </summary>
		public ServiceResponse<GameCenterResponseCode, List<FriendScore>> GetLeaderboardScores(GameCenterLeaderboardScoreTimeScope timeScope, GameCenterLeaderboardPlayerScope playerScope, Core.Tuple<uint, uint> scoreRange, string leaderboardKey)
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode, List<FriendScore>>();
			BFGameCenterGetLeaderboardScores(onGetLeaderboardScores, responseHandle.GCHandleAsIntPtr, (int)timeScope, (int)playerScope, scoreRange.Item1, scoreRange.Item2, leaderboardKey);
			return responseHandle.ServiceResponse;
		}

		public ServiceResponse<GameCenterResponseCode, long> GetMyScore(GameCenterLeaderboardScoreTimeScope timeScope, string leaderboardKey)
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode, long>();
			BFGameCenterGetMyScore(onGetMyScore, responseHandle.GCHandleAsIntPtr, (int)timeScope, leaderboardKey);
			return responseHandle.ServiceResponse;
		}

		public void ReportAllLeaderboards()
		{
			BFGameCenterReportAllLeaderboards();
		}

		public ServiceResponse<GameCenterResponseCode> DisplayLeaderboardUI(string leaderboardKey)
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode>();
			BFGameCenterDisplayLeaderboardUI(onResponse, responseHandle.GCHandleAsIntPtr, leaderboardKey);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// Reports the achievement's completion, from 0 to 100 percent.
		/// </summary>
		public ServiceResponse<GameCenterResponseCode> ReportCompletion(double percentComplete, string achievementKey)
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode>();
			BFGameCenterReportCompletion(onResponse, responseHandle.GCHandleAsIntPtr, percentComplete, achievementKey);
			return responseHandle.ServiceResponse;
		}

		public bool GetCompletion(out double percentComplete, string achievementKey)
		{
			return BFGameCenterGetCompletion(out percentComplete, achievementKey).ToBool();
		}

		public void ReportAllAchievements()
		{
			BFGameCenterReportAllAchievements();
		}

		public ServiceResponse<GameCenterResponseCode> DisplayAchievementsUI()
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode>();
			BFGameCenterDisplayAchievementsUI(onResponse, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		public void ResetAllAchievementProgress()
		{
			BFGameCenterResetAllAchievementProgress();
		}

		public ServiceResponse<GameCenterResponseCode, List<Person>> GetFriends()
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode, List<Person>>();
			BFGameCenterGetFriends(onGetFriends, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		public ServiceResponse<GameCenterResponseCode> DisplayChallengesUI()
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode>();
			BFGameCenterDisplayChallengesUI(onResponse, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		public ServiceResponse<GameCenterResponseCode, Core.Tuple<List<AchievementChallenge>, List<ScoreChallenge>>> GetChallenges()
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode, Core.Tuple<List<AchievementChallenge>, List<ScoreChallenge>>>();
			BFGameCenterGetChallenges(onGetChallenges, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		/// <summary>
		/// The JSON the platform gives for verifying the player's identity on a server.
		/// </summary>
		public ServiceResponse<GameCenterResponseCode, string> GetIdentityVerficationJsonData()
		{
			var responseHandle = new ServiceResponseHandle<GameCenterResponseCode, string>();
			BFGameCenterGetIdentityVerificationJsonData(onGetIdentityVerificationJsonData, responseHandle.GCHandleAsIntPtr);
			return responseHandle.ServiceResponse;
		}

		#endregion
	}
}
#endif // !NO_GAMECENTER
