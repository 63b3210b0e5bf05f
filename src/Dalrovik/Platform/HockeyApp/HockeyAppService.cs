/*
The contents of this file are automatically generated. Any modifications made 
to this file will be lost.
*/

using System.Runtime.InteropServices;

using Dalrovik.Platform;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Extensions;

using Newtonsoft.Json;

namespace Dalrovik.Platform.HockeyApp
{
	/// <summary>
	/// Service to access the HockeyApp crash reporting service.
	/// </summary>
	public class HockeyAppService : IHockeyAppService
	{
		#region Service Native Function Imports
		/// <summary>
		/// Both calls deliberately crash the process. They are meant for testing crash reporting
		/// and do not return normally.
		/// </summary>
		[DllImport("game", EntryPoint = "BFHockeyAppForcePlatformCrash")]
		private static extern void BFHockeyAppForcePlatformCrash();
		[DllImport("game", EntryPoint = "BFHockeyAppForceNativeCrash")]
		private static extern void BFHockeyAppForceNativeCrash();

		#endregion

		#region Constructors

		/// <summary>
		/// The constructor is private, so instances are created only inside this class or through
		/// reflection.
		/// </summary>
		private HockeyAppService()
		{
		}

		#endregion
		
		#region Properties and Fields
		
		/// <summary>
		/// A unique identifier for the service.
		/// </summary>
		public static string ServiceId
		{
			get { return "hockeyapp"; }
		}
		
		#endregion
		
		#region Methods

		/// <summary> 
		/// Force a crashing occur in managed code by throwing an exception and report to HockeyApp.
		/// </summary>
		public void ForcePlatformCrash()
		{
			BFHockeyAppForcePlatformCrash();
		}
		/// <summary> 
		/// Force a crashing occur in code and report to HockeyApp.
		/// </summary>
		public void ForceNativeCrash()
		{
			BFHockeyAppForceNativeCrash();
		}

		#endregion
	}
}
