// Stand-in for the Unity engine's small types and services: time, input, saved preferences,
// screen, assets (name only), audio sources, physics messages and logging.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        static KeyCode pressed, down;

        /// <summary>The host presses a key: GetKeyDown answers true for it during the next frame.</summary>
        public static void Press(KeyCode key) { pressed = key; }

        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && down == key; }

        internal static void NextFrame()
        {
            down = pressed;
            pressed = KeyCode.None;
        }
    }

    /// <summary>Integer preferences kept in a plain text file, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, int> values;

        /// <summary>The host picks the file that holds the preferences.</summary>
        public static void Open(string file)
        {
            path = file;
            values = null;
        }

        public static IDictionary<string, int> All
        {
            get
            {
                if (values == null)
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return All.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Each SetInt writes the whole file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            All[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            All.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;

        /// <summary>There is no display here, so the resolution is not kept.</summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        /// <summary>
        /// Plays nothing, unlike Unity's PlayOneShot.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min to max, max excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }

    public static class Application
    {
        public static bool quit;

        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }

        /// <summary>
        /// Unity ends the player application; this stub only prints quit and sets the flag that
        /// Player's loops check.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            quit = true;
        }
    }
}
