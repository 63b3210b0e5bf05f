/*
 * A service object reference holds three strings: a service name, a tag and an id. Static helpers
 * build colon-joined ids and read dictionaries with a fallback value, and an extension method
 * scans a list of refs for the first one that a converter accepts.
 */
using System.Collections.Generic;

using System;
using System.Linq;
using Dalrovik.Beast.Core;

namespace Dalrovik.Beast.Core
{
    public partial class ServiceObjectRef
    {
        public string ServiceName { get; set; }
        public string Tag { get; set; }
        public string Id { get; set; }

        /// <summary>
        /// Null arguments are dropped before joining, so EncodeId("a", null, "b") gives "a:b".
        /// </summary>
        public static string EncodeId(params string[] args)
        {
            var nonNullArgs = args.Where(s => s != null).ToList();
            return string.Join(":", nonNullArgs.ToArray());
        }

        public static T SafeGet<T>(IDictionary<string, T> dict, string key, T defaultValue)
        {
            T value;
            return (!dict.TryGetValue(key, out value)) ? defaultValue : value;
        }
    }
}

namespace Dalrovik.Beast
{
    public static class ServiceObjectRefsExtensions
    {
        public static T FindFirst<T>(this List<ServiceObjectRef> refs,
                                     Func<ServiceObjectRef, T> refOrNil)
        {
            foreach (var @ref in refs)
            {
                var maybeFound = refOrNil(@ref);
                if (maybeFound != null)
                {
                    return maybeFound;
                }
            }
            return default(T);
        }
    }
}
