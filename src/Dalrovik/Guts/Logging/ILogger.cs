/*
 * Logging at debug, warning and error levels, each taking a format string and arguments.
 */
namespace Dalrovik.Guts.Logging
{
	public interface ILogger
	{
		void Debug(string format, params object[] args);
		void Warning(string format, params object[] args);
		void Error(string format, params object[] args);
	}
}
