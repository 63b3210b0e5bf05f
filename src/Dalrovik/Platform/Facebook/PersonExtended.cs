using System.Collections.Generic;

using Newtonsoft.Json;

#if !NO_FACEBOOK
namespace Dalrovik.Platform.Facebook
{
    public sealed class PersonExtended
    {
        [JsonProperty("data")]
        public Dictionary<string, string> Data = new Dictionary<string, string>();
    }
}
#endif // !NO_FACEBOOK
