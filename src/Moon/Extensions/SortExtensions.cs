/*
 * Orders items so that each comes after its dependencies. It does this with a depth-first search
 * that appends an item only after all of its dependencies have been appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Moon.Extensions
{
    public static class SortExtensions
    {
        public static IEnumerable<T> TopologicalSort<T>(this IEnumerable<T> source,
            Func<T, IEnumerable<T>> dependencies, bool throwOnCycle = false)
        {
            var sorted = new List<T>();
            var visited = new HashSet<T>();

            foreach (var item in source)
            {
                Visit(item, visited, sorted, dependencies, throwOnCycle);
            }

            // The list is built eagerly, and it also includes dependencies that were not in
            // source.
            return sorted;
        }

        private static void Visit<T>(T item, HashSet<T> visited, ICollection<T> sorted, Func<T, IEnumerable<T>> dependencies, bool throwOnCycle)
        {
            // An item that was seen before but is not yet in sorted is still on the current path,
            // which means a cycle. For A→B→A, revisiting A throws when throwOnCycle is set;
            // otherwise the revisit is skipped.
            if (!visited.Add(item))
            {
                if (throwOnCycle && !sorted.Contains(item))
                    throw new Exception("Cyclic dependency found.");
            }
            else
            {
                foreach (var dep in dependencies(item))
                {
                    Visit(dep, visited, sorted, dependencies, throwOnCycle);
                }

                sorted.Add(item);
            }
        }
    }
}
