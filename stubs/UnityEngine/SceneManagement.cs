// Stands in for Unity's scene manager: the start hands it the scenes, each as code that builds its objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static List<(string name, Action build)> scenesInBuildOrder = new();
        static (string name, int buildIndex) activeScene;
        static int? sceneToLoad;

        public static (string name, int buildIndex) GetActiveScene() => activeScene;

        /// <summary>
        /// An unknown name yields index -1, which throws when the next frame loads it; Unity only
        /// logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => LoadScene(scenesInBuildOrder.FindIndex(scene => scene.name == sceneName));

        public static void LoadScene(int sceneBuildIndex) => sceneToLoad = sceneBuildIndex;

        internal static void LoadPendingScene()
        {
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                GameObject.loaded.RemoveAll(gameObject => !gameObject.keptOnLoad);
                Engine.invokes.RemoveAll(invoke => !invoke.script.gameObject.keptOnLoad);
                activeScene = (scenesInBuildOrder[index].name, index);
                scenesInBuildOrder[index].build();
            }
        }
    }
}
