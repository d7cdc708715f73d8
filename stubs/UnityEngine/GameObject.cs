// Stand-in for the Unity engine (not the real library): GameObject, a named holder of components in the Transform tree.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal SceneData sceneData; // set on root objects only; null for an asset (prefab)
        internal bool dying;
        bool active = true;

        public Transform transform { get; internal set; }
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Player.activeScene) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, SceneData scene)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            sceneData = scene;
            scene?.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);
        internal bool Live => transform.root.gameObject.sceneData != null;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Player.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform)) return transform as RectTransform ?? new RectTransform().Replace(transform);
            if (type == typeof(Transform)) return null;
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Player.Refresh(c);
            return c;
        }

        public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => InChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InChildren<T>(includeInactive).ToArray();
        IEnumerable<T> InChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (T t in components.OfType<T>()) yield return t;
            foreach (Transform child in transform.children.ToArray())
                foreach (T t in child.gameObject.InChildren<T>(includeInactive)) yield return t;
        }

        /// <summary>
        /// Internal in this stub, unlike Unity, where GameObject.GetComponentInParent is public; as
        /// with Unity's default, components on inactive objects along the way are skipped.
        /// </summary>
        internal T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentT)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }

        // Active objects of the loaded scenes; "a/b" is a path from a root object.
        public static GameObject Find(string name)
        {
            foreach (GameObject root in Player.RootObjects.ToArray())
            {
                if (!root.activeSelf) continue;
                if (name.Contains('/'))
                {
                    string[] parts = name.Trim('/').Split('/', 2);
                    Transform t = root.name == parts[0] ? root.transform.Find(parts[1]) : null;
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else if (root.FindActive(name) is GameObject g) return g;
            }
            return null;
        }

        GameObject FindActive(string n)
        {
            if (!activeSelf) return null;
            if (name == n) return this;
            foreach (Transform child in transform.children)
                if (child.gameObject.FindActive(n) is GameObject g) return g;
            return null;
        }
    }
}
