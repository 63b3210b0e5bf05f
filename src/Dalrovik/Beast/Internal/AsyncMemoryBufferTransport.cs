using System;
using Thrift.Transport;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// In-memory transport based on TMemoryBuffer whose asynchronous flush does nothing.
    /// </summary>
    public class AsyncMemoryBufferTransport : TMemoryBuffer
    {
        /// <summary>
        /// Constructs an async memory buffer.
        /// </summary>
        public AsyncMemoryBufferTransport()
        {}

        /// <summary>
        /// Constructs async Memory buffer, but uses the provided byte[] as its internal buffer
        /// </summary>
        public AsyncMemoryBufferTransport(byte[] d)
            : base(d)
        {}

        /// <summary>
        /// Returns null, so callers must not wait on or pass the result expecting a real async
        /// handle.
        /// </summary>
        public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            return null;
        }

        public override void EndFlush(IAsyncResult asyncResult)
        {}
    }
}
