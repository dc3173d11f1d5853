/*
 * Keeps one GameObjectSyncPool per key of type T, each on its own child GameObject, so callers can
 * get and return pooled objects by key. Subclasses describe their pools through the two abstract
 * methods, and Awake builds and configures a pool for each described element when initOnAwake is
 * set. Pools can also be added at runtime with AddPool. That call must come before GetPool,
 * GetObject or keyed ReturnObject for the same key, which otherwise log a warning and return null
 * or false. ReturnObject without a key asks each pool in turn whether it owns the object.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BridaFen.Common.ObjectPool.Sync
{
    public abstract class TypedGameObjectSyncPool<T> : MonoBehaviour
    {
        [SerializeField]
        bool initOnAwake;

        /// <summary>
        /// Awake reads indices 0 to this count minus one from getEditorElementAt.
        /// </summary>
        protected abstract int editorElementCount();

        protected abstract EditorTypedGameObjectPoolElement getEditorElementAt(int index);

        /// <summary>
        /// Maps each key to the pool created for it by AddPool.
        /// </summary>
        Dictionary<T, GameObjectSyncPool> pools = new Dictionary<T, GameObjectSyncPool>();


        void Awake()
        {
            if (!initOnAwake)
                return;

            for (int i = 0 ; i < editorElementCount() ; i++)
            {
                var element = getEditorElementAt(i);
                // If two elements share a type, AddPool hands back the first pool, so the later
                // element's prefab is ignored while its capacity and flags overwrite the earlier
                // ones.
                var pool = AddPool(element.type, element.prefab);
                pool.AutoIncreasePool = element.autoIncrease;
                pool.Capacity = element.initCount;

                if (element.autoInit)
                    pool.InitPool();
            }
        }


        public GameObjectSyncPool AddPool(T type, GameObject prefab)
        {
            // Adding an existing key creates nothing and returns the pool made first, with its
            // original prefab.
            if (!pools.ContainsKey(type))
            {
                var holder = new GameObject();
                // Parenting the holder keeps every pool's objects grouped under this component.
                holder.transform.parent = transform;

                var pool = holder.AddComponent<GameObjectSyncPool>();
                // Setting a component's name renames its GameObject, so a key Fire gives a holder
                // called -[Pool]Fire.
                pool.name = "-[Pool]" + type.ToString();
                pool.Prefab = prefab;

                pools.Add(type, pool);
            }

            return pools[type];
        }


        public void InitAllPools()
        {
            foreach (var key in pools.Keys)
            {
                pools[key].InitPool();
            }
        }


        public void InitAllPools(int max)
        {
            foreach (var key in pools.Keys)
            {
                pools[key].InitPool(max);
            }
        }


        public bool Contains(T type)
        {
            return pools.ContainsKey(type);
        }


        public bool IsFromThisPool(GameObject obj)
        {
            foreach (var key in pools.Keys)
            {
                if (pools[key].IsFromThisPool(obj))
                    return true;
            }

            return false;
        }


        public GameObjectSyncPool GetPool(T type)
        {
            if (pools.ContainsKey(type))
                return pools[type];

            Debug.LogWarning(">>>TypedGameObjectSyncPool<" + typeof(T).Name + ">.GetPool:: Pool for [" + type + "] does not exist. Please call AddPool first.");
            return null;
        }


        public GameObject GetObject(T type)
        {
            if (pools.ContainsKey(type))
                return pools[type].GetObject();

            Debug.LogWarning(">>>TypedGameObjectSyncPool<" + typeof(T).Name + ">.GetObject:: Pool for [" + type + "] does not exist. Please call AddPool first.");
            return null;
        }


        public bool ReturnObject(T type, GameObject usedObject)
        {
            if (pools.ContainsKey(type))
                return pools[type].ReturnObject(usedObject);

            Debug.LogWarning(">>>TypedGameObjectSyncPool<" + typeof(T).Name + ">.ReturnObject:: Pool for [" + type + "] does not exist. Please call AddPool first.");
            return false;
        }


        public bool ReturnObject(GameObject usedObject)
        {
            foreach (var key in pools.Keys)
            {
                var pool = pools[key];

                // The first pool that claims the object takes it, and the dictionary's enumeration
                // order decides which pool is asked first.
                if (pool.IsFromThisPool(usedObject))
                    return pool.ReturnObject(usedObject);
            }

            Debug.LogWarning(">>>TypedGameObjectSyncPool<" + typeof(T).Name + ">.ReturnObject:: The given object is not from any pools");
            return false;
        }


        /// <summary>
        /// Inspector-side settings for one pool: its key, prefab, starting capacity, and whether
        /// Awake fills it and whether it may grow.
        /// </summary>
        protected class EditorTypedGameObjectPoolElement
        {
            public T type;
            public GameObject prefab;
            public int initCount;
            public bool autoInit;
            public bool autoIncrease;
        }
    }
}
