// Stand-in for the rest of Unity and Standard Assets that src/ imports.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene { get; internal set; }
        /// <summary>
        /// Records the name only; Unity loads the scene.
        /// </summary>
        public static void LoadScene(string name) => Debug.Log($"load scene: {loadedScene = name}");
    }
}

// Only imported, by Bloom.cs and BloomOptimized.cs.
namespace UnityEngine.Rendering
{
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : UnityEngine.MonoBehaviour { }
}
