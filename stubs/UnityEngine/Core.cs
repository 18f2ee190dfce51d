// Plain stand-in for the Unity engine's object model (Object, GameObject, Component,
// MonoBehaviour, Transform, RectTransform): only the members that src/ and host/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        [NonSerialized] internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The copy keeps the original's name in this stub; Unity appends "(Clone)" to it.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent) => Engine.Clone(original, parent);
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);
        public static void DontDestroyOnLoad(Object target) => Engine.kept.Add(target as GameObject ?? ((Component)target).gameObject);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = (Transform)Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            foreach (Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends no OnDisable in this stub, unlike Unity. Activating sends OnEnable to
        /// every behaviour under the object, as Unity does.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Wake(this, false);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = Attach((Component)Activator.CreateInstance(type));
            if (component is MonoBehaviour behaviour && activeInHierarchy) Engine.Enable(behaviour);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.go = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool awoken, started;
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parent;
        [NonSerialized] readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
