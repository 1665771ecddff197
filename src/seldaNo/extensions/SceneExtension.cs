/*
 * Searches components across all root objects of a scene, with the option of including inactive
 * ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace seldaNo.extensions
{
    public static class SceneExtension
    {
        /// <summary>
        /// IncludeInactive is passed to Unity's lookups as includeInactive true; the default,
        /// ExcludeInactive, passes false.
        /// </summary>
        public enum GetComponentMode
        {
            ExcludeInactive,
            IncludeInactive
        }

        public static List<T> GetComponentsInChildren<T>(this Scene scene, GetComponentMode mode = GetComponentMode.ExcludeInactive) where T : class
        {
            List<T> objs = new List<T>(32);
            foreach (var rootObject in scene.GetRootGameObjects())
            {
                // Results are added root by root, in the order GetRootGameObjects returns them.
                // Each root contributes its own matching components and those of its descendants.
                objs.AddRange(rootObject.GetComponentsInChildren<T>(mode == GetComponentMode.IncludeInactive));
            }

            return objs;
        }

        public static T GetComponentInChildren<T>(this Scene scene, GetComponentMode mode = GetComponentMode.ExcludeInactive) where T : class
        {
            foreach (var rootObject in scene.GetRootGameObjects())
            {
                var gotComp = rootObject.GetComponentInChildren<T>(mode == GetComponentMode.IncludeInactive);
                // Returns the first match from the first root that has one, and null if no root
                // has a match, including in a scene with no roots.
                if (gotComp != null)
                {
                    return gotComp;
                }
            }

            return null;
        }
    }
}
