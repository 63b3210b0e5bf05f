/*
 * Exposes events for deep link data and for application pause changes, plus bulk registration of
 * deep link handlers.
 */
using System;
using System.Collections.Generic;

namespace Dalrovik.Platform.Core
{
    public interface IApplicationLifeCycleListener
    {
        event Action<DeepLinkData> DeepLinkDataHandler;
        event Action<Boolean> ApplicationPauseHandler;
        void addDeepLinkDataHandlers(List<Action<DeepLinkData>> actions);
    }
}
