using Dalrovik.Platform.Social;

using Newtonsoft.Json;

#if !NO_FACEBOOK
namespace Dalrovik.Platform.Facebook
{
    public sealed class Person : Social.Person
    {
        [JsonProperty("4")]
        public string FirstName { get; private set; }
        
        [JsonProperty("5")]
        public string LastName { get; private set; }

        public override string ToString()
        {
            return string.Format("Facebook.Person - ID: {0} | Alias: {1} | First: {2} | Last: {3}",
                                 PersonId, 
                                 Alias, 
                                 FirstName, 
                                 LastName
                );
        }
    }
}
#endif // !NO_FACEBOOK
