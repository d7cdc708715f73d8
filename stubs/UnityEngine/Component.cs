// Stand-in for the Unity engine (not the real library): Component, Behaviour and MonoBehaviour with coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, onEnabled, started, startQueued, dying;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        internal override string GetName() => go.name;
        internal override void SetName(string value) => go.name = value;

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(System.Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; Player.Refresh(this); }
        }
        public bool isActiveAndEnabled => onEnabled;
        internal void SetEnabledQuietly(bool value) => isEnabled = value;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy || !go.Live || dying)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            routines.Add(c);
            Player.coroutines.Add(c);
            c.Step();
            return c;
        }

        // The player stops them when the behaviour is disabled or its object deactivated.
        internal void StopAllCoroutines() { foreach (Coroutine c in routines.ToArray()) c.Stop(); }
    }
}
