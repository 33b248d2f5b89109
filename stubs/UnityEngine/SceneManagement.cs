// Stand-in for the Unity engine (not Unity's code): scenes by build index, from a build list that
// the host fills with a name and a builder for each scene. A load happens at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> buildSettings = new List<(string name, Action build)>();
        internal static int active = -1;
        internal static int pending = -1;
        internal static AsyncOperation pendingOperation;

        public static int sceneCountInBuildSettings => buildSettings.Count;

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = active < 0 ? "" : buildSettings[active].name };

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            pendingOperation = null;
        }

        public static void LoadScene(string sceneName) => LoadScene(buildSettings.FindIndex(s => s.name == sceneName));

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
            return pendingOperation = new AsyncOperation();
        }
    }
}
