/*
 * Stores nothing: Delete does nothing and both factories return null, so callers get no stream.
 */
using System.IO;
using Dalrovik.Platform;

namespace Dalrovik.Beast.Internal
{
	public class NullPersistenceStrategy : IPersistenceStrategy
	{
		public NullPersistenceStrategy()
		{
		}

		public void Delete()
		{
		}
		
		public StreamWriter CreateWriter()
		{
			return null;
		}
		
		public StreamReader CreateReader()
		{
			return null;
		}
	}
}
