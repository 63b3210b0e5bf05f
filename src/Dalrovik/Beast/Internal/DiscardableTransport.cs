using System;
using Thrift;
using Thrift.Transport;

namespace Dalrovik.Beast.Internal
{
    /// <summary>
    /// Discardable transport (adds ability to dispose outside of bytes read)..
    /// </summary>
    public class DiscardableTransport: TTransport
    {
        /// <summary>
        /// Must be set before Read, Write or flush calls, which forward to it directly.
        /// </summary>
        TTransport realTransport;

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public DiscardableTransport()
            : base()
        {}

        /// <summary>
        /// Can be swapped between messages; disposing this wrapper never disposes the real
        /// transport.
        /// </summary>
        public TTransport Transport {
            get {
                return realTransport;
            }
            set {
                realTransport = value;
            }
        }
        
        /// <summary>
        /// Opens the transport for communications.
        /// </summary>
        public override void Open() {}
        
        /// <summary>
        /// Closes the instance.
        /// </summary>
        public override void Close()
        {}
        
        /// <summary>
        /// Gets a value indicating whether this instance is open.
        /// </summary>
        public override bool IsOpen
        {
            get { return true;}
        }
        
        /// <summary>
        /// Reads from the underlying transport.
        /// </summary>
        public override int Read(byte[] buf, int off, int len)
        {
            return realTransport.Read(buf, off, len);
        }
        
        /// <summary>
        /// Writes to the underlying transport.
        /// </summary>
        public override void Write(byte[] buf, int off, int len)
        {
            realTransport.Write(buf, off, len);
        }

        public override void Flush()
        {
            realTransport.Flush();
        }

        public override IAsyncResult BeginFlush(AsyncCallback callback, object state)
        {
            return realTransport.BeginFlush(callback, state);
        }

        public override void EndFlush(IAsyncResult asyncResult)
        {
            realTransport.EndFlush(asyncResult);
        }

        /// <summary>
        /// Disposes the transport.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected override void Dispose(bool disposing)
        {}
    }
}
