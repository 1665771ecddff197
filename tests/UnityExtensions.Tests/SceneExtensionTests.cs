/*
 * Checks searching a scene's roots for components, with one marked child under an inactive object
 * and one under an active root, in both modes and for a type that no object has.
 */
using seldaNo.extensions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static seldaNo.extensions.SceneExtension;

namespace UnityExtensions.Tests
{
    public class SceneExtensionTests
    {
        class Unused : Component { }

        [Fact]
        public void FindsComponentsAcrossRoots()
        {
            var scene = SceneManager.CreateScene("Main");
            GameObject first = new("First"), hidden = new("Hidden"), second = new("Second"), shown = new("Shown");
            hidden.transform.parent = first.transform;
            shown.transform.parent = second.transform;
            hidden.SetActive(false);
            var hiddenMarker = hidden.AddComponent<Marker>();
            var shownMarker = shown.AddComponent<Marker>();
            SceneManager.MoveGameObjectToScene(first, scene);
            SceneManager.MoveGameObjectToScene(second, scene);

            // The expected order follows the roots as they were moved, First before Second, so
            // with inactive objects included the hidden marker comes first.
            Assert.Equal(new[] { shownMarker }, scene.GetComponentsInChildren<Marker>());
            Assert.Equal(new[] { hiddenMarker, shownMarker }, scene.GetComponentsInChildren<Marker>(GetComponentMode.IncludeInactive));
            Assert.Same(shownMarker, scene.GetComponentInChildren<Marker>());
            Assert.Null(scene.GetComponentInChildren<Unused>(GetComponentMode.IncludeInactive));
        }
    }
}
