// A stand-in for the Unity engine: scenes hold the root objects moved into them, in the order moved.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly List<GameObject> moved;

        internal Scene(string name)
        {
            this.name = name;
            moved = new List<GameObject>();
        }

        public string name { get; }

        public GameObject[] GetRootGameObjects() => moved.Where(o => o.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        public static Scene CreateScene(string name) => new(name);

        public static void MoveGameObjectToScene(GameObject gameObject, Scene scene)
        {
            gameObject.movedTo.moved?.Remove(gameObject);
            gameObject.movedTo = scene;
            scene.moved.Add(gameObject);
        }
    }
}
