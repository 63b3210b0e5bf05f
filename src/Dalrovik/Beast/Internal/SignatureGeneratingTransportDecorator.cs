/*
 * A Thrift transport that passes every call through to a wrapped transport and feeds a SHA-1
 * hasher with either the bytes read or the bytes written, depending on onRead. Calls go in the
 * order Begin with the leading bytes, then stream traffic, then End with the trailing bytes, which
 * returns the digest. Each instance has one hasher and so produces one signature.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Thrift.Transport;

namespace Dalrovik.Beast.Internal
{
	public class SignatureGeneratingTransportDecorator : TTransport
	{
		TTransport wrapped;

		private SHA1 hasher;
		private bool onRead;

		public SignatureGeneratingTransportDecorator(TTransport wrapped, bool onRead = false)
		{
			this.wrapped = wrapped;
			hasher = SHA1.Create();
			
			this.onRead = onRead;
		}
		
		public void Begin(byte[] b1)
		{
			// Must come before any hashed traffic so that these bytes lead the digest.
			hasher.TransformBlock(b1, 0, b1.Length, null, 0);
		}
		
		public byte[] End(byte[] b2)
		{
			hasher.TransformFinalBlock(b2, 0, b2.Length);
			// Hash is only valid after TransformFinalBlock.
			return hasher.Hash;
		}
		
        public override bool IsOpen
        {
            get
            {
                return wrapped.IsOpen;
            }
        }

        public override void Open()
        {
            wrapped.Open();
        }

        public override void Close()
        {
            wrapped.Close();
        }

        public override int Read(byte[] buf, int off, int len)
        {
			int read = wrapped.Read(buf, off, len);
			
			if (onRead)
			{
				// Hashes only the bytes actually read, which can be fewer than len.
				int hashed = hasher.TransformBlock(buf, off, read, null, 0);
				
				if(hashed != read)
				{
					throw new InvalidOperationException("did not transform enough bytes to hasher");
				}
			}
			
			return read;
        }

        public override void Write(byte[] buf, int off, int len)
        {
            // The bytes are written first and then hashed.
            wrapped.Write(buf, off, len);
			
			if (!onRead)
			{
				int hashed = hasher.TransformBlock(buf, off, len, null, 0);

				if (hashed != len)
				{
					throw new InvalidOperationException("did not transform enough bytes to hasher");
				}
			}
        }

		public override void Flush()
		{
			wrapped.Flush();
		}

		public override IAsyncResult BeginFlush(AsyncCallback callback, Object state)
		{
			return wrapped.BeginFlush(callback, state);
		}

		public override void EndFlush(IAsyncResult asyncResult)
		{
			wrapped.EndFlush(asyncResult);
		}
		
		/// <summary>
		/// Disposing the decorator leaves both the wrapped transport and the hasher untouched.
		/// </summary>
		protected override void Dispose (bool disposing)
		{			
		}
	}
}
