// A stand-in for the Unity engine: objects, components and transforms, with only the members that
// the library calls. World rotation and position are composed through the parents; the parents'
// scale is not applied.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class Component : Object
    {
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public GameObject gameObject { get; internal set; }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new();

        internal Transform() { }

        public Transform parent
        {
            get => _parent;
            set
            {
                // Reparenting here keeps localPosition and localRotation, so the world pose
                // follows the new parent; Unity's parent setter keeps the world pose and
                // recomputes the local values.
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        public Quaternion localRotation { get; set; } = new(0, 0, 0, 1);
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new(1, 1, 1);

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> _components = new();
        bool _active = true;
        internal Scene movedTo;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>(new Transform());
        }

        public Transform transform { get; }

        public Scene scene
        {
            get
            {
                var root = transform;
                while (root.parent != null)
                    root = root.parent;
                // An object never moved to a scene gives a default Scene here, whereas in Unity a
                // new GameObject already belongs to the active scene.
                return root.gameObject.movedTo;
            }
        }

        public void SetActive(bool value) => _active = value;

        public T AddComponent<T>() where T : Component, new() => AddComponent(new T());

        T AddComponent<T>(T component) where T : Component
        {
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        /// <summary>This object's components of type T and then its children's, depth first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive) =>
            GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!_active && !includeInactive)
                return;
            found.AddRange(_components.OfType<T>());
            foreach (var child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }
    }
}
