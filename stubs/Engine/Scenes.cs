// Stand-in for UnityEngine.SceneManagement and UnityEngine.EventSystems: a scene load is done by
// Host at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}
