// Stand-in for the Unity engine (not Unity's code): time, input, logging, randomness, the
// application, JSON and the small types that the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// A frame lasts 1/50 of a second; deltaTime is scaled by timeScale, unscaledDeltaTime is not.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float unscaledDeltaTime => 0.02f;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public enum KeyCode
    {
        Space,
        E,
        P
    }

    /// <summary>
    /// The host presses a key for one frame and holds the movement axes.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        public static void Press(KeyCode key) => down.Add(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    /// <summary>
    /// Writes to standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game")).FullName;
        public static bool isQuitting;

        public static void Quit()
        {
            isQuitting = true;
            Console.WriteLine("Application.Quit: the game quits");
        }
    }

    /// <summary>
    /// Public fields to and from JSON through System.Text.Json; FromJson needs no constructor.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            object result = RuntimeHelpers.GetUninitializedObject(typeof(T));
            foreach (JsonProperty p in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                var field = typeof(T).GetField(p.Name);
                field?.SetValue(result, p.Value.Deserialize(field.FieldType, options));
            }
            return (T)result;
        }
    }

    public enum CursorLockMode
    {
        None
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// progress is 0 until the scene is loaded at the end of the frame, then 1.
    /// </summary>
    public class AsyncOperation
    {
        public float progress { get; internal set; }
    }

    public class WaitForEndOfFrame
    {
    }
}
