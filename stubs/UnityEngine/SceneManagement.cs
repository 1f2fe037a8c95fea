// A plain stand-in for Unity's engine, not the engine: scene loading as the game's scripts ask for it.
// A load is a request that the host carries out at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>The scene asked for in this frame, by name (string) or build index (int), else null.</summary>
        public static object requested { get; set; }

        public static void LoadScene(string sceneName) => requested = sceneName;

        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;

        public static Scene GetActiveScene() => active;

        public static bool SetActiveScene(Scene scene)
        {
            active = scene;
            return true;
        }
    }
}
