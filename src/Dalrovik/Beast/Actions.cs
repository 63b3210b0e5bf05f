namespace Dalrovik.Beast
{
    /// <summary>
    /// Provides methods used for custom server action serialisation/deserialisation.
    /// </summary>
    public static class Actions
    {
        /// <summary>
        /// Mirror of Serialize; both go through JsonHelpers so custom action payloads round-trip
        /// with one encoding.
        /// </summary>
        public static T Deserialize<T>(byte[] data) where T : new()
        {
            return JsonHelpers.Deserialize<T>(data);
        }

        public static byte[] Serialize(object obj)
        {
            // The false flag is passed through unchanged; the analytics code passes true for its
            // raw JSON body.
            return JsonHelpers.Serialize(obj, false);
        }
    }
}
