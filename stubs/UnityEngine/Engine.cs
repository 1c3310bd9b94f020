// Stand-in for the Unity engine's services and built-in components: Time, Input, Application,
// PlayerPrefs (kept in PlayerPrefs.txt), Physics, Rigidbody, SphereCollider, AudioSource and the
// rest that the scripts touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static float time;
    }

    public enum KeyCode { Alpha0 = 48 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>The host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Screen
    {
        public static int sleepTimeout = -2;
    }

    public class Material : Object { }
    public class Texture2D : Object { }
    public class Sprite : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Application
    {
        /// <summary>The scene is replaced at the end of the current frame.</summary>
        public static void LoadLevel(int index) => SceneManager.pending = index;
        /// <summary>
        /// This stub only prints the address to the console, whereas Unity's OpenURL hands it to
        /// the system's browser or app.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> prefs = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// Every change rewrites the whole file at once, whereas Unity keeps changes in memory and
        /// writes them on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, string value) { prefs[key] = value; Save(); }
        static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static int GetInt(string key, int defaultValue = 0) =>
            prefs.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            prefs.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) { prefs.Remove(key); Save(); }
        public static void DeleteAll() { prefs.Clear(); Save(); }
    }

    public static class LayerMask
    {
        // The project's layers: Unity's built-in ones, then its own from 8 on.
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "TrafficCar" };
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }

    public static class Physics
    {
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            SceneManager.Colliders().Any(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Vector3.Distance(c.transform.position, position) <= radius + c.radius);
    }

    public enum RigidbodyConstraints { None = 0 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public class MeshRenderer : Behaviour { }
    public class Camera : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity's, which turns false once a non-looping
        /// clip ends; this stub has no clip at all.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Editor drawing: does nothing in play.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
