/*
 * Formats a dictionary as readable text and compares two dictionaries by their key/value pairs.
 */
using System.Collections.Generic;
using System.Linq;

namespace Moon.Extensions
{
    public static class DictionaryExtension
    {
        public static string ToReadableString<TKey, TValue>(Dictionary<TKey, TValue> data)
        {
            // A "Count: n" header is followed by one "key: value" line per pair, so an empty
            // dictionary gives just "Count: 0" and a newline.
            return $"Count: {data.Count}\n{data.Aggregate(string.Empty, (current, kvp) => $"{current}{kvp.Key}: {kvp.Value}\n")}";
        }

        public static bool IsTheSameAs<TKey, TValue>(this Dictionary<TKey, TValue> left, Dictionary<TKey, TValue> right)
        {
            // Keys are unique, so equal counts plus no left pair missing from right means both
            // hold the same pairs.
            return left.Count == right.Count && !left.Except(right).Any();
        }
    }
}
