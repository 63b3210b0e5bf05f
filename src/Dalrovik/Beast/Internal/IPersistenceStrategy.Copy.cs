/*
 * A store that can be deleted or opened as a text writer or reader.
 */
using System.IO;

namespace Dalrovik.Beast.Internal
{
    public interface IPersistenceStrategy
    {
        void Delete();
        
        StreamWriter CreateWriter();
        
        StreamReader CreateReader();
    }
}
