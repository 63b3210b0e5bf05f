/*
 * Forwards Kochava tracking calls straight to functions in the native "game" library; only the
 * device id call returns a value.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Dalrovik.Platform.Kochava;
using Dalrovik.Platform.Extensions;

namespace Dalrovik.Platform.Kochava {
	public class KochavaService : IKochavaService {
		public static string ServiceId { get { return "kochava"; } }
		private KochavaService() {}

		[DllImport( "game" )]
		private static extern void
		BFKochavaTrackEvent( string eventTitle, string eventValue );

		public void TrackEvent( string eventTitle, string eventValue ) {
			BFKochavaTrackEvent( eventTitle, eventValue );
		}

		[DllImport( "game" )]
		private static extern void
		BFKochavaIdentityLinkEvent( int count, string[] keys, string[] values );

		/// <summary>
		/// ToArrays flattens the dictionary into a count plus parallel key and value arrays, the
		/// layout the native function takes.
		/// </summary>
		public void IdentityLinkEvent( Dictionary<string, string> identities ) {
			int count;
			string[] keys, values;
			identities.ToArrays( out count, out keys, out values );

			BFKochavaIdentityLinkEvent( count, keys, values );
		}

		[DllImport( "game" )]
		private static extern string
		BFKochavaGetKochavaDeviceId();

		/// <summary>
		/// The runtime marshals the returned native string to a managed string.
		/// </summary>
		public string GetKochavaDeviceId() {
			return BFKochavaGetKochavaDeviceId();
		}
	}
}
