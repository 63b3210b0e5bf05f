using System.Collections.Generic;

namespace BestHTTP.SocketIO.JsonEncoders
{
    /// <summary>
    /// Decoding and encoding of arguments list.
    /// </summary>
    public interface IJsonEncoder
    {
        /// <summary>
        /// Convert json string to an arguments list.
        /// </summary>
        List<object> Decode(string json);

        /// <summary>
        /// Convert an arguments list to string.
        /// </summary>
        string Encode(List<object> obj);
    }
}
