// Stand-in for the Unity engine's services that src/ calls: PlayerPrefs (kept in memory, written
// to a file by Save), Resources.Load (from what the host serves), Random, Debug.Log,
// Application.OpenURL (prints the address), the on-screen keyboard and scene-load operations.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        /// <summary>Where Save writes; null keeps the prefs in memory only.</summary>
        public static string FilePath;

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            if (FilePath == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Reads back what Save wrote at path, and saves there from now on.</summary>
        public static void Load(string path)
        {
            FilePath = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.LastIndexOf('\t');
                if (tab > 0 && int.TryParse(line.Substring(tab + 1), out int v)) values[line.Substring(0, tab)] = v;
            }
        }
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Engine.Assets == null ? null : Engine.Assets(path);
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }
    }

    /// <summary>The one on-screen keyboard: Open shows it with the given text to edit; the host types into it.</summary>
    public class TouchScreenKeyboard
    {
        static TouchScreenKeyboard open;
        public string text = "";

        public static TouchScreenKeyboard Open(string text)
        {
            if (open == null) open = new TouchScreenKeyboard();
            open.text = text ?? "";
            return open;
        }

        public static void Type(string typed) { if (open != null) open.text += typed; }

        internal static void Close() { open = null; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }
}
