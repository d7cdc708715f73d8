// Stand-in for the Unity engine (not the real library): Resources.Load from the Resources folder, ScriptableObject, TextAsset and blank art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Type[] art = { typeof(Sprite), typeof(Texture), typeof(Texture2D), typeof(RenderTexture), typeof(Material),
            typeof(Shader), typeof(Font), typeof(AudioClip), typeof(RuntimeAnimatorController), typeof(U2D.SpriteAtlas) };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // A prefab or ScriptableObject is <path>.json, a TextAsset <path>.bytes or .txt; art is a blank placeholder.
        public static Object Load(string path, Type type)
        {
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = (prefab ? "GameObject" : type.FullName) + "|" + path;
            if (!cache.TryGetValue(key, out Object asset) || !asset)
            {
                asset = Read(path, type, prefab);
                if (asset) cache[key] = asset;
            }
            return typeof(Component).IsAssignableFrom(type) ? (asset as GameObject)?.GetComponent(type) : asset;
        }

        static Object Read(string path, Type type, bool prefab)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = path.Substring(path.LastIndexOf('/') + 1);
            // Any path gives a new blank object of these types, with no file read, unlike Unity,
            // where a path with no asset gives null.
            if (Array.IndexOf(art, type) >= 0)
            {
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            if (prefab && File.Exists(file + ".json")) return Serialization.ReadPrefab(file + ".json");
            if (typeof(ScriptableObject).IsAssignableFrom(type) && File.Exists(file + ".json"))
                return Serialization.ReadScriptableObject(file + ".json", type, name);
            if (type == typeof(TextAsset) || type == typeof(Object))
                foreach (string ext in new[] { ".bytes", ".txt" })
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
            return null;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        /// <summary>
        /// Only constructs the object, while Unity's CreateInstance also sends Awake and OnEnable
        /// to the new ScriptableObject.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
    }

    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture() { }
        /// <summary>
        /// The depth argument is dropped here, while Unity's RenderTexture keeps it in its depth
        /// property.
        /// </summary>
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            // Any name gives a shader, made and kept on first request, unlike Unity, which returns
            // null for a shader it cannot find.
            if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;

        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            color = source.color;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }
}
