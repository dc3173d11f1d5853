// Stand-in for the engine's Application (UnityEngine): data paths, platform, frame rate settings, quitting
// and level loading. There are no scene files: a level is built by the builder the host registers under its
// name in `levels`, and a level with no builder loads empty.
using System;
using System.Collections.Generic;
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

        // Whether a LoadLevel waits for the end of the frame.
        public static bool isLoadingLevel { get { return EngineLoop.levelToLoad != null; } }

        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

        // At the end of the frame, every object not kept with DontDestroyOnLoad goes, then the level is built.
        public static void LoadLevel(string name) { EngineLoop.levelToLoad = name; }

        // Builds the level over the current one, at once; while a LoadLevel is pending, after that level.
        public static void LoadLevelAdditive(string name)
        {
            if (isLoadingLevel) EngineLoop.additiveAfterLoad.Add(name);
            else Build(name);
        }

        internal static void Build(string name)
        {
            Action builder;
            if (levels.TryGetValue(name, out builder)) builder();
        }

        // The player stops: the frame loop runs no further frames.
        public static void Quit() { EngineLoop.hasQuit = true; }
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer
    }
}
