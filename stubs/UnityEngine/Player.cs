// Stand-in for the Unity player loop (not the real library): runs frames, lifecycle messages, coroutines, destroys and scene loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        public static event Action<float> BeforeLateUpdate;
        public static event Action Resetting;
        public static string DataPath { get; set; } = Path.Combine(Environment.CurrentDirectory, "PlayerData");
        public static bool QuitRequested { get; internal set; }

        internal static SceneData activeScene = new SceneData("Boot"), keptScene = new SceneData("DontDestroyOnLoad");
        internal static readonly List<Component> awake = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        internal static string sceneToLoad;
        static readonly List<Component> startQueue = new List<Component>();

        public static IEnumerable<GameObject> RootObjects => activeScene.roots.Concat(keptScene.roots).Where(g => g).ToList();

        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', 2);
            foreach (GameObject root in RootObjects)
            {
                if (root.name != parts[0]) continue;
                Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            RunStarts();
            foreach (Component c in awake.ToArray()) if (c.onEnabled && c.started) Send(c, "Update");
            RunCoroutines(false);
            if (BeforeLateUpdate != null)
                foreach (Action<float> h in BeforeLateUpdate.GetInvocationList())
                    try { h(deltaTime); } catch (Exception e) { Report(e); }
            foreach (Component c in awake.ToArray()) if (c.onEnabled && c.started) Send(c, "LateUpdate");
            RunCoroutines(true);
            while (destroyQueue.Any(d => d.due <= Time.now))
            {
                var due = destroyQueue.Where(d => d.due <= Time.now).ToList();
                destroyQueue.RemoveAll(d => d.due <= Time.now);
                foreach (var d in due) DestroyNow(d.obj);
            }
            if (sceneToLoad != null) LoadScene();
            Input.EndFrame();
        }

        public static void Reset()
        {
            foreach (GameObject g in RootObjects) DestroyNow(g);
            awake.Clear(); coroutines.Clear(); destroyQueue.Clear(); startQueue.Clear();
            sceneToLoad = null;
            activeScene = new SceneData("Boot");
            keptScene = new SceneData("DontDestroyOnLoad");
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Drop();
            Resources.cache.Clear();
            SceneManager.Clear();
            Debug.unityLogger.logEnabled = true;
            QuitRequested = false;
            Resetting?.Invoke();
        }

        public static void SendFocus(bool focus) => Broadcast("OnApplicationFocus", focus);
        public static void SendQuit()
        {
            foreach (Component c in awake.ToArray()) if (c.onEnabled) Send(c, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
        static void Broadcast(string message, bool value)
        {
            foreach (Component c in awake.ToArray()) if (c.onEnabled) Send(c, message, value);
        }

        public static void PressKey(KeyCode key) => Input.pressed.Add(key);
        public static void SetTouches(params Touch[] touches) => Input.pendingTouches = touches;

        // Brings a hierarchy in line with its state: Awake once when first active, then OnEnable/OnDisable on change.
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Refresh(c);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void Refresh(Component c)
        {
            GameObject go = c.go;
            if (c.destroyed) return;
            bool running = !c.dying && !go.dying && go.activeInHierarchy && go.Live;
            if (running && !c.awoken)
            {
                c.awoken = true;
                awake.Add(c);
                Send(c, "Awake");
                running = !c.destroyed && !c.dying && !go.dying && go.activeInHierarchy && go.Live;
            }
            bool on = running && (!(c is Behaviour b) || b.enabled);
            if (on && !c.onEnabled)
            {
                c.onEnabled = true;
                Send(c, "OnEnable");
                if (!c.started && !c.startQueued) { c.startQueued = true; startQueue.Add(c); }
            }
            else if (!on && c.onEnabled)
            {
                c.onEnabled = false;
                Send(c, "OnDisable");
            }
            if (!running && c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        static void RunStarts()
        {
            while (startQueue.Count > 0)
            {
                Component[] list = startQueue.ToArray();
                startQueue.Clear();
                foreach (Component c in list)
                {
                    c.startQueued = false;
                    if (c.started || !c.onEnabled) continue;
                    c.started = true;
                    if (Send(c, "Start") is System.Collections.IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine r in coroutines.ToArray()) if (r.Ready(endOfFrame)) r.Step();
            coroutines.RemoveAll(r => r.done);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            if (obj is GameObject go)
            {
                var all = go.GetComponentsInChildren<Transform>(true).Select(x => x.gameObject).ToList();
                foreach (GameObject g in all) g.dying = true;
                Refresh(go);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray()) if (c.awoken) Send(c, "OnDestroy");
                Transform tr = go.transform;
                if (tr.parentT != null) tr.parentT.children.Remove(tr);
                else go.sceneData?.roots.Remove(go);
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                awake.RemoveAll(c => c.destroyed);
            }
            else if (obj is Component c)
            {
                c.dying = true;
                Refresh(c);
                if (c.awoken) Send(c, "OnDestroy");
                c.go.components.Remove(c);
                awake.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void LoadScene()
        {
            SceneData old = activeScene;
            foreach (GameObject g in old.roots.ToArray()) DestroyNow(g);
            // The new scene starts with no objects, unlike Unity, which builds the objects saved
            // in the scene being loaded.
            activeScene = new SceneData(sceneToLoad);
            sceneToLoad = null;
            SceneManager.RaiseActiveSceneChanged(new Scene(old), new Scene(activeScene));
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Calls a message method found by name at any access level up the class chain; an exception is reported, not thrown.
        internal static object Send(Component c, string message, params object[] args)
        {
            Type type = c.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == message && !x.IsGenericMethodDefinition && x.GetParameters().Length == args.Length);
                messages[(type, message)] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e); return null; }
        }

        /// <summary>
        /// Exceptions from messages go straight to standard error, not into the Debug log, where
        /// Unity's player reports them.
        /// </summary>
        internal static void Report(Exception e) => Console.Error.WriteLine(e.ToString());
    }
}
