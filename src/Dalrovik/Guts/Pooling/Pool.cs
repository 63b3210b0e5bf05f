/*
 * Keeps reusable objects on a stack held in the free list, where indices below count hold
 * available objects and the slots above are null. The constructor fills the pool with size
 * objects. Allocate pops the top object or builds a new one when the pool is empty. Reclaim pushes
 * an object back and resets it, so pooled objects sit already reset.
 */
using System;
using System.Collections.Generic;

namespace Dalrovik.Guts.Pooling
{
    public class Pool<T>
        where T : class
    {
        private List<T>         free;
        private int             count;
        private Func<T>         allocator;
        private Action<T>       resetter;

        public Pool(int size, Func<T> allocator, Action<T> resetter)
        {
            this.free = new List<T>(size);
            this.count = 0;
            this.allocator = allocator;
            this.resetter = resetter;
            // preallocate our slots
            for(int i = 0; i < size; ++i)
            {
                // Null slots let Reclaim write by index until count reaches the list length.
                this.free.Add(null);
            }
            // preallocate our objects (avoiding an extra call to reset)
            for(int i = 0; i < size; ++i)
            {
                this.Reclaim(allocator());
            }
        }

        public T Allocate()
        {
            T collection = null;

            // With an empty stack the object comes from the allocator and is reset before use,
            // just as reclaimed ones are.
            if (this.count > 0)
            {
                this.count--;
                collection = free[count];
                free[count] = null;
            }

            if (collection == null)
            {
                collection = allocator();
                
                if(collection != null)
                {
                    resetter(collection);
                }
            }

            return collection;
        }

        public void Reclaim(T value)
        {
            if (value == null)
                return;

            // The list grows past its initial size when more objects come back than were handed
            // out, so the pool is unbounded.
            if (this.count < free.Count)
            {
                this.free[count] = value;
            }
            else
            {
                this.free.Add(value);
            }
            this.count++;

            resetter(value);
        }
    }
}
