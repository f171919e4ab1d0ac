// Stand-in of Unity's scene manager and of the Unity Ads service (an ad service: nothing is shown,
// the ads are only counted).
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // The load happens at the end of the frame: every scene object is destroyed and
        // sceneLoaded lets the host build the named scene. As in Unity, the name matches a scene
        // of the build without regard to case.
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = Engine.scenesInBuild.Find(s => string.Equals(s, sceneName, System.StringComparison.OrdinalIgnoreCase)) ?? sceneName;
        }

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName };
            if (sceneLoaded != null)
            {
                sceneLoaded(active, LoadSceneMode.Single);
            }
        }

        internal static void Reset()
        {
            active = new Scene();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        /// <summary>How many ads Show was asked for; none is displayed.</summary>
        public static int shownCount;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            shownCount++;
        }

        internal static void Reset()
        {
            initialized = false;
            shownCount = 0;
        }
    }
}
