// A stand-in for the Unity engine's SceneManagement and Rendering: only what the game's scripts call.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Set by the host: loads the scene of a build index anew.
        public static Action<int> sceneLoader;
        public static void LoadScene(int sceneBuildIndex) => sceneLoader(sceneBuildIndex);
    }
}

namespace UnityEngine.Rendering { }
