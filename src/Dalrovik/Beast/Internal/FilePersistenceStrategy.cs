/*
 * Persists to one named file through the Beast's storage, using the filename given at construction
 * for every operation.
 */
using System.IO;
using Dalrovik.Beast.Games;
using UnityEngine;

namespace Dalrovik.Beast.Internal {
    public class FilePersistenceStrategy : IPersistenceStrategy {

        private readonly string filename;
        protected Beast beast;
        
        public FilePersistenceStrategy(Beast beast, string filename) {
            this.filename = filename;
            this.beast = beast;
        }

        public void Delete() {
            beast.Storage.TryDeleteFile(filename);
        }

        public StreamWriter CreateWriter() {
            return beast.Storage.GetWriter(filename);
        }

        public StreamReader CreateReader() {
            StreamReader reader;

            // A missing file yields a null reader instead of an exception, so callers must check
            // for null; other storage exceptions still propagate.
            try {
                reader = beast.Storage.GetReader(filename);
            }
            catch (FileNotFoundException) {
                reader = null;
            }
            
            return reader;
        }
        
    }
}
