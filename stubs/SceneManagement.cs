// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement). The host builds
// each scene's objects when sceneLoaded is raised.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public GameObject[] GetRootGameObjects() => GameObject.roots.ToArray();
    }

    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene> sceneLoaded;
        public static Scene GetActiveScene() => active;

        /// <summary>Destroys the scene's objects, then raises sceneLoaded.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var g in GameObject.roots.ToArray()) g.destroy();
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active);
        }
    }
}
