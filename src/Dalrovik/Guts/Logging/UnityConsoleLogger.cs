/*
 * Sends messages to the Unity console at log, warning or error level after formatting them with
 * string.Format.
 */
namespace Dalrovik.Guts.Logging
{
	using UnityEngine;

	public class UnityConsoleLogger : ILogger
	{
		public UnityConsoleLogger()
		{
		}
		
		public void Debug( string format, params object[] args )
		{
			// A stray brace in format throws FormatException even when no args are passed.
			UnityEngine.Debug.Log( string.Format( format, args ) );
		}

		public void Warning( string format, params object[] args )
		{
			UnityEngine.Debug.LogWarning( string.Format( format, args ) );
		}

		public void Error( string format, params object[] args )
		{
			UnityEngine.Debug.LogError( string.Format( format, args ) );
		}
	}
}
