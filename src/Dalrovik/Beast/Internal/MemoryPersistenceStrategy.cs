/*
 * Keeps persisted text in one in-memory stream, handing out writers and readers whose disposal
 * leaves that stream open for reuse. Each writer truncates the stream first, and each reader
 * rewinds it.
 */
using System.IO;
using Dalrovik.Platform;

namespace Dalrovik.Beast.Internal
{
	public class MemoryPersistenceStrategy : IPersistenceStrategy
	{
		public MemoryStream stream;
		
		public MemoryPersistenceStrategy()
		{
			stream = new MemoryStream();
		}

		public void Delete()
		{
			stream.SetLength(0);
		}
		
		public StreamWriter CreateWriter()
		{
			stream.SetLength(0);
			return new IgnoreDisposeStreamWriter(stream);
		}
		
		public StreamReader CreateReader()
		{
            if (stream.Length == 0)
            {
                // An empty stream, whether never written or cleared by Delete, yields null, so
                // callers must check.
                return null;
            }

            stream.Seek(0, SeekOrigin.Begin);
			return new IgnoreDisposeStreamReader(stream);
		}
		
		public class IgnoreDisposeStreamWriter : StreamWriter
		{
			public IgnoreDisposeStreamWriter(Stream stream)
				: base(stream)
			{
			}

			protected override void Dispose(bool disposing)
			{
				// Flushing without calling base disposal pushes buffered text into the stream but
				// keeps it open.
				Flush();
			}
			
			public override void Close()
			{
			}
		}
		
		public class IgnoreDisposeStreamReader : StreamReader
		{
			public IgnoreDisposeStreamReader(Stream stream)
				: base(stream)
			{
			}

			protected override void Dispose(bool disposing)
			{
			}
			
			public override void Close()
			{
			}
		}
	}
}
