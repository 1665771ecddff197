/*
 * Checks that DistinctBy keeps the first item of each key in source order, so blueberry and
 * avocado drop out.
 */
using Moon.Extensions;
using Xunit;

namespace UnityExtensions.Tests
{
    public class LinqExtensionsTests
    {
        [Fact]
        public void DistinctByKeepsFirstOfEachKey()
        {
            var fruit = new[] { "banana", "apple", "blueberry", "avocado", "cherry" };

            Assert.Equal(new[] { "banana", "apple", "cherry" }, LinqExtensions.DistinctBy(fruit, f => f[0]));
        }
    }
}
