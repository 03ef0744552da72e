// Stand-in for the game engine's services (not the engine itself): time, input set by the host,
// logging, saved preferences in a file, scene loading and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, Space = 32, RightArrow = 275, LeftArrow = 276 }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored; Unity adds the required component when this script's component is
        /// added, but this stub keeps no record of it.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public static class Time
    {
        public static float time, deltaTime = 0.02f;
        /// <summary>
        /// Game time, not wall-clock time since start as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
    }

    // The host holds buttons and keys down; presses and releases are told apart frame by frame.
    public static class Input
    {
        static bool sMouse, sMouseBefore;
        static HashSet<KeyCode> sKeys = new HashSet<KeyCode>(), sKeysBefore = new HashSet<KeyCode>();
        public static Vector3 mousePosition, acceleration;
        public static bool multiTouchEnabled;

        public static void SetMouse(bool held, Vector3 position) { sMouse = held; mousePosition = position; }
        public static void SetKey(KeyCode key, bool held) { if (held) sKeys.Add(key); else sKeys.Remove(key); }

        /// <summary>
        /// Every button index reads the same held state, unlike Unity's separate buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return sMouse; }
        public static bool GetMouseButtonDown(int button) { return sMouse && !sMouseBefore; }
        public static bool GetMouseButtonUp(int button) { return !sMouse && sMouseBefore; }
        public static bool GetKey(KeyCode key) { return sKeys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return sKeys.Contains(key) && !sKeysBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !sKeys.Contains(key) && sKeysBefore.Contains(key); }

        internal static void EndFrame()
        {
            sMouseBefore = sMouse;
            sKeysBefore = new HashSet<KeyCode>(sKeys);
        }
    }

    // Kept in a JSON file at FilePath, written on every change, so a second start sees them.
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        public static string FilePath = "player.prefs.json";
        static Store sStore;
        static string sLoadedFrom;

        static Store Data
        {
            get
            {
                if (sStore == null || sLoadedFrom != FilePath)
                {
                    sLoadedFrom = FilePath;
                    sStore = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return sStore;
            }
        }

        static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented)); }

        public static int GetInt(string key) { return Data.Ints.TryGetValue(key, out int v) ? v : 0; }
        public static float GetFloat(string key) { return Data.Floats.TryGetValue(key, out float v) ? v : 0; }
        public static string GetString(string key) { return Data.Strings.TryGetValue(key, out string v) ? v : string.Empty; }
        public static void SetInt(string key, int value) { Data.Ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Data.Floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Data.Strings[key] = value; Save(); }
        public static void DeleteAll() { sStore = new Store(); Save(); }
    }

    public static class Application
    {
        // At the end of the frame the scene's objects are destroyed and the named scene is built.
        public static void LoadLevel(string sceneName) { Engine.pendingScene = sceneName; }
        /// <summary>
        /// Unity loads the scene at that build index; here the index only forms the name "scene"
        /// plus the number.
        /// </summary>
        public static void LoadLevel(int index) { LoadLevel("scene" + index); }
        public static void OpenURL(string url) { Console.WriteLine("[browser] opens " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
    }
}
