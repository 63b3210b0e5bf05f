/*
 * Disposable source of AppConfig, fetched as a routine; the tags argument is optional and defaults
 * to null.
 */
using Dalrovik.Platform.Coroutines;
using System;
using System.Collections.Generic;

namespace Dalrovik.Beast
{
    public interface IAppConfig : IDisposable
    {
        IReturnRoutine<AppConfig> GetAppConfig( Dictionary<string, string> tags = null );
    }
}
