using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms {
    /// <summary>
    /// Keyed cache with a fixed capacity. When full, adding a new key evicts the entry whose value
    /// has been read the fewest times. All public members lock on a private object, so the instance
    /// can be shared across threads.
    /// </summary>
    public class Cache<TKey, TValue> {

        public const int DEFAULT_CAPACITY = 10;
        public const int MIN_CAPACITY = 1;

        /// <summary>
        /// Data store of the cache
        /// </summary>
        Dictionary<TKey, CachedItem<TValue>> cache;
        /// <summary>
        /// Capacity of the cache
        /// </summary>
        int capacity;

        public Cache()
            : this(DEFAULT_CAPACITY) {
        }

        private object lockObj = new object();

        public Cache(int capacity) {
            // A capacity of zero or below is raised to MIN_CAPACITY. For example, new Cache(0)
            // holds one entry and new Cache(-5) also holds one.
            this.capacity = Math.Max(capacity, MIN_CAPACITY);
            this.cache = new Dictionary<TKey, CachedItem<TValue>>(this.capacity);
        }

        /// <summary>
        /// Capacity of the cache.
        /// </summary>
        public int Capacity {
            get {
                return this.capacity;
            }
        }

        /// <summary>
        /// Put value to the cache.
        /// </summary>
        /// <param name="key">Key to the value, can not be null.</param>
        /// <param name="value">Value, can be null.</param>
        public void Put(TKey key, TValue value) {
            Debug.Assert(key != null);
            lock (lockObj) {
                // Removing an existing key first means a re-put replaces the value and resets its
                // access count to zero. It also keeps the key from counting against capacity
                // twice.
                if (cache.ContainsKey(key)) {
                    cache.Remove(key);
                }
                // Recycle runs only when the cache is full, so the count never goes past capacity
                // after the Add below.
                if (cache.Count >= capacity) {
                    Recycle();
                }
                cache.Add(key, new CachedItem<TValue>(value));
            }
        }

        /// <summary>
        /// Get value from the cache.
        /// </summary>
        /// <param name="key">Key, can not be null</param>
        /// <returns>Vallue with the key, null if no value in the cache.</returns>
        public TValue Get(TKey key) {
            Debug.Assert(key != null);
            TValue result = default(TValue);
            lock (lockObj) {
                // A missing key returns default(TValue), which for value types cannot be told
                // apart from a stored default.
                if (cache.ContainsKey(key)) {
                    // Reading Value increments the access count, so every successful Get makes the
                    // entry less likely to be evicted.
                    result = cache[key].Value;
                }
            }
            return result;
        }

        public void Clear() {
            lock (lockObj) {
                cache.Clear();
            }
        }

        /// <summary>
        /// This method is called to recycle some cache entries when the cache size is full.
        /// User can inherit this class and overwrite this method to change the recycle policy.
        /// Default policy is to find out the entry which is accessed least times and remove it from
        /// the cache.
        /// </summary>
        internal virtual void Recycle() {
            // The first entry with the strictly lowest count wins, so ties go to whichever entry
            // the dictionary enumerates first.
            int count = Int32.MaxValue;
            TKey keyToRemove = default(TKey);
            foreach (KeyValuePair<TKey, CachedItem<TValue>> item in cache) {
                int c = item.Value.AccessCount;
                if (c < count) {
                    count = c;
                    keyToRemove = item.Key;
                }
            }
            // With a value-type TKey, default(TKey) is never null, so the removal always runs.
            if (null != keyToRemove) {
                cache.Remove(keyToRemove);
            }
        }
    }

    /// <summary>
    /// Store a cached value
    /// </summary>
    internal class CachedItem<TValue> {
        TValue value;

        /// <summary>
        /// Access counter
        /// </summary>
        int accessCount;

        internal CachedItem(TValue value) {
            this.value = value;
            accessCount = 0;
        }

        /// <summary>
        /// Get the cached value. This call increases the access count of the
        /// item.
        /// </summary>
        internal TValue Value {
            get {
                accessCount++;
                return this.value;
            }
        }

        /// <summary>
        /// Number of times the cached value was accessed.
        /// Each read of Value increases the counter.
        /// </summary>
        internal int AccessCount {
            get {
                return accessCount;
            }
        }
    }
}
