// Stand-in for Unity's engine (UnityEngine): Input, Debug, Application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode { B, C, E, F, K, L, Q, R }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => PlayerLoop.keysDown.Contains(key);
    }

    /// <summary>The log goes to standard error, so standard output holds what the player sees.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>No browser or store app here: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    /// <summary>
    /// Kept in a JSON file, so a second start reads what the first saved: the file named by the
    /// environment variable PLAYERPREFS_PATH, else ~/.local/share/casegame/playerprefs.json.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is string p && p != ""
            ? p
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "casegame", "playerprefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return values;
            }
        }

        /// <summary>Reads the file again at the next access.</summary>
        internal static void Reload() { values = null; }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        static void Set(string key, string value) { Values[key] = value; Save(); }

        static string Get(string key, string kind) => Values.TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(kind.Length) : null;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) { Set(key, "i:" + value); }
        public static void SetString(string key, string value) { Set(key, "s:" + value); }
        public static int GetInt(string key, int defaultValue = 0) => Get(key, "i:") is string v ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, "s:") ?? defaultValue;
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }
}
