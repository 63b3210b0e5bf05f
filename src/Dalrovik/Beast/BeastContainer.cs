/*
 * Base class for objects that work against a Beast. Once the Beast property is set, it subscribes
 * to the Beast's pause, unpause and quit events through weak proxies. Each event is forwarded to a
 * virtual hook, and any exception the hook throws is logged. Caches registered with AddCache are
 * held weakly and written out when the application pauses or quits and when the container is
 * disposed. Subclasses start routines through ServiceViaBeast, which needs the Beast set and not
 * shut down.
 */
using System;
using System.Collections.Generic;
using Dalrovik.Beast.Internal;
using Dalrovik.Platform.Coroutines;
using System.Reflection;

namespace Dalrovik.Beast
{
    public class BeastContainer: IDisposable, IBeastContainer
    {
        /// <summary>
        /// Weak references, so registering a cache does not keep it alive; entries whose target was
        /// collected are skipped by WriteCaches.
        /// </summary>
        List<WeakReference> _caches = new List<WeakReference>();
        Beast _beast;
        protected bool _disposed;

        public BeastContainer ()
        {

        }

        public bool Disposed {
            get { return _disposed; }
        }

        public Beast Beast {
            get {
                return _beast;
            }
            set {
                // Null and the current value are ignored, so re-assigning the same Beast neither
                // throws nor subscribes a second time.
                if (value == null || value == _beast) {
                    return;
                }
                if (_beast != null) {
                    throw new InvalidOperationException("cannot set Beast property twice on a BeastContainer");
                }
                _beast = value;
                // Runs at most once per container, since assigning a second, different Beast
                // throws above.
                HookupListeners();
            }
        }

        protected IRequestWorker Worker {
            get {
                return Beast.Worker;
            }
        }

        protected T ServiceViaBeast<T>(T routine) where T: IRoutine
        {
            if (_beast == null) {
                throw new InvalidOperationException("Beast not set");
            }

            if (_beast.IsShutdown) {
                throw new InvalidOperationException("Beast is shutdown, cannot begin an operation");
            }

            // The routine is added in a wrapper that catches its exception; the caller gets back
            // the unwrapped routine to yield on or inspect.
            var erroutine = new ExceptionRoutine(routine);
            erroutine.Catch<Exception>((e) => {
                // eat the exception; will throw later
            });
            _beast.Routines.Add(erroutine);
            return routine;
        }

        /// <summary>
        /// Holds the handler's target only weakly, so the Beast's events do not keep a container
        /// reachable; once the target is collected, Handle does nothing, though the proxy stays
        /// subscribed.
        /// </summary>
        class ApplicationEventProxy
        {
            WeakReference _target;
            MethodInfo _method;

            public ApplicationEventProxy(System.Action handler)
            {
                _target = new WeakReference(handler.Target);
                _method = handler.Method;
            }

            public void Handle()
            {
                var target = _target.Target;
                if (target != null) {
                    _method.Invoke(target, new object[] { });
                }
            }
        }

        void HookupListeners()
        {
            _beast.OnApplicationWillPause += new ApplicationEventProxy(this.InternalOnApplicationWillPause).Handle;
            _beast.OnApplicationPause += new ApplicationEventProxy(this.InternalOnApplicationPause).Handle;
            _beast.OnApplicationUnpause += new ApplicationEventProxy(this.InternalOnApplicationUnpause).Handle;
            _beast.OnApplicationWillQuit += new ApplicationEventProxy(this.InternalOnApplicationWillQuit).Handle;
            _beast.OnApplicationQuit += new ApplicationEventProxy(this.InternalOnApplicationQuit).Handle;
        }

        /// <summary>
        /// Each Internal handler wraps its virtual hook, so an exception from a subclass is logged
        /// as non-critical instead of reaching the code that raised the Beast event.
        /// </summary>
        protected void InternalOnApplicationWillPause()
        {
            try {
                OnApplicationWillPause();
            } catch (Exception e) {
                _beast.Environment.Logger.NonCriticalException(e, GetType().Name, "exception on application will pause");
            }
        }
        
        protected virtual void OnApplicationWillPause()
        {
        }

        protected void InternalOnApplicationPause()
        {
            // Caches are flushed before the subclass hook runs, so a throwing hook cannot prevent
            // the write.
            WriteCaches();
            try {
                OnApplicationPause();
            } catch (Exception e) {
                _beast.Environment.Logger.NonCriticalException(e, GetType().Name, "exception on application pause");
            }
        }

        protected virtual void OnApplicationPause()
        {
        }

        protected void InternalOnApplicationUnpause()
        {
            try {
                OnApplicationUnpause();
            } catch (Exception e) {
                _beast.Environment.Logger.NonCriticalException(e, GetType().Name, "exception on application will unpause");
            }
        }
        
        protected virtual void OnApplicationUnpause()
        {
        }

        protected void InternalOnApplicationWillQuit()
        {
            try {
                OnApplicationWillQuit();
            } catch (Exception e) {
                _beast.Environment.Logger.NonCriticalException(e, GetType().Name, "exception on application will quit");
            }
        }
        
        protected virtual void OnApplicationWillQuit()
        {
        }

        protected void InternalOnApplicationQuit()
        {
            WriteCaches();
            try {
                OnApplicationQuit();
            } catch (Exception e) {
                _beast.Environment.Logger.NonCriticalException(e, GetType().Name, "exception on application quit");
            }
        }
        
        protected virtual void OnApplicationQuit()
        {
        }

        void WriteCaches()
        {
            foreach (WeakReference wr in _caches) {
                var c = wr.Target as IServiceCache;
                if (c == null) {
                    continue; // collected
                }

                if (!c.Dirty) {
                    continue;
                }

                try {
                    c.Write();
                    // Dirty is cleared only after a successful Write, so a cache whose write threw
                    // stays dirty and is written again at the next pause, quit or dispose; the
                    // catch keeps one failing cache from stopping the rest.
                    c.Dirty = false;
                } catch (Exception e) {
                    _beast.Environment.Logger.NonCriticalException(e, GetType().Name, "exception writing cache");
                }
            }
        }

        protected void AddCache(IServiceCache cache)
        {
            _caches.Add(new WeakReference(cache));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so disposal writes the caches at most once.
            if (_disposed) {
                return;
            }
            // Caches are written only when disposing is true, not when called with false.
            if (disposing) {
                WriteCaches();
            }
            _disposed = true;
        }
    }
}
