// Plain stand-in for the rest of the Unity engine API that src/ calls: math, time, input,
// PlayerPrefs, Application, Debug, attributes, assets, audio and the components with no
// renderer behind them here (Animator, ParticleSystem, CanvasGroup do nothing you can see).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Random
    {
        /// <summary>
        /// Seeding gives System.Random's sequence, not the one Unity's own generator produces for
        /// the same seed.
        /// </summary>
        static System.Random rng = new System.Random();
        // For tests: makes the rolls that follow repeatable.
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => rng.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Unity opens the URL in a browser; this stub only prints it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        /// <summary>
        /// Unity closes the player here; this stub prints and sets a flag, and the process keeps
        /// running.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quitRequested = true;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        // host/ and tests: the key goes down in the frame that follows.
        public static void Press(KeyCode key) => pressed.Add(key);

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    /// <summary>
    /// Kept in a file, as on a phone: PLAYERPREFS_FILE names it, else it lies in the user's local
    /// application data folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "princess-quiz", "playerprefs.txt");

        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
        /// <summary>
        /// Unity writes prefs to disk only on Save or quit; this stub rewrites the whole file on
        /// every SetInt and DeleteAll.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public class TextAsset : Object
    {
        readonly string text;
        public TextAsset(string text) { this.text = text; }
        public byte[] bytes => Encoding.UTF8.GetBytes(text);
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public void SetTextureOffset(string propertyName, Vector2 offset) { }
    }

    public class ParticleSystem : Component
    {
        public float time;
        public void Play() { }
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) { }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    // Prints the name of each clip it plays.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public void Play() => Console.WriteLine("Music: " + clip.name + (loop ? " (loop)" : ""));
        public void PlayOneShot(AudioClip sound) => Console.WriteLine("Sound: " + sound.name);
    }
}
