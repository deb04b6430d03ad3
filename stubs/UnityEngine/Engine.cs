// Stands in for the Unity engine's time, yield instructions, Application, Resources and SceneManager: only what
// the game's scripts call. An address opened and a scene asked for are kept for the host.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Scaled seconds since the start.</summary>
        internal static double now;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Application
    {
        /// <summary>The last address opened, for the host; there is no network.</summary>
        public static string OpenedURL;

        public static void OpenURL(string url) => OpenedURL = url;
    }

    public static class Resources
    {
        /// <summary>Finds Resources/path, with any extension, beside the built program; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var name = Path.GetFileName(path);
            return Directory.Exists(folder) && Directory.EnumerateFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == name)
                ? new T { name = name }
                : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for, for the host to load; null when none is.</summary>
        public static int? Requested;

        public static void LoadSceneAsync(int sceneBuildIndex) => Requested = sceneBuildIndex;
    }
}
