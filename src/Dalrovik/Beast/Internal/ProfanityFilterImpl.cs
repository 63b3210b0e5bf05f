/*
 * Checks text for profanity through the remote profanity service, returning either the cleaned
 * text or a yes/no answer. Each public call builds a request and hands a factory lambda plus the
 * configured retry count to a RetryWorker. A private iterator makes the actual service call and
 * yields the result as a Return value. Initialize does no work and simply hands back this
 * instance.
 */
namespace Dalrovik.Beast.Internal
{
    public class ProfanityFilterImpl : Dalrovik.Beast.BeastContainer, IProfanityFilter
    {
        private ProfanityFilterImpl.Config config;
        /// <summary>
        /// Without an argument the defaults apply (two retries). A Config that is passed in is used
        /// as is, including a retry count of 0.
        /// </summary>
        public ProfanityFilterImpl(System.Nullable<ProfanityFilterImpl.Config> config = default(System.Nullable<ProfanityFilterImpl.Config>))
        {
            this.config = (!config.HasValue) ? ProfanityFilterImpl.DefaultConfig() : config.Value;
        }
        public static ProfanityFilterImpl.Config DefaultConfig()
        {
            return new ProfanityFilterImpl.Config() {RequestRetryCount = 2 };
        }
        public Dalrovik.Platform.Coroutines.IReturnRoutine<IProfanityFilter> Initialize()
        {
            return new Dalrovik.Platform.Coroutines.MethodRoutine<IProfanityFilter>(this.DoInitialize());
        }
        private System.Collections.IEnumerator DoInitialize()
        {
            yield return new Dalrovik.Platform.Coroutines.Return<IProfanityFilter>(this);
            yield break;
        }
        /// <summary>
        /// The request is built once and captured by the lambda, so every attempt sends the same
        /// object, while each call of the lambda returns a new iterator. The tag string labels this
        /// operation for the RetryWorker.
        /// </summary>
        public Dalrovik.Platform.Coroutines.IReturnRoutine<IProfanityFilterResult> FilterProfanity(string input)
        {

            Dalrovik.Beast.Profanity.ProfanityRequest request = new Dalrovik.Beast.Profanity.ProfanityRequest();
            request.Version = 3;
            request.Text = input;
            RetryWorker retryWorker = new RetryWorker(this, "Profanity/FilterProfanity");
            Dalrovik.Platform.Coroutines.IReturnRoutine<IProfanityFilterResult> routine = retryWorker.Start<IProfanityFilterResult>(() => {
                return DoFilterProfanity(request);
            }

            , config.RequestRetryCount);
            return routine;
        }
        private System.Collections.IEnumerator DoFilterProfanity(Dalrovik.Beast.Profanity.ProfanityRequest request)
        {
            // The response is read from filterReq only after the yield returns control, so the
            // service call has to be driven before Return.Value is used.
            ProfanityService service = Beast.GetImmediateService<ProfanityService>();
            Dalrovik.Platform.Coroutines.IReturnRoutine<Dalrovik.Beast.Profanity.FilterProfanityResponse> filterReq = service.FilterProfanity(request);
            yield return filterReq;

            Dalrovik.Beast.Profanity.FilterProfanityResponse resp = filterReq.Return.Value;
            ProfanityFilterResult result = new ProfanityFilterResult();
            result.CleanedMessage = resp.CleanedText;
            yield return new Dalrovik.Platform.Coroutines.Return<IProfanityFilterResult>(result);
            yield break;
        }
        public Dalrovik.Platform.Coroutines.IReturnRoutine<bool> IsProfane(string input)
        {
            Dalrovik.Beast.Profanity.ProfanityRequest request = new Dalrovik.Beast.Profanity.ProfanityRequest();
            request.Version = 3;
            request.Text = input;
            RetryWorker retryWorker = new RetryWorker(this, "Profanity/IsProfane");
            Dalrovik.Platform.Coroutines.IReturnRoutine<bool> routine = retryWorker.Start<bool>(() => {
                return DoIsProfane(request);
            }

            , config.RequestRetryCount);
            return routine;
        }
        /// <summary>
        /// Same service call as DoFilterProfanity, but the answer is derived from the response
        /// instead of passed on.
        /// </summary>
        private System.Collections.IEnumerator DoIsProfane(Dalrovik.Beast.Profanity.ProfanityRequest request)
        {
            ProfanityService service = Beast.GetImmediateService<ProfanityService>();
            Dalrovik.Platform.Coroutines.IReturnRoutine<Dalrovik.Beast.Profanity.FilterProfanityResponse> filterReq = service.FilterProfanity(request);
            yield return filterReq;

            Dalrovik.Beast.Profanity.FilterProfanityResponse resp = filterReq.Return.Value;
            // Profanity is judged by whether the service changed the text. For example, "hello"
            // returned as "hello" gives false, and any difference gives true. The comparison is an
            // ordinary string comparison, so a change in case or spacing also counts.
            yield return new Dalrovik.Platform.Coroutines.Return<bool>(resp.CleanedText != request.Text);
            yield break;
        }
        public struct Config
        {
            public int RequestRetryCount;
        }
    }
}
