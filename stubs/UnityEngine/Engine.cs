// Stand-in for the Unity engine's services: time, input, screen, levels, saved preferences, sound
// and GUI. The host sets the values that the engine would and carries out what is asked of it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { A, D, Escape }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 acceleration, mousePosition;
        public static bool mouseHeld, mouseDown;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Screen
    {
        public static int width, height, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static string loadedLevelName, levelToLoad;
        public static bool quitting;
        public static void LoadLevel(string name) { levelToLoad = name; }
        /// <summary>
        /// Unity's Quit ends the player; here it only sets quitting, which Host's command loop and
        /// "frames" check.
        /// </summary>
        public static void Quit() { quitting = true; }
    }

    /// <summary>Float preferences kept in a file of "key value" lines.</summary>
    public static class PlayerPrefs
    {
        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
        static Dictionary<string, float> prefs;

        public static string path { get => file; set { file = value; prefs = null; } }

        static Dictionary<string, float> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();

        public static float GetFloat(string key, float defaultValue) => Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetFloat(string key, float value) { Prefs[key] = value; }
        public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture))); }
    }

    public static class AudioSource
    {
        /// <summary>
        /// Prints a "sound" line where Unity would play the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name + " at " + position); }
    }

    public static class GUI
    {
        public static readonly List<string> boxes = new List<string>();
        public static void Box(Rect position, string text) { boxes.Add(position + " \"" + text + "\""); }
    }
}
