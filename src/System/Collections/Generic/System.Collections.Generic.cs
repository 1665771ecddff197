using System.Collections.Generic;

namespace System.Collections.Generic
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Checks before writing, so an existing value is never overwritten; a duplicate key
        /// returns false.
        /// </summary>
        public static bool TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> @this, TKey key, TValue value)
        {
            if (@this.ContainsKey(key))
                return false;
            @this[key] = value;
            return true;
        }

        /// <summary>
        /// Returns true when the key existed. When it was absent, it stores a new TValue, hands it
        /// out, and returns false.
        /// </summary>
        public static bool TryGetValueOrAddNew<TKey, TValue>(this Dictionary<TKey, TValue> @this, TKey key,
            out TValue value)
            where TValue : new()
        {
            if (@this.TryGetValue(key, out value!))
                return true;
            @this[key] = value = new TValue();
            return false;
        }

        /// <summary>Разделяет значение указанного <see cref="KeyValuePair{TKey,TValue}"/> на пару.</summary>
        /// <param name="kvp">Значение, которое необходимо разделить.</param>
        /// <param name="key">Значение <see cref="KeyValuePair{TKey,TValue}.Key"/> из <paramref name="kvp"/>.</param>
        /// <param name="value">Значение <see cref="KeyValuePair{TKey,TValue}.Value"/> из <paramref name="kvp"/>.</param>
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> kvp, out TKey key,
            out TValue value)
        {
            key = kvp.Key;
            value = kvp.Value;
        }
    }
}
