// Stand-in for Unity's UnityEngine.SceneManagement: not Unity's code. There are no scenes here,
// only the build index the game is at; loading one destroys every root object not kept.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene _active;

        public static Scene GetActiveScene() => _active;

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in GameObject.All.Where(o => !o.kept && o.transform.parent == null).ToList())
                Object.Destroy(gameObject);
            _active = new Scene { buildIndex = sceneBuildIndex };
        }
    }
}
