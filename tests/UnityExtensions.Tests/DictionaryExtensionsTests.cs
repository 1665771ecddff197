/*
 * Checks TryAdd keeping an existing value, lookup that stores a new value on a miss, and pair
 * deconstruction.
 */
using System.Collections.Generic;
using Xunit;

namespace UnityExtensions.Tests
{
    public class DictionaryExtensionsTests
    {
        [Fact]
        public void TryAddKeepsTheOldValue()
        {
            var data = new Dictionary<string, int> { ["a"] = 1 };

            // Called statically because data.TryAdd would bind to Dictionary's own TryAdd, since
            // instance methods take precedence over extensions.
            Assert.False(DictionaryExtensions.TryAdd(data, "a", 2));
            Assert.True(DictionaryExtensions.TryAdd(data, "b", 3));
            Assert.Equal(new Dictionary<string, int> { ["a"] = 1, ["b"] = 3 }, data);
        }

        [Fact]
        public void TryGetValueOrAddNew()
        {
            var data = new Dictionary<string, List<int>>();

            Assert.False(data.TryGetValueOrAddNew("a", out var added));
            Assert.True(data.TryGetValueOrAddNew("a", out var found));
            // The miss stores a new list and hands it out; the hit returns that same instance.
            Assert.Same(added, found);
            Assert.Same(added, data["a"]);
        }

        [Fact]
        public void Deconstruct()
        {
            DictionaryExtensions.Deconstruct(new KeyValuePair<string, int>("a", 1), out var key, out var value);

            Assert.Equal(("a", 1), (key, value));
        }
    }
}
