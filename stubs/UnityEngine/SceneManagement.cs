// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement): scenes are built by
// the host, which registers each under its name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame, destroys every object not kept by DontDestroyOnLoad and builds
        /// the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}
