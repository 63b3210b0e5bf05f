/*
 * Wraps the native friend-score cache: RefreshScoresForProvider starts an asynchronous refresh for
 * one provider and leaderboard, whose result OnResponseCallback delivers through a
 * ServiceResponseHandle. GetScores reads cached scores synchronously through a GCHandle-wrapped
 * container that OnGetScoresCallback fills from JSON before the native call returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;

using AOT;

namespace Dalrovik.Platform.Social
{
	using Dalrovik.Platform.Core; // here, not only above, so Tuple is Core.Tuple rather than System.Tuple
	/// <summary>
	/// Score cache service.
	/// </summary>
	public class ScoreCacheService : IScoreCacheService
	{
		/// <summary>
		/// Gets the service identifier.
		/// </summary>
		/// <value>The service identifier.</value>
		public static String ServiceId { get { return "friend_scores_cache"; } }
		
		#region Static Callback Methods
		/// <summary>
		/// Recovers the handle that RefreshScoresForProvider passed and fulfils it with the typed
		/// error; a null handle is skipped.
		/// </summary>
		[MonoPInvokeCallback(typeof(OnResponseDelegate))]
		private static void OnResponseCallback(IntPtr handle, PlatformErrorInternal error)
		{
			ServiceResponseHandle<ScoreCacheResponseCode> serviceResponseHandle = ServiceResponseHandle<ScoreCacheResponseCode>.ServiceResponseHandleFromIntPtr(handle);
			if(serviceResponseHandle != null) {
				serviceResponseHandle.Fulfill(PlatformError<ScoreCacheResponseCode>.MakeFromInternal(error));
			}
		}

		[MonoPInvokeCallback(typeof(OnGetScoresDelegate))]
		private static void OnGetScoresCallback(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes)
		{
			// Must run before BFScoreCacheGetScores returns, since GetScores frees the GCHandle
			// right after.
			if (handle != System.IntPtr.Zero) {
				System.Runtime.InteropServices.GCHandle GCHandle = (System.Runtime.InteropServices.GCHandle) handle;
				Tuple<List<FriendScore>> container = (Tuple<List<FriendScore>>) GCHandle.Target;

				if (jsonBytesLength > 0) {
					var jsonText = jsonBytes.IntPtrByteArrayToString(jsonBytesLength);
					// JSON objects use the numeric keys on FriendScore: "1" for PersonId and "2"
					// for Score.
					container.Item1 = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FriendScore>>(jsonText);
				} else {
					// An empty payload replaces the null seed with an empty list, so whenever this
					// callback runs GetScores does not return null.
					container.Item1 = new List<FriendScore>();
				}
			}
		}
		#endregion

		#region Static External Methods
		[DllImport("game", EntryPoint = "BFScoreCacheRefreshScoresForProvider")]
		private static extern void BFScoreCacheRefreshScoresForProvider(OnResponseDelegate callback,
		                                                                IntPtr serviceResponseHandle,
		                                                                string providerId,
		                                                                string leaderboardId);

		[DllImport("game", EntryPoint = "BFScoreCacheGetScores")]
		private static extern void BFScoreCacheGetScores(OnGetScoresDelegate callback,
		                                                 IntPtr handle,
		                                                 string providerId,
		                                                 string leaderboardId);
		#endregion

		private ScoreCacheService() {}

		/// <summary>
		/// Refreshes the Users scores from a given Social Provider for a given leaderboard.
		/// </summary>
		public ServiceResponse<ScoreCacheResponseCode> RefreshScoresForProvider(string providerId, string leaderboardId)
		{
			ServiceResponseHandle<ScoreCacheResponseCode> serviceResponseHandle = new ServiceResponseHandle<ScoreCacheResponseCode>();
			
			// The static delegate field keeps the callback alive if the native refresh answers
			// after this method returns.
			BFScoreCacheRefreshScoresForProvider(onResponse,
			                                     serviceResponseHandle.GCHandleAsIntPtr,
			                                     providerId,
			                                     leaderboardId); 
			
			return serviceResponseHandle.ServiceResponse;
		}

		/// <summary>
		/// Gets the scores.
		/// </summary>
		/// <returns>The scores.</returns>
		/// <param name="providerId">Provider identifier.</param>
		/// <param name="leaderboardId">Leaderboard identifier.</param>
		public List<FriendScore> GetScores(string providerId, string leaderboardId)
		{
			// Seeded with null; it stays null only if the callback does not run.
			Tuple<List<FriendScore>> container = Tuple.Create<List<FriendScore>>(null);
			System.Runtime.InteropServices.GCHandle GCHandle = System.Runtime.InteropServices.GCHandle.Alloc(container);

			BFScoreCacheGetScores(OnGetScoresCallback, (IntPtr) GCHandle, providerId, leaderboardId);

			// Freed right after the call, so the scores must already be in the container.
			GCHandle.Free();
			return container.Item1;
		}

		private delegate void OnGetScoresDelegate(IntPtr handle, int jsonBytesLength, IntPtr jsonBytes);
		private delegate void OnResponseDelegate(IntPtr handle, PlatformErrorInternal error);

		// Native code may call these back after the call returns, so the delegates must outlive the call.
		private static readonly OnResponseDelegate onResponse = OnResponseCallback;
	}
}
