/*
 * Unloads unused assets as a routine and reports whether an unload is in progress.
 */
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Guts.Loading
{
	public interface IResourceUnloader
	{
	    IRoutine UnloadUnusedAssets();

	    bool IsCurrentlyUnloading { get; }
    }
}
