// Stand-in for the Unity engine (not the real library): Instantiate's copy of serialized fields, and prefab and ScriptableObject JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly object Skip = new object();
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object o = original.ShallowCopy();
                CopyFields(original, o, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance), 0);
                o.name = original.name + "(Clone)";
                return o;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map, 0);
            Transform t = copy.transform, st = src.transform;
            if (parent == null)
            {
                t.localPosition = st.position;
                t.localRotation = st.rotation;
                t.localScale = st.lossyScale;
                copy.sceneData = Player.activeScene;
                Player.activeScene.roots.Add(copy);
            }
            else
            {
                t.Link(parent);
                if (worldStays) { t.position = st.position; t.rotation = st.rotation; }
            }
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            Player.Refresh(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, (SceneData)null) { layer = src.layer };
            go.SetActive(src.activeSelf);
            map[src] = go;
            foreach (Component c in src.components)
            {
                Component n;
                if (c is Transform st)
                {
                    if (st is RectTransform) new RectTransform().Replace(go.transform);
                    go.transform.CopyFrom(st);
                    n = go.transform;
                }
                else
                {
                    n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.go = go;
                    go.components.Add(n);
                    if (c is Behaviour b) ((Behaviour)n).SetEnabledQuietly(b.enabled);
                }
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, map).transform.Link(go.transform);
            return go;
        }

        // Public or [SerializeField] instance fields, not [NonSerialized], not delegates, up the class chain.
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            // Readonly fields pass this filter, so Clone copies them and FillNulls fills them,
            // while Unity's serializer leaves readonly fields out.
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(Declared).Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)));
            return fieldCache[type] = list.ToArray();
        }

        // As Unity's serializer leaves a saved component, null serialized fields of [Serializable] classes and lists get new instances.
        internal static void FillNulls(Component c)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                Type t = f.FieldType;
                // Null arrays and null strings are left null here, whereas Unity's deserializer
                // gives a saved component empty arrays and empty strings in their place.
                if (f.GetValue(c) == null && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsAbstract && !t.IsArray
                    && (t.IsSerializable && !typeof(IEnumerable).IsAssignableFrom(t) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && t.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                object v = CopyValue(f.GetValue(src), f.FieldType, map, depth);
                if (v != Skip) f.SetValue(dst, v);
            }
        }

        static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type)) return v is Object o && map.TryGetValue(o, out Object c) ? c : v;
            if (type.IsValueType || type == typeof(string) || v == null) return v;
            if (type.IsArray)
            {
                var a = (Array)v;
                Array r = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = CopyValue(a.GetValue(i), type.GetElementType(), map, depth);
                    if (e == Skip) return Skip;
                    r.SetValue(e, i);
                }
                return r;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(type);
                foreach (object x in (IList)v)
                {
                    object e = CopyValue(x, type.GetGenericArguments()[0], map, depth);
                    if (e == Skip) return Skip;
                    r.Add(e);
                }
                return r;
            }
            Type rt = v.GetType();
            if (!rt.IsSerializable || typeof(IEnumerable).IsAssignableFrom(rt) || typeof(Delegate).IsAssignableFrom(rt) || depth >= 10) return Skip;
            object n = rt.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, Type.EmptyTypes) != null
                ? Activator.CreateInstance(rt, true) : RuntimeHelpers.GetUninitializedObject(rt);
            CopyFields(v, n, map, depth + 1);
            return n;
        }
    }

    internal static class Serialization
    {
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
        static GameObject prefabRoot;

        static readonly JsonSerializer json = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new MemberResolver(),
            Converters = { new StructConverter(), new ObjectConverter() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        });

        internal static GameObject ReadPrefab(string file)
        {
            var pending = new List<(Component, JObject)>();
            GameObject root = Build(JObject.Parse(File.ReadAllText(file)), null, pending);
            GameObject outer = prefabRoot;
            prefabRoot = root;
            foreach (var (c, values) in pending)
                foreach (JProperty p in values.Properties()) Set(c, p.Name, p.Value);
            prefabRoot = outer;
            return root;
        }

        internal static ScriptableObject ReadScriptableObject(string file, Type type, string name)
        {
            ScriptableObject so = ScriptableObject.CreateInstance(type);
            so.name = name;
            GameObject outer = prefabRoot;
            prefabRoot = null;
            using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(file)))) json.Populate(reader, so);
            prefabRoot = outer;
            return so;
        }

        // An asset object: in no scene, so it gets no lifecycle messages.
        static GameObject Build(JObject j, Transform parent, List<(Component, JObject)> pending)
        {
            var go = new GameObject((string)j["name"] ?? "GameObject", (SceneData)null);
            if (parent != null) go.transform.Link(parent);
            go.SetActive((bool?)j["active"] ?? true);
            if (j["components"] is JObject components)
                foreach (JProperty p in components.Properties())
                {
                    Type t = ComponentType(p.Name);
                    if (t == null) { Console.Error.WriteLine($"Prefab object {go.name}: no component type {p.Name}"); continue; }
                    Component c = t == typeof(Transform) ? go.transform : go.components.FirstOrDefault(x => x.GetType() == t) ?? go.AddComponent(t);
                    Cloner.FillNulls(c);
                    if (p.Value is JObject values && values.Count > 0) pending.Add((c, values));
                }
            Transform tr = go.transform;
            if (j["localPosition"] != null) tr.localPosition = j["localPosition"].ToObject<Vector3>(json);
            if (j["localEulerAngles"] != null) tr.localEulerAngles = j["localEulerAngles"].ToObject<Vector3>(json);
            if (j["children"] is JArray children)
                foreach (JObject child in children) Build(child, tr, pending);
            return go;
        }

        static Type ComponentType(string name)
        {
            if (componentTypes.TryGetValue(name, out Type found)) return found;
            var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types).Where(typeof(Component).IsAssignableFrom).ToList();
            found = all.FirstOrDefault(t => t.FullName == name) ?? all.FirstOrDefault(t => t.Name == name);
            if (found != null) componentTypes[name] = found;
            return found;
        }

        static IEnumerable<Type> Types(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        static void Set(Component c, string member, JToken value)
        {
            // Writable properties and private fields without [SerializeField] are set here too,
            // unlike Unity, whose serializer restores only serialized fields.
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Declared);
                if (f != null) { f.SetValue(c, value.ToObject(f.FieldType, json)); return; }
                PropertyInfo p = t.GetProperty(member, Declared);
                if (p != null && p.CanWrite) { p.SetValue(c, value.ToObject(p.PropertyType, json)); return; }
            }
            Console.Error.WriteLine($"Prefab object {c.name}: {c.GetType().Name} has no member {member}");
        }

        // A path inside the prefab being read ("." is its root) when such a child exists, else a Resources path.
        static Object Resolve(string path, Type type)
        {
            bool inPrefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            Transform found = !inPrefab || prefabRoot == null ? null : path == "." ? prefabRoot.transform : prefabRoot.transform.Find(path);
            if (found == null) return Resources.Load(path, type);
            return typeof(Component).IsAssignableFrom(type) ? found.GetComponent(type) : found.gameObject;
        }

        // Fields at any access level and settable properties, up the class chain (UnityEngine.Object's own excluded).
        sealed class MemberResolver : DefaultContractResolver
        {
            /// <summary>
            /// Private fields and settable properties are all filled from the asset's JSON here,
            /// while Unity loads only a ScriptableObject's serialized fields.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                var members = new List<MemberInfo>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                {
                    members.AddRange(t.GetFields(Declared).Where(f => !f.IsDefined(typeof(CompilerGeneratedAttribute), false)));
                    members.AddRange(t.GetProperties(Declared).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0));
                }
                return members.GroupBy(m => m.Name).Select(g => g.First()).ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Writable = true;
                return p;
            }
        }

        // Vector2/3/4, Quaternion and Color from {"x": ..} objects or [x, y, z] arrays.
        sealed class StructConverter : JsonConverter
        {
            static readonly Type[] types = { typeof(Vector2), typeof(Vector3), typeof(Vector4), typeof(Quaternion), typeof(Color) };
            public override bool CanConvert(Type t) => Array.IndexOf(types, t) >= 0;
            public override bool CanWrite => false;
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();

            public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer serializer)
            {
                JToken j = JToken.Load(reader);
                object v = type == typeof(Color) ? new Color(0, 0, 0, 1) : Activator.CreateInstance(type);
                FieldInfo[] fields = type.GetFields();
                if (j is JArray a)
                    for (int i = 0; i < a.Count && i < fields.Length; i++) fields[i].SetValue(v, (float)a[i]);
                else if (j is JObject o)
                    foreach (FieldInfo f in fields) if (o[f.Name] != null) f.SetValue(v, (float)o[f.Name]);
                return v;
            }
        }

        sealed class ObjectConverter : JsonConverter
        {
            public override bool CanConvert(Type t) => typeof(Object).IsAssignableFrom(t);
            public override bool CanWrite => false;
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();

            public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.String) return Resolve((string)reader.Value, type);
                JToken.Load(reader);
                return null;
            }
        }
    }
}
