// A plain stand-in for the Unity engine's scene loading.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static System.Action[] scenesInBuild;
    static int active;

    public static Scene GetActiveScene() => new Scene { buildIndex = active };

    /// <summary>
    /// This loads at once, unlike Unity, which finishes in the next frame.
    /// </summary>
    public static void LoadScene(int sceneBuildIndex)
    {
        Engine.objects.RemoveAll(o => !o.keep);
        active = sceneBuildIndex;
        scenesInBuild[sceneBuildIndex]();
    }
}
