// Stand-in for the Unity engine's SceneManager, not Unity's code: a load takes place at the next frame
// (Engine.Frame), which removes the objects not kept by DontDestroyOnLoad and has the host build the scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        // There are no build settings here: the scene takes its index as its name.
        public static void LoadScene(int sceneBuildIndex) => LoadScene("build index " + sceneBuildIndex);

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
