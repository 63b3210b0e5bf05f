/*
 * Holds the client's runtime settings for Beast: version, build label, endpoint, logger, server
 * environment name and value, and a session id made from a new GUID for each instance. It also
 * measures frame time. The constructor seeds lastTime from Unity's realtime clock, and each Update
 * call sets CurrentDt to the seconds since the previous call, so Update must run once per frame
 * for CurrentDt to be a frame time.
 */
using System;

namespace Dalrovik.Beast {
	public sealed class DefaultEnvironment : IEnvironment {
		#region IEnvironment implementation
		readonly ClientVersion currentClientVersion;
		public ClientVersion CurrentClientVersion { get { return currentClientVersion; } }

		
		string buildVersion;
		public string ClientBuildVersion { 
			set { buildVersion = value; }
			get { return buildVersion; } 
		}

		readonly Uri endpointUri;

		readonly ILogger logger;
		public ILogger Logger { get { return logger; } }

		public float RealtimeSinceAppStart { get { return UnityEngine.Time.realtimeSinceStartup; } }
		double lastTime;
		double dt;
		public double CurrentDt { get { return dt; } }

		public DefaultEnvironment(
			ClientVersion currentClientVersion, Uri endpointUri, ILogger logger, 
			string serverEnvironmentName, BeastServerEnvironment serverEnvironment) {
			this.currentClientVersion = currentClientVersion;
			this.endpointUri = endpointUri;
			this.logger = logger;

			this.lastTime = UnityEngine.Time.realtimeSinceStartup;

			this.ServerEnvironmentName = serverEnvironmentName;
			this.ServerEnvironment = serverEnvironment;

			// The build label starts as a development value until a caller assigns
			// ClientBuildVersion.
			this.buildVersion = "device-development";
			this.sessionId = System.Guid.NewGuid().ToString();
		}

		/// <summary>
		/// Must be called every frame
		/// </summary>
		public void Update() {
			double now = UnityEngine.Time.realtimeSinceStartup;
			// Example: lastTime 10.0 and now 10.016 give dt 0.016; before the first Update,
			// CurrentDt reads 0.
			dt = now - lastTime;
			lastTime = now;
		}

		public Uri Endpoint { get { return endpointUri; } }
		
		string sessionId;
		public string ServerEnvironmentName { get; private set; }
		public BeastServerEnvironment ServerEnvironment { get; private set; }
		public string SessionID { get { return sessionId; } }
		public bool SendDebugHeaders {
			get;
			set;
		}
		#endregion
	}
}
