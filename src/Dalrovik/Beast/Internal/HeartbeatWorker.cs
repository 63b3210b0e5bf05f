/*
 * Runs a caller-supplied coroutine again and again, with a wait between runs, as a background
 * heartbeat tied to a Beast. Start turns a wait factory into the DoRunLoop routine and hands it to
 * ServiceViaBeast. Each beat goes through RunWork, which wraps the work in an ExceptionRoutine
 * held in currentWork. The run loop, ForceHeartbeat and Stop all read currentWork, so only one run
 * is in progress at a time. Handled errors either end the loop or, when transient, let it carry
 * on, and every run reports a timing analytic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
	public sealed class HeartbeatWorker : Dalrovik.Beast.BeastContainer
	{
		/// <summary>
		/// If true, wait the given amount before first request.
		/// </summary>
		public bool StartWaitsInitially { get; set; }

		/// <param name="context">string describing the context in which this error occurred</param>
		public HeartbeatWorker(IBeastContainer owner, DoWork workDelegate, string context)
		{
			this.workDelegate = workDelegate;
			this.context = context;
			this.Beast = owner.Beast;
			this.owner = owner;
			// The first eight characters of a new GUID string, used only as objectId in the timing
			// analytic.
			id = System.Guid.NewGuid().ToString().Substring(0, 8);

			if(this.Beast == null)
			{ 
				throw new System.InvalidOperationException("beast must be set on owner of HeartbeatWorker before constructing one");
			}
		}

		//: Static
		//:	Definitions and constants
		/// <summary>
		/// Unit of work to perform on each heartbeat.
		/// </summary>
		public delegate IEnumerator DoWork();

		public delegate IRoutine WaitDelegate();

		//: Properties
		public bool Started
		{
			get 
			{ 
				// True only while a loop routine exists and has not finished, so Start may be
				// called again once the loop has ended.
				return runLoop != null && !runLoop.Done; 
			}
		}

		//: Methods

		public void Start(WaitDelegate wait)
		{
			if(Started)
			{
				throw new System.InvalidOperationException("already started");
			}

			// Cleared so that a restart after Stop is not inactive from its first check.
			stopRunLoop = false;

			try
			{
				// An InvalidOperationException here leaves runLoop unchanged and is logged only
				// when the beast is not shut down.
				runLoop = ServiceViaBeast(new MethodRoutine(DoRunLoop(wait)));
			}
			catch(InvalidOperationException e)
			{
				if(!Beast.IsShutdown)
				{
					Beast.Environment.Logger.NonCriticalException(e, context, "Heartbeat cannot start, beast is shutdown");
				}
			}
		}

		public void Start(float frequency)
		{
			// The value is compared with 0.05 against the 50 ms limit: 0.05 throws and 0.1 passes.
			if(frequency <= .05f)
			{
				throw new System.InvalidOperationException("frequency must be greater than 50ms");
			}
			// The loop calls the wait factory once per cycle, so each wait gets a new
			// BeastTimeRoutine.
			Start(delegate()
			{
				return new BeastTimeRoutine(Beast, frequency);
			});
		}
	
		public void Start(System.Func<double> getFreq)
		{
			if(getFreq == null)
			{
				throw new System.InvalidOperationException("you must provide a frequency timer");
			}
			// Passes getFreq itself to BeastTimeRoutine rather than a fixed value.
			Start(delegate()
			{
				return new BeastTimeRoutine(Beast, getFreq);
			});
		}

		/// <summary>
		/// Force a heartbeat to run, if one is not already in progress.
		/// </summary>
		/// <returns>a routine to wait on that will complete when the force finishes</returns>
		public IRoutine ForceHeartbeat()
		{
			// If a run is already in progress, the caller waits on that run instead of starting a
			// second one.
			if(currentWork != null)
			{
				return new ProxyRoutine(currentWork);
			}
			// DoForceHeartbeat checks currentWork again when it actually runs.
			return ServiceViaBeast(new MethodRoutine(DoForceHeartbeat()));
		}

		//: Private
		private string context;
		private DoWork workDelegate;

		private IRoutine runLoop;
		private bool stopRunLoop;

		/// <summary>
		/// Non-null only while a work run is in progress; the Finally handler in RunWork clears it.
		/// </summary>
		private IRoutine currentWork;

		private IBeastContainer owner;

		/// <summary>
		/// Counts every started run and is reported as retryCount.
		/// </summary>
		private int workCount;

		private string id;

		private IEnumerator DoForceHeartbeat()
		{
			if(currentWork != null)
			{
				yield return new ProxyRoutine(currentWork);
			}
			else
			{
				yield return RunWork();
			}
		}

		private bool RunLoopActive
		{
			get
			{
				// The loop keeps going only while all four hold: the beast is not shut down, no
				// stop was asked for, and neither the owner nor this worker is disposed.
				return !Beast.IsShutdown 
					&& !stopRunLoop
					&& !owner.Disposed
					&& !Disposed;  
			}
		}

		private bool RunLoopPaused { get; set; }

		private IEnumerator DoRunLoop(WaitDelegate makeWait)
		{
			//make initial wait before calling initial work
			if(RunLoopActive && currentWork == null && StartWaitsInitially)
			{
				yield return makeWait();

				StartWaitsInitially = false;
			}

			while(RunLoopActive)
			{
				//run any outstanding work already in progress
				while(currentWork != null)
				{
					yield return currentWork;
					// Pairs the wait with a predicate on !RunLoopActive so the pause can end early
					// once the loop is stopped.
					yield return new AnyRoutine(makeWait(), new PredicateRoutine(() => !RunLoopActive));
				}

				if(RunLoopPaused)
				{
					// Blocks until the app unpauses or the loop goes inactive; RunWork then checks
					// RunLoopActive again.
					yield return new PredicateRoutine(() => !RunLoopPaused || !RunLoopActive);
				}

				yield return RunWork();

				yield return new AnyRoutine(makeWait(), new PredicateRoutine(() => !RunLoopActive));
			}

			Beast.Environment.Logger.Debug("{0} heartbeat working run loop shutting down", context);

		}

		private IEnumerator RunWork()
		{
			// Waits for any run in progress so that two runs never overlap.
			if(currentWork != null)
			{
				yield return currentWork;
			}

			// Checked again because state may have changed during the wait above.
			if(RunLoopActive)
			{
				System.DateTime start = System.DateTime.UtcNow;
				System.Exception errorThrown = null;

				workCount++;

				// InvalidOperationException and CancelledException set stopRunLoop.
				// UnrecoverableError also does, except for NoConnection and
				// TemporarilyUnavailable, which are logged as debug and leave the loop running.
				// errorThrown is captured for the analytic.
				currentWork = new ExceptionRoutine(workDelegate())
					.Catch<InvalidOperationException>(delegate(InvalidOperationException e)
					{		
						Beast.Environment.Logger.NonCriticalException(e, context, "Heartbeat worker encountered exception, shutting down");
						stopRunLoop = true;
						errorThrown = e;
					})
					.Catch<UnrecoverableError>(delegate(UnrecoverableError e)
					{
						errorThrown = e;
						switch(e.Reason)
						{
							case ErrorCode.NoConnection:
							case ErrorCode.TemporarilyUnavailable:
							{
								Beast.Environment.Logger.Debug("{0} heartbeat working encountered transient error", context);
								break;
							}
							default:
							{
								Beast.Environment.Logger.NonCriticalException(e, context, "Heartbeat worker encountered exception, shutting down");
								stopRunLoop = true;
								break;
							}
						}
					})
					.Catch<CancelledException>(delegate(CancelledException e)
					{		
						stopRunLoop = true;
						errorThrown = e;
					})
					.Finally(delegate()
					{							
						// Runs after success or failure; Stop's predicate and ForceHeartbeat rely
						// on currentWork going back to null.
						currentWork = null;
					});

				yield return currentWork;

				SendWorkAnalytic(start, errorThrown);
			}
		}

		private void SendWorkAnalytic(System.DateTime start, System.Exception thrown)
		{
			SubsystemTimingAnalytic analytic = default(SubsystemTimingAnalytic);

			System.DateTime now = System.DateTime.UtcNow;
			System.TimeSpan workTime = now.Subtract(start);
			// Rounded to milliseconds, for example 1.23456 s becomes 1.235.
			float elapsed = (float) System.Math.Round(workTime.TotalSeconds, 3);

			analytic.type = "HeartbeatWorker";
			analytic.systemName = context;
			analytic.objectId = id;
			analytic.elapsed = elapsed;
			analytic.retryCount = workCount;
			analytic.exception = thrown != null ? thrown.ToString() : null;

			Beast.Analytics.ReportSubsystemTiming(analytic);
		}

		public IRoutine Stop()
		{
			//do nothing if already shutdown
			if(!Started)
			{
				// Returns a routine that is already complete.
				return new PredicateRoutine(() => true);
			}

			stopRunLoop = true;

			// Completes once the loop sees the flag and exits and any run in progress has
			// finished.
			return new PredicateRoutine(() => runLoop.Done && currentWork == null);
		}


		protected override void OnApplicationWillPause()
		{
			// Only holds back new runs at the top of the loop; a run already in progress
			// continues.
			RunLoopPaused = true;
		}

		protected override void OnApplicationUnpause() 
		{
			RunLoopPaused = false;
		}

		protected override void OnApplicationWillQuit()
		{
			base.OnApplicationWillQuit();
			// The routine that Stop returns is not awaited here.
			Stop();
		}
	}
}
