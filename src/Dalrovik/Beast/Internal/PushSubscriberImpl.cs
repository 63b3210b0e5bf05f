/*
 * Tracks which push-notification categories this game owner has unsubscribed from, keeping that
 * list on the push service and mirroring it in a local cache. Initialize runs once through a
 * RetryWorker. It loads the cached list via Read and asks the service for it when nothing was
 * cached or the previous session was on another device. Subscribe and Unsubscribe edit the
 * in-memory list first, mark it Dirty, then send their request. Write serializes the list as JSON,
 * wraps it in a CacheWrapper and saves it with ObjectCache. The constructor registers this object
 * as its own cache through AddCache.
 */
using System.Linq;
using System.Collections.Generic;
using Dalrovik.Platform.Core;
using Dalrovik.Platform.Coroutines;
namespace Dalrovik.Beast.Internal
{
    public class PushSubscriberImpl : Dalrovik.Beast.BeastContainer, System.IDisposable, IBeastContainer, IPushSubscriber, IServiceCache
    {
        private IPersistenceStrategy persistence;
        private bool initialized;
        private System.Nullable<PushSubscriberImpl.Config> config;
        /// <summary>
        /// persistence may be null, in which case Read and Write do nothing and the list lives only
        /// in memory. The config always starts as the defaults, with two retries.
        /// </summary>
        public PushSubscriberImpl(Dalrovik.Beast.Beast beast, IGameInternal owner, IPersistenceStrategy persistence = null)
        {
            this.persistence = persistence;
            this.Owner = owner;
            this.Beast = beast;
            this.config = new System.Nullable<PushSubscriberImpl.Config>(PushSubscriberImpl.DefaultConfig());
            this.AddCache(this);
        }
        public Dalrovik.Beast.IGameInternal Owner {
            get;
            private set;
        }
        /// <summary>
        /// Null until Initialize has loaded it from the cache or the service. Subscribe and
        /// Unsubscribe use it directly, so they need Initialize to have completed first.
        /// </summary>
        public System.Collections.Generic.IList<System.String> Unsubscriptions {
            get;
            private set;
        }
        public static PushSubscriberImpl.Config DefaultConfig()
        {
            return new PushSubscriberImpl.Config() {RequestRetryCount = 2};
        }
        /// <summary>
        /// A second call throws. However, the flag is set inside DoInitialize, so it only trips
        /// once the first routine has started running.
        /// </summary>
        public Dalrovik.Platform.Coroutines.IReturnRoutine<IPushSubscriber> Initialize()
        {
            if (this.initialized) {
                throw new System.InvalidOperationException(string.Format("cannot call Initialize more than once"));
            }
            RetryWorker retryWorker = new RetryWorker(this, "PushSubscriber/Initalize");
            Dalrovik.Platform.Coroutines.IReturnRoutine<IPushSubscriber> routine = retryWorker.Start<IPushSubscriber>(() => {
                return DoInitialize();
            }

            , this.config.Value.RequestRetryCount);
            return routine;
        }
        private System.Collections.IEnumerator DoInitialize()
        {
            this.initialized = true;
            // Read is yielded as a nested iterator. It fills Unsubscriptions only when a cached
            // blob exists and deserializes with a categories list.
            yield return Read();
            // When PreviousSessionWasOtherDevice is set, a cache hit is overridden: the server
            // list is fetched and replaces it, and Dirty marks the fresh list for saving.
            if (Unsubscriptions == null
                || this.Owner.PreviousSessionWasOtherDevice) {
                PushService service = this.Beast.GetImmediateService<PushService>();
                Dalrovik.Platform.Coroutines.IReturnRoutine<Dalrovik.Beast.Push.GetSubscriptionsResponse> unsubsReq = service.GetSubscriptions(new  Dalrovik.Beast.Push.GetSubscriptionsRequest(3, this.Owner.Auth, this.Owner.AuthToken, this.Owner.Ref));
                yield return unsubsReq;
                this.Unsubscriptions = unsubsReq.Return.Value.Unsubscriptions;
                Dirty = true;
            }
            yield return new Dalrovik.Platform.Coroutines.Return<IPushSubscriber>(this);
            yield break;
        }
        public Dalrovik.Platform.Coroutines.IRoutine Subscribe(string category)
        {
            RetryWorker retryWorker = new RetryWorker(this, "PushSubscriber/Subscribe");
            Dalrovik.Platform.Coroutines.IRoutine routine = retryWorker.Start(() => {
                return doSubscribe(category);
            }

            , this.config.Value.RequestRetryCount);
            return routine;
        }
        /// <summary>
        /// The local list changes before the request is sent, so it already reflects the
        /// subscription even if the call fails. Remove does nothing when the category isn't listed.
        /// </summary>
        private System.Collections.IEnumerator doSubscribe(string category)
        {
            PushService service = this.Beast.GetService<PushService>();
            this.Unsubscriptions.Remove(category);
            Dirty = true;
            yield return service.Subscribe(new Dalrovik.Beast.Push.SubscribeRequest(3, this.Owner.Auth, this.Owner.AuthToken, this.Owner.Ref, category));
            yield break;
        }
        public Dalrovik.Platform.Coroutines.IRoutine Unsubscribe(string category)
        {
            RetryWorker retryWorker = new RetryWorker(this, "PushSubscriber/Unsubscribe");
            Dalrovik.Platform.Coroutines.IRoutine routine = retryWorker.Start(() => {
                return doUnsubscribe(category);
            }

            , this.config.Value.RequestRetryCount);
            return routine;
        }
        private System.Collections.IEnumerator doUnsubscribe(string category)
        {
            PushService service = this.Beast.GetService<PushService>();
            // Add doesn't check for duplicates, so unsubscribing twice from one category lists it
            // twice.
            this.Unsubscriptions.Add(category);
            Dirty = true;
            yield return service.Unsubscribe(new Dalrovik.Beast.Push.UnsubscribeRequest(3, this.Owner.Auth, this.Owner.AuthToken, this.Owner.Ref, category));
            yield break;
        }
        public bool Dirty { get; set; }
        /// <summary>
        /// Saves only when persistence exists and supplies a writer. The JSON bytes become the Blob
        /// of a single CacheWrapper. That wrapper is saved with the beast's preferred encoding and
        /// the owner's CacheVersion, the same version Read passes to Load.
        /// </summary>
        public void Write()
        {
            if (this.persistence == null) {
                return;
            }
            PushSubscriberImpl.PushSubscriberCache cacheStruct = new PushSubscriberImpl.PushSubscriberCache();
            cacheStruct.categories = this.Unsubscriptions.ToList();
            byte[] stream;
            using (System.IO.MemoryStream memory = new System.IO.MemoryStream()) {
                // The StreamWriter's using block closes first so its buffered JSON reaches the
                // memory stream before the bytes are taken.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(memory)) {
                    var serializer = new Newtonsoft.Json.JsonSerializer();
                    serializer.Serialize(writer, cacheStruct);
                }
                stream = memory.GetBuffer();
            }
            Dalrovik.Beast.Core.CacheWrapper wrapper = new Dalrovik.Beast.Core.CacheWrapper();
            wrapper.Blob = stream;
            System.IO.StreamWriter fileWriter = persistence.CreateWriter();
            if (fileWriter == null) {
                return;
            }
            using (fileWriter)
            {
                ObjectCache.Save<Dalrovik.Beast.Core.CacheWrapper>(this.Beast.PreferredEncodingFormat, new List<Dalrovik.Beast.Core.CacheWrapper>{wrapper}, new Thrift.Transport.TStreamTransport(null, fileWriter.BaseStream), this.Owner.CacheVersion);
            }
        }
        /// <summary>
        /// Loads the cached list as an iterator so Initialize can yield it. It returns without
        /// changes when there is no persistence, no reader, or an empty load. A load failure is
        /// logged, the reader is disposed and the stored cache is deleted. Unsubscriptions then
        /// stays null, so Initialize falls back to the service.
        /// </summary>
        public System.Collections.IEnumerator Read()
        {
            if (this.persistence == null) {
                yield break;
            }
            System.IO.StreamReader reader = persistence.CreateReader();
            if (reader == null) {
                yield break;
            }
            Thrift.Transport.TStreamTransport transport = new Thrift.Transport.TStreamTransport(reader.BaseStream, null);
            System.Collections.Generic.List<Dalrovik.Beast.Core.CacheWrapper> wrapper = null;
            try {
                wrapper = ObjectCache.Load<Dalrovik.Beast.Core.CacheWrapper>(transport, this.Owner.CacheVersion);
            } catch(System.Exception e) {
                this.Beast.Environment.Logger.NonCriticalException(e, "PushSubscriber/ReadCache", "exception trying to read the cache");
                reader.Dispose();
                persistence.Delete();
                yield break;
            }
            reader.Dispose();
            if (wrapper == null || wrapper.Count == 0) {
                yield break;
            }
            // Only the first wrapper is used. Populate fills the new cache object from the JSON,
            // so a blob without categories leaves the list null.
            byte[] stream = wrapper[0].Blob;
            PushSubscriberImpl.PushSubscriberCache cacheStruct = new PushSubscriberImpl.PushSubscriberCache();
            using (Newtonsoft.Json.JsonReader jsonReader = new Newtonsoft.Json.JsonTextReader(new System.IO.StreamReader(new System.IO.MemoryStream(stream)))) {
                Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
                serializer.Populate(jsonReader, cacheStruct);
            }
            this.Unsubscriptions = cacheStruct.categories;
            yield break;
        }
        /// <summary>
        /// Shape of the JSON blob: a single categories list, matching what Write serializes.
        /// </summary>
        public class PushSubscriberCache
        {
            public System.Collections.Generic.List<System.String> categories;
            public PushSubscriberCache()
            {
            }
        }
        public struct Config
        {
            public int RequestRetryCount;
        }
    }
}
