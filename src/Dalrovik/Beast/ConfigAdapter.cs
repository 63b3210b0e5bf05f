/*
 * Fetches a named config for a service through the ConfigService. It returns the bytes decoded as
 * a UTF-8 string, or deserialized from JSON into a caller-supplied type. Both public methods wrap
 * a coroutine in a MethodRoutine and pass it to ServiceViaBeast; the typed version runs the string
 * version first. Results are cached per adapter under the key 'service.config', and failures are
 * cached too, stored as null. The cache is checked only before the request, so two overlapping
 * calls for the same key both fetch and the later write wins.
 */
using System.Collections;
using System.Collections.Generic;

using Dalrovik.Platform.Coroutines;
using Dalrovik.Beast.Config;
using Dalrovik.Beast.Internal;

namespace Dalrovik.Beast
{
    /*
     *  Returns string if available
     */
    public class ConfigAdapter : BeastContainer
    {
        public ConfigAdapter(Beast beast)
        {
            Beast = beast;
            cache = new Dictionary<string, string>();
        }

        public IReturnRoutine<T> GetConfig<T>(string serviceName, string configName, T container) where T : new()
        {
            return ServiceViaBeast<MethodRoutine<T>>(new MethodRoutine<T> (doGetConfig (serviceName, configName, container)));
        }

        public IReturnRoutine<string> GetConfig(string serviceName, string configName)
        {
            return ServiceViaBeast<MethodRoutine<string>>(new MethodRoutine<string>(doGetConfig (serviceName, configName)));
        }

        /// <summary>
        /// A null string means no config, a failed request or a failed decode; in that case the
        /// caller's object is returned unchanged as the default. Otherwise the JSON is deserialized
        /// into a new T.
        /// </summary>
        IEnumerator doGetConfig<T>(string serviceName, string configName, T defaultConfig) where T : new()
        {
            var routine = new MethodRoutine<string>(doGetConfig(serviceName, configName));
            yield return routine;
            if (routine.Return.Value != null) {
                yield return new Return<T>(JsonHelpers.Deserialize<T>(routine.Return.Value));
            } else {
                yield return new Return<T>(defaultConfig);
            }
            yield break;
        }

        IEnumerator doGetConfig(string serviceName, string configName)
        {
            System.String key = string.Format("{0}.{1}", serviceName, configName);
            if (cache.ContainsKey(key) == false)
            {
                Dalrovik.Beast.Config.GetConfigRequest request = new Dalrovik.Beast.Config.GetConfigRequest(3, serviceName, configName);
                
                var iReturnRoutine = Beast.GetImmediateService<ConfigService>().GetConfig(request);
                
                bool success = true;

                var routine = new ExceptionRoutine(iReturnRoutine);
                // The handler logs the exception and clears success, which stops the code below
                // from reading the Return of a failed routine.
                routine.Catch<System.Exception>((e) =>
                                                {
                                                    Beast.Environment.Logger.NonCriticalException(e, "ConfigAdapter/GetConfig", "service={0}", serviceName);
                                                    success = false;
                                                });

                yield return routine;
                if (success && iReturnRoutine.Return.Value.Config != null)
                {
                    // - Attempt to set the value in the cache. This could fail if the serialised object has 
                    //   a format different to the one we're using in the code.
                    try
                    {
                        // Only a successful request with non-null Config bytes is decoded; every
                        // other path below stores null.
                        cache[key] = Dalrovik.Beast.JsonHelpers.Utf8NoBom.GetString(iReturnRoutine.Return.Value.Config);
                    }
                    catch (System.Exception e)
                    {
                        Beast.Environment.Logger.NonCriticalException(e,
                                                                      "ConfigAdapter/GetConfig.Parse",
                                                                      "service={0}",
                                                                      serviceName);

                        cache[key] = null;
                    }
                }
                else
                {
                    // Storing null caches the failure, so the next call for this key returns null
                    // without asking the service again.
                    cache[key] = null;
                }
            }
                        
            yield return new Return<string>(cache[key]);
        }
        
        
        private Dictionary<string, string> cache;
    }
}
