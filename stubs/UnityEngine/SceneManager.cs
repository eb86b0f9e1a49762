// Stand-in for the UnityEngine game engine, which cannot run here: loading scenes, each built by
// the builder the host registered under its name (Host.AddScene).

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public string name;
    public int buildIndex;
}

public static class SceneManager
{
    internal static Scene active;

    public static Scene GetActiveScene() => active;

    public static void LoadScene(string sceneName) => LoadScene(Host.scenes.FindIndex(s => s.name == sceneName));

    // Destroys all but the objects kept across loads, builds the scene, then wakes its scripts.
    public static void LoadScene(int sceneBuildIndex)
    {
        foreach (GameObject o in Host.objects.ToArray())
            if (!o.destroyed && !o.kept && o.transform.parent is null) o.Remove();
        active = new Scene { name = Host.scenes[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
        Host.building = true;
        Host.scenes[sceneBuildIndex].build();
        Host.building = false;
        Host.WakeAll();
    }
}
