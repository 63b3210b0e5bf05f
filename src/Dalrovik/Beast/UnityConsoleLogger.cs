/*
 * Adds Beast's extra logging calls on top of the Guts Unity console logger. Startup info goes to
 * Debug.Log with its format arguments applied, and non-critical exceptions go to Debug.LogWarning
 * with their context and full exception text.
 */
using System;
using UnityEngine;

namespace Dalrovik.Beast {
	public class UnityConsoleLogger : Guts.Logging.UnityConsoleLogger, ILogger {
		public UnityConsoleLogger() {	
		}

		public virtual void StartupInfo(string message, params object[] args) {
			UnityEngine.Debug.Log(string.Format(message, args));
		}

		public virtual void NonCriticalException(Exception e, string context) {
			UnityEngine.Debug.LogWarning(string.Format("Beast ({0}) exception {1}", context, e.ToString()));
		}

		public virtual void NonCriticalException(Exception e, string context, string message, params object[] args) {
			UnityEngine.Debug.LogWarning(string.Format("Beast ({0}) exception {1}: {2}", context, e.ToString(), string.Format(message, args)));
		}
	}
}
