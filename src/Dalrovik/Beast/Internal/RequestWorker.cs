/*
 * Batches service calls into single server requests and drives each exchange from one coroutine
 * loop. Callers get a Request from NewRequest, write their call into its buffer and pass it to
 * Submit. RunLoop idles until requests are queued or a flush is asked for. It then serializes the
 * queue in creation order into one dispatch payload, sends it, and completes each Request from the
 * matching service response, in queue order. Three shared wait fields coordinate callers with the
 * loop: newRequestWait holds back new requests while a send is in flight, flushWait completes when
 * a batch succeeds, and preSendWait releases its waiters at the start of each send cycle. Failed
 * sends are retried on a bounded backoff, and when the loop ends DoRun cancels all pending work
 * and notifies listeners.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
using Thrift.Transport;
using Dalrovik.Beast.Core;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Guts.Logging;

namespace Dalrovik.Beast.Internal
{
public class RequestWorker : MethodRoutine, IRequestWorker
{
    /// <summary>
    /// Time budget for retries. ExponentialBackoff stops before any wait that would carry the time
    /// since the first failed send started to this many seconds or more. The field is public and
    /// static, so it can be changed at runtime for every worker.
    /// </summary>
    public static double MAX_RETRY_TIME_SECONDS = 25;

    /// <summary>
    /// These bytes are written ahead of payloads in BINARY_UNTRUSTED format, and
    /// HandleFailedRequest expects them at the start of an error body.
    /// </summary>
    private const string FINGERPRINT = "f4df557d";

    /// <summary>
    /// Thrown by FinishInflightRequest when a response marked as requiring success fails with a
    /// retryable code. RunLoop catches it, keeps the unprocessed requests queued and backs off
    /// before resending them.
    /// </summary>
    private class RequestRequiringSuccessFailed : BeastException
    {
        public RequestRequiringSuccessFailed( ) : base( "RequestRequiringSuccessFailed" )
        { }
    }

    private IEnvironment environ;
    private IServerConnection server;
    private byte[] fingerprintBytes;
    /// <summary>
    /// Counts every send, retries included. It backs RequestCount and gives the zero-based sequence
    /// number reported to analytics.
    /// </summary>
    private int serverRequestCount;
    /// <summary>
    /// Taken from NewRequest rather than from Submit, so PrepareAndSerializeRequests can restore
    /// creation order even when Submit calls arrive in another order.
    /// </summary>
    private int requestSequence; // to determine sort order of requests
    /// <summary>
    /// Non-null while a flush is pending or a batch is being sent. IsFlushing reads it, and
    /// DefaultPoll's predicate wakes the idle loop as soon as it is set.
    /// </summary>
    private FlushWait flushWait;
    /// <summary>
    /// Set only from just before serialization until the response has been received. While it is
    /// set, doNewRequest waits, Submit throws, and Peek and Find return nothing.
    /// </summary>
    private NewRequestWait newRequestWait;
    /// <summary>
    /// Finished at the start of each send cycle and replaced at once, so anyone waiting through
    /// WaitForPreSend resumes when the next cycle starts.
    /// </summary>
    private PreSendWait preSendWait;
    /// <summary>
    /// Queued requests in batch order. Service responses are matched against the head of this list,
    /// one at a time. CancelAllRequests sets it to null.
    /// </summary>
    private List<Request> serviceRequests;
    /// <summary>
    /// Holds the last retryable failure code so that BackoffLimitReached can report why retries ran
    /// out. A successful response resets it to Unknown.
    /// </summary>
    private ErrorCode lastSendError;
    private PayloadFormat encodingFormat;
    /// <summary>
    /// Set by DoRun after the shutdown cancellation; from then on AcceptingNewRequests is false.
    /// </summary>
    private bool stopping;
    /// <summary>
    /// Invoked again after every response, so the analytics provider is looked up each time it is
    /// needed rather than held.
    /// </summary>
    private Func< IAnalyticsProvider > analytics;

    /// <summary>
    /// Waiters for the next server time. All of them are completed together when a response carries
    /// a time, and any still pending are failed on shutdown.
    /// </summary>
    private List< ServerTimeChangedRequest > timeChangeRequests = new List< ServerTimeChangedRequest >( );

    private List< IRequestWorkerListener > listeners = new List< IRequestWorkerListener >( );

    /// <summary>
    /// Stores DoRun's enumerator as the body this routine steps through; nothing runs until the
    /// routine is driven. Rejects JSON_PRETTY, which has no case in GetProtocol.
    /// </summary>
    internal RequestWorker( IEnvironment environ, IServerConnection server, PayloadFormat encodingFormat, Func< IAnalyticsProvider > analytics )
    {
        this.environ = environ;
        this.server = server;
        lastSendError = ErrorCode.Unknown;
        requestSequence = 0;
        serviceRequests = new List< Request >( );
        this.encodingFormat = encodingFormat;
        enumerator = DoRun( );
        // ASCII bytes of the fingerprint, built once and used both for writing and for comparing.
        fingerprintBytes = System.Text.Encoding.ASCII.GetBytes( FINGERPRINT );

        this.analytics = analytics;

        if ( encodingFormat == ( PayloadFormat.JSON_PRETTY ) )
        {
            throw new InvalidOperationException( String.Format
            (
                "unsupported protocol {0}", encodingFormat.ToString( )
            ) );
        }
    }

    /// <summary>
    /// Holds default(DateTime) until the first response that carries a server time.
    /// </summary>
    public DateTime CurrentServerTime { get; private set; }
    public int RequestCount { get { return serverRequestCount; } }

    public bool HasListeners
    {
        get { return ( 0 < listeners.Count ); }
    }

    /// <summary>
    /// NewRequest, doNewRequest and WaitForPreSend all check this, so after shutdown new work fails
    /// with CancelledException instead of being queued.
    /// </summary>
    public bool AcceptingNewRequests
    {
        get { return !Done && !stopping; }
    }

    /// <summary>
    /// DoRun calls this with the exception that ended the loop, before it tells any listener about
    /// it.
    /// </summary>
    public Beast.RootLevelExceptionDelegate RootLevelExceptionHandler
    {
        get;
        set;
    }

    ///<remarks>
    /// exposed for debugging purposes
    ///</remarks>
    public static IServerRequest LastServerRequest
    {
        // Because it is static, this is shared by every worker. It is set to each batch just
        // before sending and cleared after a successful response, so it keeps a batch that failed
        // or is still in flight.
        get;
        set;
    }

    #region listener

    public void AddListener( IRequestWorkerListener listener )
    {
        // The Contains check stops duplicate registration, so each listener is told about each
        // event once.
        if ( !listeners.Contains( listener ) ) { listeners.Add( listener ); }
        return;
    }

    public void RemoveListener( IRequestWorkerListener listener )
    {
        // Removing a listener that is not registered does nothing.
        listeners.Remove( listener );
        return;
    }

    public bool HasListener( IRequestWorkerListener listener )
    {
        return listeners.Contains( listener );
    }

    #endregion


    public bool IsFlushing
    {
        get { return flushWait != null; }
    }

    /// <summary>
    /// Each call wraps a new routine, but all of them proxy one shared FlushWait, so every flusher
    /// completes together. Creating that wait is also what pulls RunLoop out of idling, even when
    /// the queue is empty.
    /// </summary>
    public IRoutine Flush()
    {
        return new MethodRoutine( doFlush( ) );
    }

    private IEnumerator doFlush()
    {
        if ( flushWait == null )
        {
            flushWait = new FlushWait( );
        }
        yield return new ProxyRoutine( flushWait );
        yield break;
    }

    public IServerTimeChangedRequest WaitForServerTimeChange()
    {
        // A new waiter is added on every call. FinishInflightRequest fills LastTime and NewTime
        // for all waiters at once.
        ServerTimeChangedRequest req = new ServerTimeChangedRequest( );
        timeChangeRequests.Add( req );
        return req;
    }

    /// <summary>
    /// Waits until the client checks for a new server request.
    /// The current server request is either starting, or close to finishing.
    /// This is a good time to wait for because :
    /// if multiple services requests were issued before the frame tick that checks for
    /// new service requests, then we can add more requests to the current server request.
    /// </summary>
    public IRoutine WaitForPreSend()
    {
        // After shutdown this returns a wait that has already failed with CancelledException and
        // been finished, so the caller sees the cancellation at once.
        if ( !AcceptingNewRequests )
        {
            FlushWait fw = new FlushWait( );
            fw.DoThrow( new CancelledException( ) );
            fw.Finish( );
            return fw;
        }
        // Created lazily here and also in RunLoop, which finishes it and replaces it at every send
        // cycle.
        if ( preSendWait == null ) { preSendWait = new PreSendWait( ); }
        return new ProxyRoutine( preSendWait );
    }

    private TProtocol GetProtocol( TTransport transport )
    {
        // BINARY and BINARY_UNTRUSTED share the Thrift binary protocol and differ in the
        // fingerprint written ahead of the data. Any other format yields null.
        switch ( encodingFormat )
        {
            case PayloadFormat.BINARY_UNTRUSTED: return new TBinaryProtocol( transport );
            case PayloadFormat.BINARY: return new TBinaryProtocol( transport );
            case PayloadFormat.JSON: return new TJSONProtocol( transport );
            default: return null;
        }
    }

    #region parallel interface

    public IReturnRoutine<IRequest> NewRequest( string serviceName )
    {
        // The check is made here for a fast failure, and again in doNewRequest after any wait.
        if ( !AcceptingNewRequests ) { throw new CancelledException( ); }
        return new MethodRoutine<IRequest>( doNewRequest( serviceName ) );
    }

    public IEnumerator doNewRequest( string serviceName )
    {
        // The wait is checked again after each one, because a new batch may already be in flight
        // by the time this routine resumes.
        while ( newRequestWait != null )
        {
            yield return new ProxyRoutine( newRequestWait );
        }
        // Shutdown may have happened while this routine waited.
        if ( !AcceptingNewRequests ) { throw new CancelledException( ); }

        ServiceRequest serviceRequest = new ServiceRequest( );
        serviceRequest.ServiceName = serviceName;
        // FinishInflightRequest uses this GUID to confirm that each service response belongs to
        // the request at the head of the queue.
        serviceRequest.Id = Guid.NewGuid( ).ToString( );
        Request request = new Request( );
        request.sequence = requestSequence++;
        request.serviceRequest = serviceRequest;
        // The caller serializes its call into this buffer. PrepareAndSerializeRequests later takes
        // the bytes as the payload and swaps in a NullTransport.
        request.writeBuffer = new DiscardableTransport( );
        request.writeBuffer.Transport = new AsyncMemoryBufferTransport( );

        request.WriteProtocol = GetProtocol( request.writeBuffer );

        if ( encodingFormat == ( PayloadFormat.BINARY_UNTRUSTED ) )
        {
            // Put in our fingerprint so the server knows that this is a binary and we can trust its length
            request.writeBuffer.Transport.Write( fingerprintBytes, 0, fingerprintBytes.Length );
        }

        // The read side has no transport yet. FinishInflightRequest attaches the response payload
        // before it runs the request's finalizer.
        request.readBuffer = new DiscardableTransport( );
        request.ReadProtocol = GetProtocol( request.readBuffer );

        yield return new Return<IRequest>( request );
        yield break;
    }

    public IRoutine Submit( IRequest _request )
    {
        // newRequestWait is set only while a batch is in flight, so a Submit at that moment would
        // add to a queue that is about to be matched against responses.
        if ( newRequestWait != null ) { throw new InvalidOperationException( "Submit with a flush pending shouldn't happen!" ); }
        // The cast limits Submit to Request objects made by doNewRequest. The returned request is
        // the routine the caller waits on, and it finishes or throws when its response is
        // processed.
        Request request = (Request) _request;
        serviceRequests.Add( request );
        return request;
    }

    #endregion

    //This function won't wait for a flush operation, since the client might be doing something else
    //in between each task yield. Each task should start & end within a frame
    public IRequest Peek( string serviceName, string tag, out IRoutine wait )
    {
        // Returns nothing while a batch is in flight, so a finished request is never handed out
        // again.
        if ( newRequestWait != null || serviceRequests.Count == 0 ) // if a request just finished, don't fetch the old request
        {
            wait = null;
            return null;
        }
        else
        {
            // Only the newest queued request is checked. If it does not match, null is returned
            // even when an older request matches; Find searches the whole queue.
            Request req = serviceRequests.Last();

            //If yield to this request has pending requests behind it, then don't allow the caller to wait for it since
            //it won't be sent this frame
            if (req.ServiceName != serviceName || req.Tag != tag)
            {
                wait = null;
                return null;
            }
            wait = req;
            return req;
        }
    }

    /// <summary>
    /// Return the newest request matching the arguments, don't modify serviceRequests between Submit and this function
    /// </summary>
    public IRequest Find( string serviceName, string tag, out IRoutine wait )
    {
        if ( newRequestWait != null || serviceRequests.Count == 0 ) // if a request just finished, don't fetch the old request
        {
            wait = null;
            return null;
        }
        // Scanning from newest to oldest returns the most recent match when several requests share
        // a service name and tag.
        int count = serviceRequests.Count;
        // search through list backwards, in case client wants to cancel it
        for ( int i = count - 1; i >= 0; i-- )
        {
            if ( serviceRequests[ i ].ServiceName == serviceName && serviceRequests[ i ].Tag == tag )
            {
                wait = serviceRequests[ i ];
                return serviceRequests[ i ];
            }
        }
        wait = null;
        return null;
    }

    public override void Kill()
    {
        // The Done guard makes a second Kill a no-op. Otherwise the routine is stopped first, then
        // every pending request and wait is failed.
        if ( Done ) { return; }
        base.Kill( );
        CancelAllRequests( );
    }

    private void CancelAllRequests()
    {
        // One CancelledException instance is thrown into every unfinished request, wait and time
        // waiter. Listeners get DidFinishRequest with a null error for each queued request.
        Exception e = new CancelledException( );
        if ( serviceRequests != null )
        {
            foreach ( Request request in serviceRequests )
            {
                // A request that already holds an exception keeps it.
                if ( request.Exception == null )
                {
                    request.DoThrow( e );
                }
                if ( HasListeners )
                {
                    foreach ( IRequestWorkerListener listener in listeners )
                    {
                        listener.DidFinishRequest( request, null );
                    }
                }
            }
        }
        serviceRequests = null;

        if ( flushWait != null )
        {
            flushWait.DoThrow( e );
            flushWait = null;
        }

        if ( newRequestWait != null )
        {
            newRequestWait.DoThrow( e );
            newRequestWait = null;
        }

        if ( preSendWait != null )
        {
            preSendWait.DoThrow( e );
            preSendWait = null;
        }

        foreach ( ServerTimeChangedRequest req in timeChangeRequests )
        {
            if ( !req.Done )
            {
                req.DoThrow( e );
            }
        }
        timeChangeRequests.Clear( );
    }

    #region main loop

    internal IEnumerator DoRun()
    {
        Exception thrown = null;
        // Captures whatever exception ends RunLoop instead of letting it escape, so the cleanup
        // below always runs.
        yield return new ExceptionRoutine( RunLoop( ) ).Catch<Exception>(e => thrown = e);

        // Running out of retries is reported as an UnrecoverableError with code NoConnection; the
        // message carries the last send error.
        if ( thrown != null && thrown is BackoffLimitReached )
        {
            thrown = new UnrecoverableError
            (
                ErrorCode.NoConnection,
                String.Format(
                    "Last request error: {0}",
                    ( ( thrown as BackoffLimitReached ).Reason ).ToString( )
                )
            );
        }

        ///<remarks>
        /// Any further requests will fail
        ///</remarks>
        CancelAllRequests( );
        stopping = true;

        if ( thrown != null )
        {
            // The root handler hears of the error before the listeners do. Exceptions thrown by
            // listeners are swallowed here, so one failing listener does not stop the others.
            if ( RootLevelExceptionHandler != null ) { RootLevelExceptionHandler( thrown ); }
            if ( HasListeners )
            {
                foreach ( IRequestWorkerListener listener in listeners )
                {
                    try
                    {
                        listener.EncounteredCriticalError( thrown );
                    }
                    catch ( Exception )
                    {
                    }
                }
            }
        }

        if ( HasListeners )
        {
            foreach ( IRequestWorkerListener listener in listeners )
            {
                try
                {
                    listener.DidFinishServerRequest( );
                }
                catch ( Exception )
                {
                }
            }
        }
        yield return null;
    }

    /// <summary>
    /// Where magic happens :>
    /// </summary>
    internal IEnumerator RunLoop()
    {
        // The same generator slot serves both idle polling and retry delays. It becomes a backoff
        // generator after a failure and is reset to DefaultPoll after a success, so the MoveNext
        // and Current step at the end of each cycle handles both cases.
        IEnumerator waitGen = DefaultPoll( );
        int retryCount = 0; //reset to 0 after successful send

        /*********************************************************************************************************************************
         * Outer most loop, PreSendWait passes on next frame and client can do more stuff before sending another server request
         ********************************************************************************************************************************/
        if ( preSendWait == null ) { preSendWait = new PreSendWait( ); }
        // The loop runs until the routine is killed. Exceptions from error handling or from the
        // backoff leave the loop and are handled by DoRun.
        while ( !Done )
        {
            // No new requests or server flushes

            /*********************************************************************************************************************************
             * Idle loop, Runs timers to periodically check each frame if needs to send more requests yet
             ********************************************************************************************************************************/
            if ( 0 == serviceRequests.Count && flushWait == null )
            {
                // Each idle pass yields a single poll step: wait up to five seconds, or wake when
                // a flush is requested.
                waitGen.MoveNext( );
                yield return waitGen.Current;
            }
            else
            {
                /*********************************************************************************************************************************
                 * Check for flush operations
                 ********************************************************************************************************************************/
                if ( flushWait == null )
                {
                    // A flush wait is created even when nobody asked for one, so any Flush made
                    // during this batch joins it and completes when the batch succeeds.
                    flushWait = new FlushWait( );
                }

                /*********************************************************************************************************************************
                 * Give client's separate yields an opportunity to yield to this request before sending,
                 * This won't actually add any delay for now, since request always yields back to client after sending request
                 ********************************************************************************************************************************/
                preSendWait.Finish( ); // we just said we'd send whatever was on the list at the start of the frame
                preSendWait = new PreSendWait( );

                // Why 3 frames? Justification: Client spends one frame making request, next frame
                // sending it to us from a previous thread, so wait two frames before we check again
                yield return null;
                yield return null;
                yield return null; // This is needed apparently, since Submit doesn't check to send until next frame

                /*********************************************************************************************************************************
                 * Maybe user canceled all requests
                 ********************************************************************************************************************************/
                if ( 0 == serviceRequests.Count )
                {
                    // Everything queued was removed during the three frames, so the flush
                    // completes with nothing sent.
                    flushWait.Finish( );
                    flushWait = null;
                    continue;
                }

                /*********************************************************************************************************************************
                 * Actually send the stuff after all that bs
                 ********************************************************************************************************************************/
                // Something's wrong, probably programmer error : they didn't call flush after the response if necessary
                if ( newRequestWait != null ) { throw new InvalidOperationException( "should not happen" ); }
                // From here until the response arrives, doNewRequest waits and Submit throws,
                // which keeps the queue stable while the batch is serialized and sent.
                newRequestWait = new NewRequestWait( );

                /*********************************************************************************************************************************
                 * Notify listeners before doing serialize/process stuff
                 ********************************************************************************************************************************/
                if ( HasListeners )
                {
                    foreach ( IRequestWorkerListener listener in listeners )
                    {
                        listener.WillBeginServerRequest( );
                    }
                }

                /*********************************************************************************************************************************
                 * Serialize requests into dispatch request and get server response
                 ********************************************************************************************************************************/
                ServerRequest serverRequest = new ServerRequest( );
                serverRequest.Id = Guid.NewGuid( ).ToString( );
                serverRequest.PayloadFormat = encodingFormat;
                // The payload is built from the whole current queue. After a retry this still
                // includes requests kept from the previous attempt.
                serverRequest.Data = PrepareAndSerializeRequests( );

                int serverRequestSize = serverRequest.Data.Length;
                LastServerRequest = serverRequest;

                DateTime requestStart = DateTime.UtcNow;
                // Counted before the send, so retries raise it too.
                serverRequestCount++;

                IServerResponse response = server.Send(serverRequest);
                serverRequest = null;
                // Yielding the response routine suspends the loop until the server replies.
                yield return response;

                // Report analytics
                analytics().ReportServiceRequests(
                    new ServiceRequestsAnalytic(){
                    retryCount = retryCount,
                    elapsed = (float)Math.Round(DateTime.UtcNow.Subtract(requestStart).TotalSeconds, 3),
                    byteSize = serverRequestSize,
                    batchCount = serviceRequests.Count,
                    requestSequence = serverRequestCount - 1,
                    serviceMethods = CreateRequestString(true),
                    responseSize = response == null || response.Data == null ? 0 : response.Data.Length,
                    responseStatus = response == null ? ServerResponseStatus.Unknown : response.Status,
                    responseExtra = response == null ? null : response.Extra,
                    responseException = response == null || response.Error == null ? null : response.Error.ToString() });

                // we're done prepping requests on the server thread, so let client call Submit again
                newRequestWait.Finish( );
                // Waiting doNewRequest calls resume here; the requests they create go into a later
                // batch.
                newRequestWait = null;

                bool finishFlush = false;

                /*********************************************************************************************************************************
                 * Process server response
                 ********************************************************************************************************************************/
                if ( response.Status == ServerResponseStatus.Success )
                {
                    lastSendError = ErrorCode.Unknown;

                    try
                    {
                        // Completes or fails each queued request in response order. Any exception
                        // other than RequestRequiringSuccessFailed leaves RunLoop and ends the
                        // worker.
                        FinishInflightRequest( response );
                        waitGen = DefaultPoll( );
                        retryCount = 0;
                        finishFlush = true;
                        LastServerRequest = null;
                    }
                    catch (RequestRequiringSuccessFailed)
                    {
                        // The backoff is created only on the first failure, with that attempt's
                        // start time. Later retries therefore share one time budget, and
                        // retryCount returns to 0 only after a full success.
                        if (retryCount == 0)
                        {
                            waitGen = ExponentialBackoff(requestStart);
                        }
                        retryCount++;
                    }

                    // Kick off the OnDidFinishServerRequest() for listeners, after exception routine is safely done
                    if (HasListeners)
                    {
                        // This runs after a requires-success retry as well as after a full
                        // success.
                        foreach ( IRequestWorkerListener listener in listeners )
                        {
                            listener.DidFinishServerRequest( );
                        }
                    }
                }
                else // error
                {
                    // If we're starting the process to perform retries, set up the routine
                    if ( retryCount == 0 ) { waitGen = ExponentialBackoff( requestStart ); }
                    // HandleFailedRequest either throws, which ends the loop, or records
                    // NoConnection or Unavailable so that the next backoff step retries the same
                    // queue.
                    retryCount++;

                    // Handle the error message, which may result in a direct throw
                    HandleFailedRequest( response );
                }
                yield return null;

                // After a failure flushWait stays set, so the flush remains pending across
                // retries.
                if ( finishFlush )
                {
                    flushWait.Finish();
                    flushWait = null;
                }

                // After a success this is a fresh five-second poll. After a failure it is the next
                // backoff delay, and once the delays run out MoveNext throws BackoffLimitReached.
                waitGen.MoveNext( );
                yield return waitGen.Current;
            }
        }
    }

    /// <summary>
    /// Endless generator. Each step combines a timer of 5 seconds, measured with
    /// environ.RealtimeSinceAppStart, with a check for a pending flush.
    /// </summary>
    private IEnumerator DefaultPoll()
    {
        while ( true )
        {
            yield return new AnyRoutine
            (
                new CustomTimeRoutine
                (
                    5.0f,
                    ( ) => environ.RealtimeSinceAppStart
                ),
                new PredicateRoutine( ( ) => flushWait != null )
            );
        }
    }

    /// <summary>
    /// Yields at most three waits, of 2, 4 and 6 seconds, one per failed attempt, so there are at
    /// most four sends in all. The next MoveNext after the last wait throws BackoffLimitReached.
    /// Example: a send starts at 0 s and fails at 10 s, and 10+2 &lt; 25 gives a 2 s wait. The
    /// retry fails at 15 s, and 15+4 &lt; 25 gives a 4 s wait. The next fails at 22 s, and 22+6
    /// &gt;= 25 aborts and throws.
    /// </summary>
    private IEnumerator ExponentialBackoff( DateTime startTime )
    {
        double[] delays = { 2000, 4000, 6000 };
        for ( int i = 0;i < delays.Length;i++ )
        {
            double delay = delays[ i ];
            double elapsedSeconds = ( DateTime.UtcNow - startTime ).TotalSeconds;

            // The delays are in milliseconds, so they are divided by 1000 to compare them with
            // elapsed seconds.
            if ( elapsedSeconds + delay / 1000.0f >= MAX_RETRY_TIME_SECONDS )
            {
                environ.Logger.Debug( "Beast.RequestWorker - connection retry aborted, max time reached (elapsed={0}, allowed={1})", elapsedSeconds, MAX_RETRY_TIME_SECONDS );
                break;
            }

            environ.Logger.Debug( "Beast.RequestWorker - connection backoff attempt {0} for {1}ms", i + 1, delay );
            yield return new CustomTimeRoutine( (float)delay / 1000.0f, ( ) => environ.RealtimeSinceAppStart );
        }
        throw new BackoffLimitReached( lastSendError );
    }

    #endregion

    /// <summary>
    /// Throws RequestRequiringSuccessFailed if a request that requires success failed,
    /// in which case we back off and try again
    /// </summary>
    private void FinishInflightRequest( IServerResponse response )
    {
        // Server time response
        ServiceResponses results = null;
        // Any failure while decoding the dispatch response is unrecoverable. A ServiceError keeps
        // its mapped code, and anything else becomes Unknown.
        try
        {
            TMemoryBuffer readTransport = new TMemoryBuffer( response.Data );
            TProtocol readProtocol = GetProtocol( ( readTransport ) );
            // The client is used only to read the dispatch result; its output side is a throwaway
            // buffer.
            CoreServiceInternal.Client coreService = new CoreServiceInternal.Client( readProtocol, GetProtocol( new AsyncMemoryBufferTransport( ) ) );

            results = coreService.End_DispatchToServices( null );

            if ( results.ServerTime != null )
            {
                DateTime time = ThriftConversions.ConvertTimestamp( results.ServerTime );
                foreach ( ServerTimeChangedRequest req in timeChangeRequests )
                {
                    // Each waiter gets the previous server time, or default(DateTime) if none has
                    // been seen yet.
                    req.LastTime = CurrentServerTime;
                    req.NewTime = time;
                    req.Finish( );
                }
                timeChangeRequests.Clear( );
                CurrentServerTime = time;
            }
        }
        catch ( ServiceError e )
        {
            throw new UnrecoverableError
            (
                ServiceErrorCodeToErrorCode( e.Code ),
                e.ToString(),
                e,
                "Core.DispatchToServices"
            );
        }
        catch ( Exception e )
        {
            throw new UnrecoverableError
            (
                ErrorCode.Unknown,
                e.ToString( ),
                null,
                "Core.DispatchToServices"
            );
        }

        // Go through client requests

        for ( int i = 0; i < results.ServiceResponses_.Count; i++ )
        {
            ServiceResponse serviceResponse = results.ServiceResponses_[ i ];
            // Responses are expected in queue order. Each one is checked against the current head,
            // which is removed after processing, so any out-of-order response throws on the id
            // check.
            Request request = serviceRequests[ 0 ];

            if ( serviceResponse.RequestId != request.serviceRequest.Id ) { throw new InvalidOperationException( "should not happen, response ID != request ID" ); }

            if ( request.Finalizer == null ) { throw new InvalidOperationException( String.Format( "Beast.RequestWorker, {0}.{1} request does not have a finalizer", request.ServiceName, request.Tag ) ); }

            ServiceError serviceError = serviceResponse.Err;

            if (serviceError == null)
            {
                // The finalizer reads the result from this payload through ReadProtocol. A
                // ServiceError it throws is treated the same as one returned by the server.
                request.readBuffer.Transport = new TMemoryBuffer( serviceResponse.Payload );

                try
                {
                    request.Finalizer();
                }
                catch ( ServiceError e )
                {
                    serviceError = e;
                }
                catch ( Exception e )
                {
                    throw new UnrecoverableError
                    (
                        ErrorCode.Unknown,
                        e.ToString( ),
                        null,
                        "Core.DispatchToServices"
                    );
                }
            }

            if ( serviceError != null )
            {
                if ( serviceResponse.RequestRequiresSuccess.HasValue && serviceResponse.RequestRequiresSuccess.Value )
                {
                    // A failing response that requires success must be the last one; the requests
                    // behind it stay queued for the retry.
                    if ( i + 1 != results.ServiceResponses_.Count) { throw new InvalidOperationException( "should not happen, response requiring success is followed by more responses" ); }

                    // TemporarilyUnavailable, InternalError and Unavailable are retried: the
                    // request stays at the head of the queue, and RequestRequiringSuccessFailed
                    // makes RunLoop back off and resend. Any other code fails this request and
                    // ends the worker.
                    var errCode = ServiceErrorCodeToErrorCode( serviceError.Code );
                    switch ( errCode )
                    {
                        case ErrorCode.TemporarilyUnavailable:
                        case ErrorCode.InternalError:
                        case ErrorCode.Unavailable:
                        {
                            environ.Logger.Debug( "Beast.RequestWorker - request {0}.{1} failed and requires success, error: {2}",
                                request.ServiceName, request.Tag, serviceError.ToString( ) );
                            lastSendError = errCode;

                            break;
                        }
                        default:
                        {
                            environ.Logger.Debug( "Beast.RequestWorker - request {0}.{1} failed critically, cannot be retried and requires success, error: {2}",
                                request.ServiceName, request.Tag, serviceError.ToString( ) );

                            var beastError = new UnrecoverableError
                            (
                                errCode,
                                serviceError.ToString(),
                                serviceError,
                                string.Join( ".", new[] { request.ServiceName, request.Tag } )
                            );
                            request.DoThrow( beastError );

                            if ( HasListeners )
                            {
                                foreach ( IRequestWorkerListener listener in listeners )
                                {
                                    listener.DidFinishRequest( request, serviceError );
                                }
                            }
                            // This exception leaves RunLoop, so DoRun cancels every request still
                            // queued behind this one.
                            throw beastError;
                        }
                    }
                    throw new RequestRequiringSuccessFailed( );
                }
            }

            // If any linked requests failed to deserialize and didn't require success, they can throw
            // their error when fetched, since the overall server request didn't fail. Peek in serviceRequests
            if ( HasListeners )
            {
                // ServiceResponse is attached only while listeners are being called.
                request.ServiceResponse = serviceResponse;
                foreach ( IRequestWorkerListener listener in listeners )
                {
                    listener.DidFinishRequest( request, serviceError );
                }
                request.ServiceResponse = null;
            }

            serviceRequests.RemoveAt( 0 );

            // Skips a request that was already completed elsewhere.
            if ( !request.Done )
            {
                if (serviceError != null)
                {
                    // A ServiceSpecificError reaches the caller unchanged. Other codes are wrapped
                    // in an UnrecoverableError named Service.Tag. Only this request fails, and the
                    // loop goes on with the rest.
                    if (serviceError.Code == ServiceErrorCode.ServiceSpecificError)
                    {
                        request.DoThrow(serviceError);
                    }
                    else
                    {
                        var beastError = new UnrecoverableError
                        (
                            ServiceErrorCodeToErrorCode(serviceError.Code),
                            serviceError.ToString(),
                            serviceError,
                            string.Join(".", new[] { request.ServiceName, request.Tag })
                        );
                        request.DoThrow( beastError );
                    }
                }
                else
                {
                    request.Finish( );
                }
            }
        }
    }

    /// <summary>
    /// If we get to this point, the entire request started failed completely.
    /// We'll retry servers that directly throw, unavailable/no-connection, or malformed
    /// responses, but throw in general cases of bad request, exceptions that we
    /// know how to deal with, etc...
    /// </summary>
    /// <param name="response"></param>
    private void HandleFailedRequest( IServerResponse response )
    {
        // The error code starts from the transport status. A transport error other than
        // NoConnection is rethrown unchanged and ends the loop.
        ErrorCode errorCode = ServerResponseStatusToErrorCode( response.Status );
        string errStr = string.Empty;

        if ( response.Error != null )
        {
            if ( errorCode == ErrorCode.NoConnection )
            {
                errStr = response.Error.Message;
            }
            else
            {
                throw response.Error;
            }
        }

        // A non-empty body may hold a ServiceError behind the fingerprint. If it parses with a
        // code other than UnknownError, its code and text replace the status-based ones. If any
        // step fails, the raw body read as UTF-8 becomes the message.
        if ( response.Data != null && response.Data.Length > 0 )
        {
            try
            {
                TMemoryBuffer readBuffer = new TMemoryBuffer( response.Data );
                byte[] fp = new byte[ FINGERPRINT.Length ];
                int c = readBuffer.Read( fp, 0, FINGERPRINT.Length );
                if ( c != FINGERPRINT.Length ) { throw new Exception( "can't read" ); }
                if ( !fp.SequenceEqual( fingerprintBytes ) ) { throw new Exception( "can't validate fingerprint" ); }

                TProtocol readProtocol = GetProtocol( readBuffer );
                ServiceError err = new ServiceError( );
                err.Read( readProtocol );
                if ( err.Code != ServiceErrorCode.UnknownError )
                {
                    errorCode = ServiceErrorCodeToErrorCode( err.Code );
                    errStr = err.ToString( );
                }
            }
            catch ( Exception )
            {
                try
                {
                    errStr = System.Text.Encoding.UTF8.GetString( response.Data );
                }
                catch ( Exception ) { }
            }
        }

        ///<remarks>
        /// we want all requests to also see this error, so we just rethrow it here (uncaught exceptions are fine for all waiting coroutines)
        ///</remarks>
        switch ( errorCode )
        {
            // These codes cannot be retried and end the worker through DoRun. Only NoConnection
            // and Unavailable are recorded for the backoff, and a code in neither list returns
            // without throwing, so it is retried too.
            case ErrorCode.BadRequest:
            case ErrorCode.Cancelled:
            case ErrorCode.InternalError:
            case ErrorCode.InvalidOperation:
            case ErrorCode.TemporarilyUnavailable:
            case ErrorCode.Unknown:
            case ErrorCode.ResourceDoesNotExist:
            case ErrorCode.ClientVersionBad: // Since bad client version will usually be delivered as a service error, not status...
            case ErrorCode.ClientOutOfSync:
            case ErrorCode.ClientMissingTrustedAccount:
            case ErrorCode.ClientNotAuthorized:
                {
                    throw new UnrecoverableError( errorCode, errStr );
                }
            case ErrorCode.NoConnection:
            case ErrorCode.Unavailable:
                {
                    lastSendError = errorCode;
                    break;
                }
        }
    }

    private byte[] PrepareAndSerializeRequests()
    {
        // Sorting by creation sequence restores NewRequest order whatever the Submit order was.
        serviceRequests.Sort((Request req1, Request req2) => req1.sequence.CompareTo(req2.sequence));

        ServiceRequests requests = new ServiceRequests();
        requests.ClientVersion = environ.CurrentClientVersion.Version;
        requests.ServiceRequests_ = new List<ServiceRequest>( );

        // Every queued request joins the batch, but only those not yet Finalized have their
        // payload taken. A request carried over from an earlier attempt is sent with the payload
        // set then.
        foreach ( Request request in serviceRequests )
        {
            requests.ServiceRequests_.Add( request.serviceRequest );

            if ( request.Finalized ) { continue; } // FinishInflightRequests is retrying

            if ( request.PreSubmit != null ) { request.PreSubmit( request ); }
            request.serviceRequest.PayloadFormat = encodingFormat;
            // Takes the bytes written so far as the payload, then swaps in a NullTransport so
            // later writes go nowhere.
            request.serviceRequest.Payload = ((TMemoryBuffer) request.writeBuffer.Transport).GetBuffer( );
            request.writeBuffer.Transport = new NullTransport( );
        }

        AsyncMemoryBufferTransport buffer = new AsyncMemoryBufferTransport( );
        TProtocol protocol = GetProtocol( buffer );

        // Fingerprint before dispatch header
        // so it can be parsed separately
        if ( encodingFormat == ( PayloadFormat.BINARY_UNTRUSTED ) ) { buffer.Write( fingerprintBytes, 0, fingerprintBytes.Length ); }

        // Only the output protocol is needed to serialize the dispatch call, so the input side is
        // null.
        CoreServiceInternal.Client coreService = new CoreServiceInternal.Client( null, protocol);
        coreService.Begin_DispatchToServices( null, null, requests );

        // Call listeners
        if ( HasListeners )
        {
            foreach ( Request request in serviceRequests )
            {
                foreach ( IRequestWorkerListener listener in listeners )
                {
                    listener.WillSendRequest( request );
                }
            }
        }

        return buffer.GetBuffer( );
    }

    /// <summary>
    /// Only failed responses are mapped here, so Success throws. A BadRequest status becomes
    /// InvalidOperation, which HandleFailedRequest treats as unrecoverable.
    /// </summary>
    private ErrorCode ServerResponseStatusToErrorCode( ServerResponseStatus code )
    {
        switch ( code )
        {
            case ServerResponseStatus.Unknown: return ErrorCode.Unknown;
            case ServerResponseStatus.NoConnection: return ErrorCode.NoConnection;
            case ServerResponseStatus.Unavailable: return ErrorCode.Unavailable;
            case ServerResponseStatus.InternalError: return ErrorCode.InternalError;
            case ServerResponseStatus.BadRequest: return ErrorCode.InvalidOperation;
            case ServerResponseStatus.Success: throw new InvalidOperationException( "shouldn't happen" );
            default: throw new InvalidOperationException( "shouldn't happen" );
        }
    }

    /// <summary>
    /// Several server codes collapse onto InvalidOperation, and ServiceSpecificError maps to
    /// BadRequest. Any value not listed throws.
    /// </summary>
    private ErrorCode ServiceErrorCodeToErrorCode( ServiceErrorCode code )
    {
        switch ( code )
        {
            case ServiceErrorCode.UnknownError: return ErrorCode.Unknown;
            case ServiceErrorCode.BadClientInputError: return ErrorCode.BadRequest;
            case ServiceErrorCode.ClientOutOfDateError: return ErrorCode.ClientVersionBad;
            case ServiceErrorCode.ClientOutOfSyncError: return ErrorCode.ClientOutOfSync;
            case ServiceErrorCode.TrustedAccountError: return ErrorCode.ClientMissingTrustedAccount;
            case ServiceErrorCode.NotAuthorizedError: return ErrorCode.ClientNotAuthorized;
            case ServiceErrorCode.InvalidOperationError: return ErrorCode.InvalidOperation;
            case ServiceErrorCode.InternalServerError: return ErrorCode.InternalError;
            case ServiceErrorCode.NoSuchServiceError: return ErrorCode.InvalidOperation;
            case ServiceErrorCode.ServiceRequestError: return ErrorCode.InvalidOperation;
            case ServiceErrorCode.ResourceDoesNotExistError: return ErrorCode.ResourceDoesNotExist;
            case ServiceErrorCode.TemporarilyUnavailable: return ErrorCode.TemporarilyUnavailable;
            case ServiceErrorCode.ServiceSpecificError: return ErrorCode.BadRequest;
            default: throw new InvalidOperationException( "shouldn't happen" );
        }
    }

    /// <summary>
    /// Lists the queued requests as ServiceName.Tag, leaving out the tag when it is null. Example:
    /// requests (Shop, "buy") and (Inventory, null) give "Shop.buy,Inventory" in compact form and
    /// "[Shop.buy, Inventory]" otherwise. The compact form feeds the serviceMethods analytics
    /// field.
    /// </summary>
    private string CreateRequestString(bool compact = false)
    {
        StringBuilder sb = new StringBuilder( );
        if ( !compact ) { sb.Append( "[" ); }
        for ( int i = 0; i < serviceRequests.Count; i++ )
        {
            sb.Append( serviceRequests[ i ].serviceRequest.ServiceName );
            if ( serviceRequests[ i ].Tag != null )
            {
                sb.Append( "." );
                sb.Append( serviceRequests[ i ].Tag );
            }
            if ( i + 1 != serviceRequests.Count )
            {
                if ( compact ) { sb.Append( "," ); } else { sb.Append( ", " ); }
            }
        }
        if ( !compact ) { sb.Append( "]" ); }
        return sb.ToString( );
    }

    // helper class lets client pass in a getter delegate, but not worry about evaluating it until the serialization
    // is done
    private class LazyStringGen
    {
        private Func<string> getter;

        public LazyStringGen( Func<string> getter )
        {
            this.getter = getter;
        }

        // ToString called by serializers
        public override string ToString( )
        {
            // The getter runs on every call, so the string is built only when formatting needs it
            // and is never cached.
            return getter( );
        }
    }
}
}
