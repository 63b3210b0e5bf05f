using Dalrovik.Platform.Social;

using Newtonsoft.Json;

#if !NO_GAMECENTER
namespace Dalrovik.Platform.GameCenter
{
    public sealed class Person : Social.Person
    {
        #region Constructor, Destructor

        public Person() { }

        #endregion // Constructor, Destructor

        #region Interface

        public override string ToString()
        {
            return string.Format("GameCenter.Person - PersonId: {0} | Alias: {1}", PersonId, Alias);
        }

        #endregion // Interface
    }
}
#endif // !NO_GAMECENTER
