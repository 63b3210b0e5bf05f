/*
 * Abstracts a persistence target: deleting it and opening a writer or reader on it.
 */
using System.IO;
using Dalrovik.Beast.Games;
using UnityEngine;

namespace Dalrovik.Beast.Internal {
    public interface IPersistenceStrategy {
        void Delete();
        StreamWriter CreateWriter();
        StreamReader CreateReader();
    }
}
