// Stands in for the Unity engine: its scene manager, loading the build list that Unity's part gives.
using System;

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex) => Engine.nextScene = sceneBuildIndex;
    public static void LoadScene(string sceneName) => LoadScene(Array.FindIndex(Engine.scenes, s => s.name == sceneName));
    public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
}
