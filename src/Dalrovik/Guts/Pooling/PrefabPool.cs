/*
 * Unity component that pools instances of a prefab through Pool. Setup must run before Allocate or
 * Reclaim, because it builds the pool. Objects are made with Instantiate, and on each reset they
 * are parented under this component's GameObject before the caller's resetter runs.
 */
using System;
using UnityEngine;

namespace Dalrovik.Guts.Pooling
{
    public class PrefabPool : MonoBehaviour
    {
        public class Settings 
        {
            public GameObject    prefab;
            public int           size;
            public Action<GameObject>  resetter;
        }

        private Pool<GameObject> pool;

        public void Setup(Settings settings)
        {
            Func<GameObject> allocator = () => Instantiate<GameObject>(settings.prefab);
            Action<GameObject> resetter = delegate (GameObject value) 
            { 
                if (value != null) 
                { 
                    // Reparenting on every reset keeps idle pooled instances grouped under the
                    // pool object.
                    value.transform.parent = this.gameObject.transform;
                    settings.resetter(value);
                }
            };

            this.pool = new Pool<GameObject>(settings.size, allocator, resetter);
        }

        public GameObject Allocate()
        {
            return this.pool.Allocate();
        }

        public void Reclaim(GameObject value)
        {
            this.pool.Reclaim(value);
        }
    }
}
