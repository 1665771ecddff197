/*
 * Checks the readable dump, a count line then one key: value line each in enumeration order, and
 * that IsTheSameAs ignores insertion order but notices a changed value.
 */
using System.Collections.Generic;
using Moon.Extensions;
using Xunit;

namespace UnityExtensions.Tests
{
    public class DictionaryExtensionTests
    {
        [Fact]
        public void ToReadableStringAndIsTheSameAs()
        {
            var data = new Dictionary<string, int> { ["a"] = 1, ["b"] = 2 };

            Assert.Equal("Count: 2\na: 1\nb: 2\n", DictionaryExtension.ToReadableString(data));
            Assert.True(data.IsTheSameAs(new Dictionary<string, int> { ["b"] = 2, ["a"] = 1 }));
            Assert.False(data.IsTheSameAs(new Dictionary<string, int> { ["a"] = 1, ["b"] = 3 }));
        }
    }
}
