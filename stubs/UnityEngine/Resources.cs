// Stand-in for the Unity engine's Resources: each asset is a blank placeholder (data/prefabs.json names what a prefab holds).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Resources
    {
        internal sealed class PrefabEntry
        {
            public string script { get; set; }
            public Dictionary<string, string> children { get; set; }
            public Dictionary<string, int> arrays { get; set; }
            public Dictionary<string, Dictionary<string, JsonElement>> values { get; set; }
            public List<string> hidden { get; set; }
        }

        static readonly JsonSerializerOptions s_valueOptions = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

        internal static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();
        static Dictionary<string, PrefabEntry> s_entries;
        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        /// <summary>
        /// Without a type, the path is read as a prefab, whereas Unity's Load(path) gives whatever
        /// asset lies at that path.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>
        /// Any path gives an object here, built from its data-file entry or from nothing, while
        /// Unity's Resources.Load gives null for a path with no asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            if (s_loaded.TryGetValue(key, out Object found)) return found;
            Object asset;
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject))
                asset = Prefab(path);
            else if (typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                GameObject go = Prefab(path);
                asset = go.GetComponent(systemTypeInstance) ?? Add(go, systemTypeInstance);
            }
            else
            {
                asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
                asset.name = path.Substring(path.LastIndexOf('/') + 1);
            }
            s_loaded[key] = asset;
            return asset;
        }

        static Dictionary<string, PrefabEntry> Entries
        {
            get
            {
                if (s_entries == null)
                {
                    string file = Path.Combine(Application.dataPath, "prefabs.json");
                    s_entries = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, PrefabEntry>>(File.ReadAllText(file))
                        : new Dictionary<string, PrefabEntry>();
                }
                return s_entries;
            }
        }

        static GameObject Prefab(string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Entries.TryGetValue(path, out PrefabEntry entry);
            entry = entry ?? new PrefabEntry();
            GameObject root = new GameObject(name, true);
            Type script = FindType(entry.script ?? name);
            if (script != null) Add(root, script);
            else if (entry.script != null) Debug.LogWarning("No script named " + entry.script + " for " + path);
            List<GameObject> listed = new List<GameObject>();
            if (entry.children != null)
                foreach (KeyValuePair<string, string> child in entry.children)
                {
                    GameObject go = At(root, child.Key);
                    foreach (string typeName in (child.Value ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
                    {
                        Type type = FindType(typeName.Trim());
                        if (type != null && go.GetComponent(type) == null) Add(go, type);
                    }
                    if (go != root) listed.Add(go);
                }
            if (entry.values != null)
                foreach (KeyValuePair<string, Dictionary<string, JsonElement>> part in entry.values)
                    foreach (KeyValuePair<string, JsonElement> value in part.Value) Set(root, At(root, part.Key), value.Key, value.Value);
            foreach (GameObject go in listed) Fill(go, entry.arrays ?? new Dictionary<string, int>(), 1);
            Fill(root, entry.arrays ?? new Dictionary<string, int>(), 0);
            if (entry.hidden != null)
                foreach (string hidden in entry.hidden) At(root, hidden).SetActive(false);
            return root;
        }

        static GameObject At(GameObject root, string path)
        {
            return path.Length == 0 ? root : Child(root.transform, path);
        }

        // Sets the member of that name on the first component of go that has it; an object is named by its path in the prefab.
        static void Set(GameObject root, GameObject go, string member, JsonElement value)
        {
            foreach (Component c in go.m_components)
            {
                FieldInfo f = c.GetType().GetField(member);
                PropertyInfo p = f == null ? c.GetType().GetProperty(member) : null;
                if (f == null && (p == null || !p.CanWrite)) continue;
                Type type = f != null ? f.FieldType : p.PropertyType;
                object v = value.ValueKind != JsonValueKind.String || !typeof(Object).IsAssignableFrom(type) ? value.Deserialize(type, s_valueOptions)
                    : type == typeof(GameObject) ? At(root, value.GetString()) : At(root, value.GetString()).GetComponent(type);
                if (f != null) f.SetValue(c, v);
                else p.SetValue(c, v);
                return;
            }
            Debug.LogWarning("No member " + member + " on " + go.name);
        }

        static Component Add(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = go;
            go.m_components.Add(c);
            return c;
        }

        static GameObject Child(Transform parent, string path)
        {
            foreach (string part in path.Split('/'))
            {
                Transform next = parent.Find(part);
                if (next == null)
                {
                    next = new GameObject(part, true).transform;
                    next.SetParentRaw(parent);
                }
                parent = next;
            }
            return parent.gameObject;
        }

        // Gives each null public field of an object or component type of the game's scripts a child named after the field.
        // An array field the data file sizes is filled even when the script gives it one, as a prefab overrides it.
        static void Fill(GameObject go, Dictionary<string, int> arrays, int depth)
        {
            if (depth > 3) return;
            foreach (Component c in go.m_components.ToArray())
            {
                Assembly asm = c.GetType().Assembly;
                if (asm == typeof(Object).Assembly || asm.GetName().Name == "NGUI") continue;
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    Array old = f.GetValue(c) as Array;
                    if (f.GetValue(c) != null && !(f.FieldType.IsArray && arrays.ContainsKey(f.Name)) && (old == null || old.Length == 0 || old.GetValue(0) != null)) continue;
                    Type type = f.FieldType;
                    if (type.IsArray && Slot(type.GetElementType()))
                    {
                        if (!arrays.TryGetValue(f.Name, out int length) && old != null) length = old.Length;
                        Array a = Array.CreateInstance(type.GetElementType(), length);
                        // A child named after the field holds the elements named by their index.
                        string prefix = go.transform.Find(f.Name) != null ? f.Name + "/" : f.Name;
                        for (int i = 0; i < length; i++) a.SetValue(Part(go, prefix + i, type.GetElementType(), arrays, depth), i);
                        f.SetValue(c, a);
                    }
                    else if (Slot(type)) f.SetValue(c, Part(go, f.Name, type, arrays, depth));
                }
            }
        }

        static bool Slot(Type type)
        {
            return type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract);
        }

        static Object Part(GameObject parent, string name, Type type, Dictionary<string, int> arrays, int depth)
        {
            GameObject go = Child(parent.transform, name);
            if (type == typeof(GameObject)) return go;
            Component c = go.GetComponent(type);
            if (c == null)
            {
                c = Add(go, type);
                Fill(go, arrays, depth + 1);
            }
            return c;
        }

        static Type FindType(string name)
        {
            if (s_types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) found = t;
            }
            s_types[name] = found;
            return found;
        }
    }
}
