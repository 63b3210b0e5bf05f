/*
 * Exposes two calls that force a platform crash or a native crash.
 */
using Dalrovik.Platform.Core;

namespace Dalrovik.Platform.HockeyApp
{
    public interface IHockeyAppService
    {
        void ForcePlatformCrash();
        void ForceNativeCrash();
    }
}
