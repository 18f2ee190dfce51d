// Plain stand-in for the Unity player loop and scene loading: scenes are builders registered by
// name (host/ registers them); one Frame call runs one frame. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;
        static bool building;

        public static string sceneName { get; private set; }
        public static bool quitRequested { get; internal set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;

        /// <summary>
        /// One frame: a scene asked for in the last frame is loaded, new components Start, the
        /// input is taken (as the EventSystem does, after Start), then Update, the tweens and
        /// the destroys asked for in this frame.
        /// </summary>
        public static void Frame(float deltaTime, Action input = null)
        {
            if (sceneToLoad != null) Load();
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour m in Running())
                if (!m.started && m.gameObject.activeInHierarchy) { m.started = true; Send(m, "Start"); }
            input?.Invoke();
            Input.NextFrame();
            foreach (MonoBehaviour m in Running())
                if (m.gameObject.activeInHierarchy) Send(m, "Update");
            DOTween.Step(deltaTime);
            foreach (Object obj in destroyQueue.ToList()) Remove(obj);
            destroyQueue.Clear();
        }

        // For tests: every object goes, as when the program starts anew.
        public static void Reset()
        {
            foreach (GameObject go in Roots()) Remove(go);
            destroyQueue.Clear();
            sceneToLoad = null;
            quitRequested = false;
        }

        static void Load()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject go in Roots().Where(g => !kept.Contains(g))) Remove(go);
            sceneName = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject go in Roots()) Wake(go, true);
        }

        static List<GameObject> Roots() => objects.Where(g => g.transform.parent is null).ToList();

        static List<MonoBehaviour> Running() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.awoken).ToList();

        internal static void Wake(GameObject go, bool onlyNew)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
                if (!(onlyNew && m.awoken)) Enable(m);
            for (int i = 0; i < go.transform.childCount; i++) Wake(go.transform.GetChild(i).gameObject, onlyNew);
        }

        internal static void Enable(MonoBehaviour m)
        {
            if (building) return;
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            Send(m, "OnEnable");
        }

        static void Send(MonoBehaviour m, string message)
        {
            var key = (m.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// Destroying sends neither OnDisable nor OnDestroy in this stub; Unity sends both to the
        /// destroyed behaviours.
        /// </summary>
        static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                for (int i = go.transform.childCount - 1; i >= 0; i--) Remove(go.transform.GetChild(i).gameObject);
                go.transform.SetParent(null);
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
                kept.Remove(go);
            }
            else ((Component)obj).gameObject.components.Remove((Component)obj);
            obj.destroyed = true;
        }

        // A copy of the whole object; its fields that referred into the original refer to the copy.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (var pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            copy.transform.SetParent(parent);
            Wake(copy, false);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform.GetType()) { active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            for (int i = 0; i < original.transform.childCount; i++)
                Copy(original.transform.GetChild(i).gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        // Serialized values only, as Unity copies them: runtime listeners and lists start anew.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    object value = f.GetValue(from);
                    if (typeof(Object).IsAssignableFrom(f.FieldType))
                        f.SetValue(to, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
                    else if (f.FieldType.IsValueType || f.FieldType == typeof(string))
                        f.SetValue(to, value);
                }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
