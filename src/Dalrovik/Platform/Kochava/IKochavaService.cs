/*
 * Declares the Kochava tracking operations and a small config object that serializes its identity
 * links as JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Dalrovik.Platform.Kochava {
	public class KochavaDynamicConfig {
		/// <summary>
		/// Serialized under the key "identity_links". It starts empty, so ToJson gives
		/// {"identity_links":{}} when nothing is added.
		/// </summary>
		[JsonProperty( "identity_links" )]
		public Dictionary<string, string> m_identityLinks = new Dictionary<string, string>();

		public KochavaDynamicConfig() {}

		public string ToJson() {
			return JsonConvert.SerializeObject( this );
		}
	}

	public interface IKochavaService {
		void TrackEvent( string eventTitle, string eventValue );
		void IdentityLinkEvent( Dictionary<string, string> identities );
		string GetKochavaDeviceId();
	}
}
