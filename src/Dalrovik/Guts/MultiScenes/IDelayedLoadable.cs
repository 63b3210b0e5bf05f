/*
 * Exposes a read-only DelayRoutine of the platform's routine type.
 */
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Guts.MultiScenes
{
	public interface IDelayedLoadable
	{
		IRoutine DelayRoutine
		{
			get;
		}
	}
}
