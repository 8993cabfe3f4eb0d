// Stand-in for Unity's Resources and AssetBundle: prefabs are JSON files, other assets blank placeholders; plus prefab cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Serves Resources.Load from JSON prefab files under the application's Resources folder, built
    /// once by PrefabLoader and cached per file even when the file is missing. Any other asset type
    /// comes back as a cached blank instance named after the last part of the path. AssetBundle
    /// reads the same JSON from a folder, and Cloner does the deep copy behind Instantiate.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        internal static Object Load(string path, Type type) => LoadFrom(Folder, path, type);

        internal static Object LoadFrom(string folder, string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                string file = Path.Combine(folder, path + ".json");
                if (!prefabs.TryGetValue(file, out GameObject prefab))
                    prefabs[file] = prefab = File.Exists(file) ? PrefabLoader.Load(file) : null;
                if (prefab == null) return null;
                return type == typeof(GameObject) || type == typeof(Object) ? prefab : prefab.GetComponentOf(type);
            }
            // A non-prefab asset is made even when no file exists, so a wrong path gives a
            // placeholder here, where Unity's Resources.Load gives null.
            if (!placeholders.TryGetValue((path, type), out Object asset))
            {
                placeholders[(path, type)] = asset = (Object)Activator.CreateInstance(type, true);
                asset.name = Path.GetFileName(path);
            }
            return asset;
        }

        internal static void ClearCache()
        {
            prefabs.Clear();
            placeholders.Clear();
        }
    }

    /// <summary>An asset bundle: a folder of prefab JSON files.</summary>
    public class AssetBundle : Object
    {
        private string folder;

        /// <summary>
        /// The path names a folder of JSON files here, where Unity reads a built bundle file and
        /// gives null when loading it fails.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) =>
            Directory.Exists(path) ? new AssetBundle { folder = path, name = Path.GetFileName(path) } : null;

        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        /// <summary>
        /// After Unload every LoadAsset gives null, whatever argument Unload got; Unity's
        /// Unload(true) also destroys the assets already loaded, which this stub never does.
        /// </summary>
        public Object LoadAsset(string name, Type type) => destroyed ? null : Resources.LoadFrom(folder, name, type);

        /// <summary>Unload(false) keeps already loaded assets; there is nothing else to free.</summary>
        public void Unload(bool unloadAllLoadedObjects) => destroyed = true;
    }

    /// <summary>Builds a prefab template (not in the scene) from its JSON file.</summary>
    static class PrefabLoader
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string file)
        {
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
            var bindings = new List<(Component, JsonElement)>();
            GameObject root = Build(doc.RootElement, null, bindings);
            foreach ((Component c, JsonElement fields) in bindings)
                foreach (JsonProperty p in fields.EnumerateObject()) Bind(c, p.Name, p.Value, root);
            return root;
        }

        static GameObject Build(JsonElement e, Transform parent, List<(Component, JsonElement)> bindings)
        {
            var go = new GameObject(Str(e, "name") ?? "GameObject", new RectTransform());
            if (parent != null) go.transform.SetParentQuiet(parent, false);
            if (e.TryGetProperty("active", out JsonElement a) && a.ValueKind == JsonValueKind.False) go.SetActive(false);
            if (e.TryGetProperty("transform", out JsonElement t)) bindings.Add((go.transform, t));
            if (e.TryGetProperty("components", out JsonElement comps))
                foreach (JsonProperty p in comps.EnumerateObject())
                {
                    Type type = FindType(p.Name);
                    if (type == null) { Debug.LogWarning("Prefab component type not found: " + p.Name); continue; }
                    Component c = type.IsInstanceOfType(go.transform) ? go.transform : go.AddComponent(type);
                    if (p.Value.ValueKind == JsonValueKind.Object) bindings.Add((c, p.Value));
                }
            if (e.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform, bindings);
            return go;
        }

        static string Str(JsonElement e, string key) => e.TryGetProperty(key, out JsonElement v) ? v.GetString() : null;

        static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types.Where(x => x != null).ToArray(); }
                foreach (Type t in all)
                    if (typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name) && (found == null || t.FullName == name))
                        found = t;
            }
            if (found != null) types[name] = found;
            return found;
        }

        static void Bind(object target, string member, JsonElement value, GameObject root)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(member, flags);
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType, root)); return; }
                PropertyInfo p = t.GetProperty(member, flags);
                if (p != null && typeof(UnityEvent).IsAssignableFrom(p.PropertyType)) { AddPersistentCalls((UnityEvent)p.GetValue(target), value, root); return; }
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, root)); return; }
            }
            Debug.LogWarning("Prefab field not found: " + target.GetType().Name + "." + member);
        }

        /// <summary>A Button's "onClick": {"target": "<path>", "component": "Type", "method": "Name"}, or a list of such, calls that component's public parameterless method.</summary>
        static void AddPersistentCalls(UnityEvent e, JsonElement v, GameObject root)
        {
            foreach (JsonElement c in v.ValueKind == JsonValueKind.Array ? v.EnumerateArray().ToArray() : new[] { v })
                e.persistent.Add(new PersistentCall { target = Find(root, Str(c, "target"), FindType(Str(c, "component"))), method = Str(c, "method") });
        }

        static Object Find(GameObject root, string path, Type type)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) { Debug.LogWarning("Prefab path not found: " + path); return null; }
            }
            return type == typeof(GameObject) || type == typeof(Object) ? t.gameObject : t.gameObject.GetComponentOf(type);
        }

        static object Convert(JsonElement v, Type type, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return v.GetString();
            if (type.IsEnum) return Enum.Parse(type, v.GetString());
            if (type.IsPrimitive) return System.Convert.ChangeType(v.GetRawText(), type, System.Globalization.CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(type))
            {
                string s = v.GetString();
                return s.StartsWith("@") ? Resources.Load(s.Substring(1), type) : Find(root, s, type);
            }
            if (v.ValueKind == JsonValueKind.Array)
            {
                JsonElement[] items = v.EnumerateArray().ToArray();
                if (type.IsArray)
                {
                    Array arr = Array.CreateInstance(type.GetElementType(), items.Length);
                    for (int i = 0; i < items.Length; i++) arr.SetValue(Convert(items[i], type.GetElementType(), root), i);
                    return arr;
                }
                if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
                {
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (JsonElement item in items) list.Add(Convert(item, type.GetGenericArguments()[0], root));
                    return list;
                }
                if (type.IsValueType)
                {
                    // Vectors, quaternions and colours: public float fields in order; a colour's alpha defaults to 1.
                    object boxed = Activator.CreateInstance(type);
                    FieldInfo[] fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                    for (int i = 0; i < fields.Length; i++)
                        fields[i].SetValue(boxed, i < items.Length ? items[i].GetSingle() : type == typeof(Color) ? 1f : 0f);
                    return boxed;
                }
            }
            // A [Serializable] class: a JSON object of its fields.
            object obj = Activator.CreateInstance(type, true);
            foreach (JsonProperty p in v.EnumerateObject()) Bind(obj, p.Name, p.Value, root);
            return obj;
        }
    }

    /// <summary>Deep-copies a GameObject tree as Instantiate does; references inside the tree point to the copies.</summary>
    static class Cloner
    {
        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var pairs = new List<(Component, Component)>();
            GameObject clone = CloneObject(source, map, pairs);
            foreach ((Component from, Component to) in pairs)
            {
                if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
                for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly))
                            f.SetValue(to, Copy(f.GetValue(from), map));
            }
            return clone;
        }

        static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(source.name, (Transform)Activator.CreateInstance(source.transform.GetType(), true));
            go.transform.CopyFrom(source.transform);
            go.layer = source.layer;
            go.tag = source.tag;
            if (!source.activeSelf) go.SetActive(false);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(go);
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in source.transform.children)
                CloneObject(child.gameObject, map, pairs).transform.SetParentQuiet(go.transform, false);
            return go;
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case string _: return value;
                // Delegates are shared with the copy here, while Unity does not serialize delegate
                // fields and so does not copy them into a clone.
                case Delegate _: return value;
                case Array arr:
                    Array newArr = (Array)arr.Clone();
                    for (int i = 0; i < arr.Length; i++) newArr.SetValue(Copy(arr.GetValue(i), map), i);
                    return newArr;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(Copy(item, map));
                    return newList;
            }
            Type type = value.GetType();
            bool serializable = false;
            for (Type t = type; t != null && t.Assembly != typeof(object).Assembly; t = t.BaseType)
                serializable |= t.IsDefined(typeof(SerializableAttribute), false);
            // A class without [Serializable] is shared by reference here; Unity does not serialize
            // such a class, so its clone does not get the value.
            if (type.IsValueType || !serializable) return value;
            object copy = RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, Copy(f.GetValue(value), map));
            return copy;
        }
    }
}
