// Stand-in for the Unity engine's Application: data folders and level loading.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static string s_pendingLevel;

        public static string loadedLevelName { get; internal set; } = "";

        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "data"); } }

        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "GameClientData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(string name) { s_pendingLevel = name; }

        // The host's loop decides when the player ends; the request is logged.
        public static void Quit() { Debug.Log("Application.Quit"); }
    }
}
