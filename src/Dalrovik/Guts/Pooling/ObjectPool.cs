/*
 * Pool whose objects are built with T's parameterless constructor and cleaned by the given
 * resetter.
 */
using System;

namespace Dalrovik.Guts.Pooling
{
    public class ObjectPool<T> : Pool<T>
        where T : class, new()
    {
        public ObjectPool(int size, Action<T> resetter) : 
            base (size, delegate { return new T(); }, resetter)
        { }
    }
}
