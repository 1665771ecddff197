/*
 * Checks that TopologicalSort puts each item after its dependencies and how it treats a cycle.
 */
using System;
using System.Collections.Generic;
using Moon.Extensions;
using Xunit;

namespace UnityExtensions.Tests
{
    public class SortExtensionsTests
    {
        [Fact]
        public void TopologicalSortPutsDependenciesFirst()
        {
            var dependencies = new Dictionary<string, string[]> { ["a"] = new[] { "b" }, ["b"] = new[] { "c" }, ["c"] = new string[0] };

            // The repeated a appears once, after c and b.
            Assert.Equal(new[] { "c", "b", "a" }, new[] { "a", "c", "a" }.TopologicalSort(x => dependencies[x]));
        }

        [Fact]
        public void TopologicalSortCycle()
        {
            var dependencies = new Dictionary<string, string[]> { ["a"] = new[] { "b" }, ["b"] = new[] { "a" } };

            Assert.Throws<Exception>(() => new[] { "a" }.TopologicalSort(x => dependencies[x], throwOnCycle: true));
            // Without throwOnCycle the cycle a, b, a still yields each item once, b first.
            Assert.Equal(new[] { "b", "a" }, new[] { "a" }.TopologicalSort(x => dependencies[x]));
        }
    }
}
