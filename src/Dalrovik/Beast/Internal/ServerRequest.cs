/*
 * Mutable holder for a server request's string Id, its raw byte payload and its PayloadFormat, all
 * set by the caller after construction.
 */
using Dalrovik.Beast.Core;

namespace Dalrovik.Beast.Internal
{
    internal class ServerRequest : IServerRequest
    {
        public ServerRequest()
        {
        }

        public string Id
        {
            get;
            set;
        }

        public byte[] Data
        {
            get;
            set;
        }

        public PayloadFormat PayloadFormat
        {
            get;
            set;
        }
    }
}
