// Stand-in for UnityEngine.SceneManagement (not the real library): empty scenes that hold root objects; loading is deferred to the frame's end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    internal sealed class SceneData
    {
        internal readonly string name;
        internal readonly List<GameObject> roots = new List<GameObject>();
        internal SceneData(string name) { this.name = name; }
    }

    /// <summary>
    /// Holds only a name, whereas Unity's Scene also has buildIndex, isLoaded and
    /// GetRootGameObjects.
    /// </summary>
    public struct Scene
    {
        readonly SceneData data;
        internal Scene(SceneData data) { this.data = data; }
        public string name => data?.name;
    }

    public static class SceneManager
    {
        public static event Action<Scene, Scene> activeSceneChanged;
        public static void LoadScene(string sceneName) => Player.sceneToLoad = sceneName;

        internal static void Clear() => activeSceneChanged = null;

        internal static void RaiseActiveSceneChanged(Scene old, Scene now)
        {
            if (activeSceneChanged != null)
                foreach (Action<Scene, Scene> h in activeSceneChanged.GetInvocationList())
                    try { h(old, now); } catch (Exception e) { Player.Report(e); }
        }
    }
}
