// Part of the stand-in for the Unity engine: scenes and UI text.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.scene;

        public static void LoadScene(int sceneBuildIndex) => Engine.load = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Array.FindIndex(Engine.scenes, s => s.name == sceneName));
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
