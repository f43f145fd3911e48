// Stand-in for the Unity engine's scene manager: a scene is a name, and loading one destroys
// every object not kept by DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            active = new Scene { name = sceneName };
            foreach (var g in GameObject.live.ToArray())
                if (!g.kept) Object.Destroy(g);
        }
    }
}
