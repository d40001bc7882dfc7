// Stand-in for Unity's static services (Random, Time, Screen, Debug, Application, Resources,
// TextAsset, PlayerPrefs, ExecuteInEditMode, SerializeField). Resources gives the text of a shipped
// Resources/<path>.txt, or a blank placeholder object for missing art. Not the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)s_random.NextDouble() * (max - min);
        }

        /// <summary>max is exclusive.</summary>
        public static int Range(int min, int max)
        {
            return s_random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        public static int height { get; set; } = 1920;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static bool isPlaying { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeFieldAttribute : Attribute
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (File.Exists(file))
            {
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            GameObject art = new GameObject(Path.GetFileName(path), false);
            art.placeholder = true;
            return art;
        }
    }

    /// <summary>Keys in memory; where the host names a file, loaded from and saved to it as key=value lines.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> s_values = new Dictionary<string, string>();
        private static string s_file;

        /// <summary>Not Unity API: the host names the file that holds the player's saved data.</summary>
        public static void UseFile(string file)
        {
            s_file = file;
            s_values.Clear();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        s_values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }
        }

        public static bool HasKey(string key)
        {
            return s_values.ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string v;
            return s_values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            s_values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            return int.TryParse(GetString(key), out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_values[key] = value.ToString();
        }

        public static void DeleteKey(string key)
        {
            s_values.Remove(key);
        }

        public static void DeleteAll()
        {
            s_values.Clear();
        }

        public static void Save()
        {
            if (s_file != null)
            {
                var lines = new List<string>();
                foreach (var kv in s_values)
                {
                    lines.Add(kv.Key + "=" + kv.Value);
                }
                File.WriteAllLines(s_file, lines);
            }
        }
    }
}
