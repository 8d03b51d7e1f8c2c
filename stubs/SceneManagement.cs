// Stand-in for UnityEngine.SceneManagement: the active scene's name, and loads that the engine
// carries out at the end of the frame by asking the host to build the scene (Engine.SceneBuilder).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }

        /// <summary>progress rises to 0.9 over a few frames and waits there for allowSceneActivation.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestSceneAsync(sceneName); }
    }
}
