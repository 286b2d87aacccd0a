// Stand-in for Unity's scene manager and UI text, beside UnityEngine.cs.
namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; public int buildIndex; }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(Engine.scenes.FindIndex(s => s.name == sceneName)); }

        // Past the build list nothing loads, as in Unity.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.scenes.Count)
                Debug.Log("Error: scene " + sceneBuildIndex + " is not in the build list");
            else
                Engine.pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene() { return new Scene { name = Engine.scenes[Engine.active].name, buildIndex = Engine.active }; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}
