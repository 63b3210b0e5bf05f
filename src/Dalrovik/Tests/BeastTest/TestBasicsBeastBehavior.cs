/*
 * Runs a fixed sequence of checks against the Beast provided by the base test behavior, each
 * written as a coroutine that HandleTest yields in turn, so one check finishes before the next
 * starts. The checks cover request queuing and flushing, the request worker's listener callbacks,
 * how errors reach ExceptionRoutine catches and a root-level handler, a spreadsheet read through
 * GoogleAPIAdapter, and waits for a server time change. Problems are reported through Fail, and
 * Pass is reached only after every yielded check has finished. TestPresend compares
 * ServerRequestCount to absolute values starting from zero, so the order matters and the Beast
 * must have sent nothing beforehand.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Core;
using Dalrovik.Beast;
using CoreService = Dalrovik.Beast.CoreService;

namespace Dalrovik.Tests.BeastTest
{
    internal class TestBasicsBeastBehavior : TestBaseBeastBehavior
    {
        protected override IEnumerator HandleTest ()
        {
            UnityEngine.Debug.Log ("---------- TestPresend");
			yield return TestPresend ();
			
			UnityEngine.Debug.Log ("---------- Test IRequestWorkerListener");
			yield return TestRequestWorkerListener();
			
			UnityEngine.Debug.Log ("---------- TestExceptions");
			yield return TestExceptions ();
			
			UnityEngine.Debug.Log ("---------- Test GoogleAPI");
			yield return TestGoogleAPI ();
			
			UnityEngine.Debug.Log ("---------- Test Time Change");
			yield return TestTimeChange ();
			
			UnityEngine.Debug.Log ("---------- Test Request that must succeed, but fails");
			// Kept last because it ends by waiting for Beast.IsShutdown, so any check placed after
			// it would run against a Beast that has already shut down.
			yield return TestCriticalFailureException ();

			Pass ();
        }

		//=================================================================
		// the following tests call service methods
        
        private bool madeIt;
        /// <summary>
        /// Waits on WaitForPreSend, then sends a Ping and sets the madeIt field once the Ping
        /// returns; TestPresend runs this beside a Flush and expects exactly one server request to
        /// result.
        /// </summary>
        protected IEnumerator MakeRequestPresend() {
            yield return this.Beast.WaitForPreSend();
            
            yield return Beast.GetService<CoreService>().Ping();
            madeIt = true;
        }
        protected IEnumerator TestPresend() {
            // make sure there's nothing in the request queue
			if (this.Beast.ServerRequestCount != 0) {
				Fail ("Shouldn't have any requests yet");
			}
			
			// check that flush doesnt do anything if empty
            yield return this.Beast.Flush();
            if (this.Beast.ServerRequestCount != 0) {
                Fail ("Shouldn't have any requests after a flush of empty queue");
            }
            
            // The pending request and the flush run as parallel branches of one SplitRoutine, and
            // the check below expects the pair to add exactly one server request.
            yield return new Dalrovik.Platform.Coroutines.SplitRoutine (new object[] {
                MakeRequestPresend (),
                this.Beast.Flush ()
            });
            if (this.Beast.ServerRequestCount != 1) {
                Fail ("Should have one request post flush of a queue with a present request in it");
            }
            
            // cehck we made the call successfully
            if (!madeIt) {
                Fail ("didn't make call to Login successfully");
            }
            // Reset so that the synchronous flush below has to set madeIt again on its own.
            madeIt = false;
            
            // try a full flush
            MethodRoutine sendWait = new MethodRoutine (MakeRequestPresend ());
            // The routine is handed to the Beast to run rather than yielded, and
            // FlushSynchronous(1000) is called without a yield, so the checks after it run in the
            // same step; ServerRequestCount is cumulative, 1 from the split flush plus 1 from this
            // one gives the expected 2.
            this.Beast.AddRoutine (sendWait);
            this.Beast.FlushSynchronous (1000);
            
            if (this.Beast.ServerRequestCount != 2) {
                Fail ("Should have two requests after a sync flush");
            }
            
            // cehck we made the call successfully
            if (!madeIt) {
                Fail ("didn't make call to Ping successfully");
            }
        }
        
        /// <summary>
        /// Records what the request worker reports through the IRequestWorkerListener callbacks so
        /// TestRequestWorkerListener can inspect it afterwards: one RequestInfo per request Id,
        /// plus UTC times for the start and end of the latest server request.
        /// </summary>
        public class RequestWorkerListener : IRequestWorkerListener
        {
            /// <summary>
            /// Data for one request: Id, names and request body captured when it is sent, then
            /// Finished, response and error filled in when it finishes.
            /// </summary>
            public class RequestInfo
            {
                public int Id;
                public string ServiceName;
                public string Tag;
                public bool Finished;
                public Beast.Core.ServiceRequest ServiceRequest;
                public Beast.Core.ServiceResponse ServiceResponse;
                public Beast.Core.ServiceError ServiceResponseError;
            }
            
            public DateTime? RequestStarted;
            public DateTime? RequestEnded;
            
            /// <summary>
            /// Kept in the order WillSendRequest first sees each Id, which the index-based checks
            /// in TestRequestWorkerListener rely on.
            /// </summary>
            public List<RequestInfo> Requests = new List<RequestInfo>();
            
            #region IRequestWorkerListener implementation
            
            public void WillBeginServerRequest ()
            {
                RequestStarted = DateTime.UtcNow;
                // Cleared so that an end time left over from an earlier server request is not read
                // as belonging to this one.
                RequestEnded = null;
            }
            
            public void WillSendRequest (IRequest request)
            {
                // make sure we havent already seen it first
                if (Requests.Any (_r => _r.Id == request.Id)) {
                    // A request reported again with an Id already recorded keeps its first entry,
                    // so the list holds one entry per Id.
                    return;
                }
                
                var info = new RequestInfo () {
                    Id = request.Id,
                    ServiceName = request.ServiceName,
                    Tag = request.Tag,
                    ServiceRequest = request.ServiceRequest
                };
                Requests.Add (info);
            }
            
            public void DidFinishRequest (IRequest request, Beast.Core.ServiceError error)
            {
                // First throws InvalidOperationException if this Id never went through
                // WillSendRequest, for example when the listener was added after the request had
                // been sent.
                var info = Requests.First (_r => _r.Id == request.Id);
                info.Finished = true;
                info.ServiceResponse = request.ServiceResponse;
                info.ServiceResponseError = error;
            }
            
            public void DidFinishServerRequest ()
            {
                RequestEnded = DateTime.UtcNow;
            }
            
            public void EncounteredCriticalError (Exception e)
            {
            }
            #endregion         
        }
        
        protected IEnumerator TestRequestWorkerListener ()
        {
            var listener = new RequestWorkerListener ();
            // Added before any request is created, so WillSendRequest sees every request below and
            // the First lookup in DidFinishRequest finds each Id.
            Beast.Worker.AddListener (listener);
            var coreService = Beast.GetService<CoreService> ();
            
            // Taken before sending, so the listener's start time can be checked not to be earlier
            // than this and its end time to be strictly later.
            DateTime timeBefore = DateTime.UtcNow;
            var requestsOut = new List<object> ();
            requestsOut.Add (coreService.Ping ());
            var error = new ServiceError () {
                Code = ServiceErrorCode.BadClientInputError,
                Extra = "asdf",
                Msg = "asdfadfsafds",
                CategorySource = "foobar",
                ServerErrorType = "dontcare"
            };
            // The empty Catch swallows the exception EchoError raises, so the SplitRoutine can
            // complete and the error is checked through the listener's record instead.
            requestsOut.Add (new ExceptionRoutine (coreService.EchoError (error, false)).Catch<Exception> (_E => { }));
            requestsOut.Add (coreService.PingMessage ("foo"));
            requestsOut.Add (coreService.Ping ());
            // The four requests run in parallel; the checks below index listener.Requests 0 to 3,
            // so they expect the worker to report them in the order they were added to
            // requestsOut.
            yield return new SplitRoutine (requestsOut);
            
            if (!listener.RequestStarted.HasValue || listener.RequestStarted.Value < timeBefore) {
                Fail ("Bad request started time");
            }
            if (!listener.RequestEnded.HasValue || listener.RequestEnded.Value <= timeBefore) {
                Fail ("Bad request ended time");
            }
            
            // Ping and PingMessage must end with a response and no error; EchoError must carry
            // both a response and an error whose Code is BadClientInputError, the code passed in
            // above.
            var requests = listener.Requests;
            // make sure ping was right
            if (requests [0].ServiceName != "core" || requests [0].Tag != "Ping" || 
                requests [0].ServiceRequest == null || requests [0].ServiceResponseError != null || 
                requests [0].ServiceResponse == null) {
                Fail ("bad request 0");
            }
            // make sure echo error was right
            if (requests [1].ServiceName != "core" || requests [1].Tag != "EchoError" || 
                requests [1].ServiceRequest == null || requests [1].ServiceResponseError == null || 
                requests [1].ServiceResponseError.Code != ServiceErrorCode.BadClientInputError ||
                requests [1].ServiceResponse == null) {
                Fail ("bad request 1");
            }
            // make sure PingMessage was right
            if (requests [2].ServiceName != "core" || requests [2].Tag != "PingMessage" || 
                requests [2].ServiceRequest == null || requests [2].ServiceResponseError != null || 
                requests [2].ServiceResponse == null) {
                Fail ("bad request 2");
            }
            // make sure ping was right
            if (requests [3].ServiceName != "core" || requests [3].Tag != "Ping" || 
                requests [3].ServiceRequest == null || requests [3].ServiceResponseError != null || 
                requests [3].ServiceResponse == null) {
                Fail ("bad request 3");
            }
            
            Beast.Worker.RemoveListener (listener);
            
            // Cleared before the next Ping so that any entry appearing afterwards could only come
            // from a callback to the removed listener.
            listener.Requests.Clear ();
            yield return coreService.Ping ();
            if (listener.Requests.Count != 0) {
                Fail ("should have no data after removing listener");
            }
        }
        
        /// <summary>
        /// Sends EchoError with false and expects the failure to arrive as an UnrecoverableError
        /// with Reason InvalidOperation that carries an equal ServiceError, even though the error
        /// sent has code ServiceRequestError.
        /// </summary>
        protected IEnumerator TestExceptions ()
        {
            CoreService coreService = Beast.GetImmediateService<CoreService>();
            ServiceError error = new ServiceError(
                ServiceErrorCode.ServiceRequestError, 
                "fake error", string.Empty, string.Empty, string.Empty);
            IRoutine it = coreService.EchoError (error, false);
            // A local that hides the madeIt field, so this check leaves the flag used by
            // TestPresend alone.
            var madeIt = false;
            yield return new ExceptionRoutine (it)
                .Catch<UnrecoverableError>(e => { 
                    madeIt = true;
                    if (e.Reason != ErrorCode.InvalidOperation) {
                        Fail ("wrong code");
                    }
                    if (!error.Equals (e.ServiceError)) {
                        Fail ("Should have same exception");
                    }
                });
            if (!madeIt) {
                Fail ("Exception was never thrown");
            }
        }
        
        /// <summary>
        /// Sends EchoError with true next to a Ping and expects the first routine to see an
        /// UnrecoverableError, the Ping to end with a CancelledException, the root-level handler to
        /// receive an equal ServiceError, and the Beast then to shut down.
        /// </summary>
        protected IEnumerator TestCriticalFailureException()
        {
            CoreService coreService = Beast.GetImmediateService<CoreService>();
            ServiceError error = new ServiceError(
                ServiceErrorCode.ServiceRequestError, 
                "fake error", string.Empty, string.Empty, string.Empty);
            bool caughtAtRoot = false;
            
            // Set before the requests are created, so the handler is already in place when the
            // failure comes up.
            Beast.RootLevelExceptionHandler = delegate(Exception e) {
                if (!(e is UnrecoverableError)) {
                    Fail (string.Format("wrong exception type at root level: {0}", e.GetType().ToString()));
                }
                UnrecoverableError ure = e as UnrecoverableError;
                if (!error.Equals (ure.ServiceError)) {
                    Fail ("exception not equal at root");
                }
                caughtAtRoot = true;
            };
            IRoutine routine1 = coreService.EchoError (error, true);
            IRoutine routine2 = coreService.Ping ();
            
            var caught1 = false;
            var e1routine = new ExceptionRoutine (routine1).Catch<UnrecoverableError>(e => { 
                caught1 = true;
                if (e.Reason != ErrorCode.InvalidOperation) {
                    Fail ("wrong code");
                }
                if (!error.Equals (e.ServiceError)) {
                    Fail ("Should have same exception");
                }
                
                // see that the request has the proper exception set as well
                if (routine1.Exception == null) {
                    Fail ("request 1 exception empty");
                }
                if (!routine1.Exception.Equals (e)) {
                    Fail (string.Format ("request 1 has wrong exception: {0}", routine1.Exception.ToString()));
                }
                // When the first catch runs, the Ping's routine must not yet carry an exception;
                // its cancellation is expected to arrive afterwards through e2routine.
                if (routine2.Exception != null) {
                    Fail ("request 2 exception not-empty even thought it hasn't updated yet");
                }
            });
            bool caught2 = false;
            var e2routine = new ExceptionRoutine (routine2).Catch<CancelledException> (e => {
                caught2 = true;
            });
            
            yield return new SplitRoutine (new [] {
                e1routine,
                e2routine
            });
            
            if (!caught1) {
                Fail ("Exception 1 was never thrown");
            }
            if (!caught2) {
                Fail ("Exception 2 was never thrown");
            }
            if (!caughtAtRoot) {
                Fail ("should have caught root");
            }
            
            // now wait for the Beast to timeout and shutdown
            while (!Beast.IsShutdown) {
                // Yields one frame at a time until the Beast reports shutdown; there is no
                // timeout, so the test never finishes if shutdown does not happen.
                yield return null;
            }
        }
        
        /// <summary>
        /// Reads a workbook through GoogleAPIAdapter and compares its title, its two sheet names
        /// and the text of each sheet with fixed expected values.
        /// </summary>
        IEnumerator TestGoogleAPI() {
            string fileId = "YOUR_GOOGLE_SHEET_FILE_ID";
            GoogleAPIAdapter apiService = new GoogleAPIAdapter(Beast);
            var req = apiService.GetWorkbook (fileId);
            yield return req;
            var book = req.Return.Value;
            if (book.Title != "Beast API test") {
                Fail ("bad title");
            }
            else if (book.Sheets.Count != 2 || !book.Sheets.ContainsKey("Sheet1") || 
                     !book.Sheets.ContainsKey("Sheet2")) {
                Fail ("missing sheeets");
            }
            // Each sheet is expected as comma-separated rows, each ending in a newline; Sheet2
            // differs from Sheet1 only in its third header, col4 instead of col3.
            var data1 = "col1,col2,col3\n" + 
                        "fads,asdf,ddd\n" +
                        "adfs,3,1\n";
            var data2 = "col1,col2,col4\n" +
                        "fads,asdf,ddd\n" +
                        "adfs,3,1\n";
            if (book.Sheets["Sheet1"] != data1 || book.Sheets["Sheet2"] != data2) {
                Fail ("bad sheet content");
            }
        }
        
        /// <summary>
        /// Expects a wait created before any request to be unfinished, to finish after one Ping,
        /// and a second wait to report as LastTime the first wait's NewTime and a strictly later
        /// NewTime.
        /// </summary>
        IEnumerator TestTimeChange ()
        {
            var waitRoutine = Beast.WaitForServerTimeChange ();
            // Checked right after creation, before any yield, so a wait that was already finished
            // when created makes the test fail here.
            if (waitRoutine.Done) {
                Fail ("shouldn't be done");
                yield break;
            }
            
            var coreService = Beast.GetImmediateService<CoreService> ();
            yield return coreService.Ping ();
            if (!waitRoutine.Done) {
                Fail ("should be done");
                yield break;
            }
            
            // Created after the first wait finished, so its LastTime is expected to equal the time
            // the first wait reported as new.
            var waitRoutine2 = Beast.WaitForServerTimeChange ();
 
            yield return coreService.Ping ();
            if (!waitRoutine2.Done) {
                Fail ("should be done");
                yield break;
            }
            if (waitRoutine2.LastTime != waitRoutine.NewTime) {
                Fail ("current time should equal old new time");
                yield break;
            }
            if (waitRoutine2.NewTime <= waitRoutine.NewTime) {
                Fail ("new time is not newer than old time");
                yield break;
            }
        }
    }
}
