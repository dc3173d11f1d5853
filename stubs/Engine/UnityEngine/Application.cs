// Stand-in for the engine's Application (UnityEngine): data paths, platform, frame rate settings and level
// loading (there are no scene files: a level is its name, and loading one clears the last one's objects).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        // The folder comes from ENGINE_PERSISTENT_DATA_PATH, else a folder under the temp folder.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("ENGINE_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "game-client-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";

        // At the end of the frame, every object not kept with DontDestroyOnLoad goes.
        public static void LoadLevel(string name) { EngineLoop.levelToLoad = name; }
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer
    }
}
