/*
 * Stores objects in a Hashtable under keys made by joining string parts. Reading through the
 * indexer or Get hands the value out once and removes it, while Peek reads without removing. Set
 * with no key parts makes up a unique key and returns it, so the caller can fetch the value later.
 */
using System.Collections.Generic;
using System.Collections;

namespace Smis.Core
{
    public class ObjectCache
    {
        private int counter = 0;
        private Hashtable cache;

        public ObjectCache()
        {
            counter = 0;
            cache = new Hashtable();
        }

        public object this[string key]
        {
            set
            {
                cache[key] = value;
            }
            get
            {
                // A read takes the entry out, so a second read of the same key returns null.
                if (cache.ContainsKey(key))
                {
                    object value = cache[key];
                    cache.Remove(key);
                    return value;
                }
                else return null;
            }
        }

        public string CombineKey(params string[] keys)
        {
            // With no parts, keys such as "<null1>" and "<null2>" are made from a counter that is
            // increased under a lock, so concurrent calls still get distinct keys.
            if (keys.Length < 1)
            {
                lock (this)
                {
                    counter++;
                    return "<null" + counter.ToString() + ">";
                }
            }

            string lastKey = null;
            // Parts are joined with no separator, so ("ab", "c") and ("a", "bc") name the same
            // entry.
            foreach (string key in keys)
            {
                if (lastKey == null) lastKey = key;
                else lastKey += key;
            }
            return lastKey;
        }
        public object Get(params string[] keys)
        {
            // Get, Peek and Remove return null or do nothing when given no parts, rather than
            // generating a new key.
            if (keys.Length < 1) return null;
            string lastKey = CombineKey(keys);

            if (cache.ContainsKey(lastKey))
            {
                object value = cache[lastKey];
                cache.Remove(lastKey);
                return value;
            }
            else return null;
        }
        public object Peek(params string[] keys)
        {
            if (keys.Length < 1) return null;
            string lastKey = CombineKey(keys);
            // A missing key reads as null from the Hashtable, which is the same result as a stored
            // null value.
            return cache[lastKey];
        }
        public string Set(object value, params string[] keys)
        {
            string lastKey = CombineKey(keys);
            this[lastKey] = value;
            return lastKey;
        }
        public void Remove(params string[] keys)
        {
            if (keys.Length > 0)
            {
                cache.Remove(CombineKey(keys));
            }
        }

        public ICollection Keys
        {
            get
            {
                return cache.Keys;
            }
        }
    }
}
