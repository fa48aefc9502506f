// Stand-in for Unity's SceneManager: the game has one scene, the start scene the host builds;
// loading it clears the scene (DontDestroyOnLoad objects stay) at the end of the frame and
// calls the host's UnityEngine.Host.PlayerLoop.StartScene again.
using UnityEngine.Host;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex => 0;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene();

        public static void LoadScene(int sceneBuildIndex) => PlayerLoop.LoadSceneAtEndOfFrame();
    }
}
