/*
 * Contract for the worker that batches service calls into server requests. It exposes the current
 * server time and the send count, lets callers register listeners and look up queued requests by
 * service name and tag, and returns routines that wait for a flush, the next send cycle or a
 * change in server time.
 */
using System;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
public interface IRequestWorker
{
    DateTime CurrentServerTime { get; }
    int RequestCount { get; }

    bool IsFlushing { get; }

    bool HasListeners { get; }

    void AddListener( IRequestWorkerListener listener );
    void RemoveListener( IRequestWorkerListener listener );

    bool AcceptingNewRequests { get; }

    Beast.RootLevelExceptionDelegate RootLevelExceptionHandler { get; set; }

    IRequest Peek( string serviceName, string tag, out IRoutine wait );
    IRequest Find( string serviceName, string tag, out IRoutine wait );

    IRoutine Flush();

    IServerTimeChangedRequest WaitForServerTimeChange();
    IRoutine WaitForPreSend();
}
}
