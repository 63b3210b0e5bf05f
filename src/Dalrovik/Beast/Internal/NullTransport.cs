using Thrift.Transport;
using System;

namespace Dalrovik.Beast.Internal {
    /// <summary>
    /// Transport that reports itself open and accepts open, close, flush and dispose as no-ops, but
    /// throws on any read or write.
    /// </summary>
    public class NullTransport : TTransport
    {
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public NullTransport()
            : base()
        {
        }

        /// <summary>
        /// Gets a value indicating whether this instance is open.
        /// </summary>
        public override bool IsOpen
        {
            get { return true;}
        }

        /// <summary>
        /// Opens the transport for communications.
        /// </summary>
        public override void Open() {}

        /// <summary>
        /// Closes the instance.
        /// </summary>
        public override void Close() {}

        /// <summary>
        /// Reading is not supported.
        /// </summary>
        /// <exception cref="InvalidOperationException"/>
        public override int Read(byte[] buf, int off, int len)
        {
            throw new InvalidOperationException("not supported");
        }

        /// <summary>
        /// Writing is not supported.
        /// </summary>
        /// <exception cref="InvalidOperationException"/>
        public override void Write(byte[] buf, int off, int len)
        {
            throw new InvalidOperationException("not supported");
        }

        /// <summary>
        /// Returns null; no callback is ever invoked.
        /// </summary>
        public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            return null;
        }

        /// <summary>
        /// Ends the flush operation.
        /// </summary>
        public override void EndFlush(IAsyncResult asyncResult)
        {}

        /// <summary>
        /// Disposes the transport.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected override void Dispose(Boolean disposing)
        {}
    }
}
