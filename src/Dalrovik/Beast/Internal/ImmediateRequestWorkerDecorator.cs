using System;
using Dalrovik.Platform;
using Dalrovik.Platform.Coroutines;

namespace Dalrovik.Beast.Internal
{
	/// <summary>
	/// Decorator for a request worker so the requests always are "flushed" right away
	/// and the request worker is also flushed.  This emulates the behavior of most other services
	/// where the underlying request worker is busy due to this "eery" service.
	/// </summary>
	public class ImmediateRequestWorkerDecorator : IRequestWorker
	{
		private IRequestWorker realWorker;

		public ImmediateRequestWorkerDecorator(IRequestWorker realWorker)
		{
			this.realWorker = realWorker;
		}

		public IReturnRoutine<IRequest> NewRequest(string serviceName)
		{
			return realWorker.NewRequest(serviceName);
		}

		public IRoutine Submit(IRequest request)
		{
			// Submit is called before Flush so that the request is queued when the flush starts.
			IRoutine submitRoutine = realWorker.Submit(request);
			return new SplitRoutine(submitRoutine, realWorker.Flush());
		}

		// Delegates for simple IRequestWorker methods
		//: IRequestWorker
		public Beast.RootLevelExceptionDelegate RootLevelExceptionHandler
		{ 
			get { return realWorker.RootLevelExceptionHandler; }
			set { realWorker.RootLevelExceptionHandler = value;}
		}
	    public bool IsFlushing { get { return realWorker.IsFlushing; } }
	    public bool AcceptingNewRequests { get { return realWorker.AcceptingNewRequests; } }
		public IRoutine Flush()
		{
			return realWorker.Flush();
		}

		public IRequest Peek(string serviceName, string tag, out IRoutine wait)
		{
			return realWorker.Peek(serviceName, tag, out wait);
		}
		public IRequest Find(string serviceName, string tag, out IRoutine wait)
		{
			return realWorker.Find(serviceName, tag, out wait);
		}

		public DateTime CurrentServerTime { get { return realWorker.CurrentServerTime; } }
		public IServerTimeChangedRequest WaitForServerTimeChange()
		{
			return realWorker.WaitForServerTimeChange();
		}

		public IRoutine WaitForPreSend()
		{
			return realWorker.WaitForPreSend();
		}
		public int RequestCount { get { return realWorker.RequestCount; } }
		public bool HasListeners { get { return realWorker.HasListeners; } }
		/// <summary>
		/// Listeners are registered on the wrapped worker, not on this decorator.
		/// </summary>
		public void AddListener(IRequestWorkerListener listener)
		{
			realWorker.AddListener(listener);
		}
		public void RemoveListener(IRequestWorkerListener listener)
		{
			realWorker.RemoveListener(listener);
		}
		public bool HasListener(IRequestWorkerListener listener)
		{
			return realWorker.HasListener(listener);
		}
	}
}
