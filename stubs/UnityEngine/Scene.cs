// Stand-in for the Unity engine's scene: the live objects, the frame's lifecycle calls, coroutines, Invoke and deferred destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Scene
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Coroutine handle = new Coroutine();
            public object wait;
            public float until;
            public int frame;
            public string invoke;
        }

        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Routine> s_routines = new List<Routine>();
        static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        internal static readonly HashSet<GameObject> s_kept = new HashSet<GameObject>();

        internal static void Add(GameObject go) { s_objects.Add(go); }
        internal static List<GameObject> Objects() { return new List<GameObject>(s_objects); }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.m_awoken && !c.gameObject.m_asset)
            {
                mb.m_awoken = true;
                // Only Awake is sent here. Unity also sends OnEnable to an enabled script right
                // after Awake, and this scene never sends OnEnable.
                Messages.Call(mb, "Awake");
            }
        }

        internal static void AwakeAll(GameObject go)
        {
            if (go.m_destroyed || go.m_asset || !go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray()) Awake(c);
            foreach (Transform t in go.transform.children.ToArray()) AwakeAll(t.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float at) { s_destroys.Add(new KeyValuePair<Object, float>(obj, at)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
                foreach (Component c in go.m_components.ToArray()) DestroyComponent(c);
                go.transform.SetParentRaw(null);
                go.m_destroyed = true;
                s_objects.Remove(go);
                s_kept.Remove(go);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed: destroy the GameObject instead.");
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            // OnDestroy goes out with no OnDisable before it. Unity first sends OnDisable to a
            // script that was enabled and active.
            if (c is MonoBehaviour mb && mb.m_awoken) Messages.Call(mb, "OnDestroy");
            c.m_destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner };
            r.stack.Push(routine);
            Step(r);
            if (r.stack.Count > 0) s_routines.Add(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            s_routines.RemoveAll(r => r.owner == owner && r.invoke == null);
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time)
        {
            s_routines.Add(new Routine { owner = owner, invoke = name, until = Time.time + time, frame = Time.frameCount });
        }

        static void Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); r.stack.Clear(); break; }
                if (!moved) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                r.frame = Time.frameCount;
                if (y is WaitForSeconds w) r.until = Time.time + w.m_seconds;
                return;
            }
            r.handle.m_done = true;
        }

        static bool Due(Routine r)
        {
            if (Time.frameCount <= r.frame) return false;
            if (r.invoke != null || r.wait is WaitForSeconds) return Time.time >= r.until;
            if (r.wait is WWW www) return www.isDone;
            if (r.wait is Coroutine c) return c.m_done;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in s_routines.ToArray())
            {
                if (!s_routines.Contains(r)) continue;
                if (r.owner.m_destroyed || (r.invoke == null && !r.owner.gameObject.activeInHierarchy))
                {
                    s_routines.Remove(r);
                    continue;
                }
                if (!Due(r)) continue;
                if (r.invoke != null)
                {
                    s_routines.Remove(r);
                    Messages.Call(r.owner, r.invoke);
                    continue;
                }
                Step(r);
                if (r.stack.Count == 0) s_routines.Remove(r);
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components)
                        if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static bool Runs(MonoBehaviour mb) { return !mb.m_destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>
        /// Each frame sends only Start, Update and LateUpdate. Unity's frame also runs FixedUpdate,
        /// which no step here sends.
        /// </summary>
        internal static void RunFrame()
        {
            foreach (MonoBehaviour mb in Live())
                if (!mb.m_started && Runs(mb))
                {
                    mb.m_started = true;
                    Messages.Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in Live())
                if (mb.m_started && Runs(mb)) Messages.Call(mb, "Update");
            RunRoutines();
            foreach (MonoBehaviour mb in Live())
                if (mb.m_started && Runs(mb)) Messages.Call(mb, "LateUpdate");
            foreach (KeyValuePair<Object, float> d in s_destroys.ToArray())
                if (d.Value <= Time.time)
                {
                    s_destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            if (Application.s_pendingLevel != null)
            {
                foreach (GameObject go in Objects())
                    if (go.transform.parent == null && !s_kept.Contains(go)) DestroyNow(go);
                Application.loadedLevelName = Application.s_pendingLevel;
                Application.s_pendingLevel = null;
            }
            Time.frameCount++;
            // Time moves by a fixed deltaTime per frame, not by the real time the frame took as in
            // Unity.
            Time.time += Time.deltaTime;
        }

        internal static void Reset()
        {
            foreach (GameObject go in Objects())
                if (go.transform.parent == null) DestroyNow(go);
            s_objects.Clear();
            s_routines.Clear();
            s_destroys.Clear();
            s_kept.Clear();
            Time.time = 0f;
            Time.frameCount = 0;
            Application.loadedLevelName = "";
            Application.s_pendingLevel = null;
            Resources.s_loaded.Clear();
        }

        // Copies a hierarchy: new objects, the same components, serialized fields copied with references inside it mapped to the copies.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            AwakeAll(root);
            return root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.layer = src.layer;
            go.SetActive(src.activeSelf);
            Transform t = go.transform;
            if (parent != null) t.SetParentRaw(parent);
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = t;
            foreach (Component c in src.m_components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_gameObject = go;
                go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map);
            return go;
        }

        // Copies what Unity serializes: the engine's own state, and a script's public and [SerializeField] fields of a kind
        // Unity keeps; the copy's other fields stay as its constructor made them.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type type = src.GetType(); type != typeof(Component); type = type.BaseType)
            {
                if (type == typeof(MonoBehaviour)) continue;
                bool engine = type.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine ? !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        : (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized && Serialized(f.FieldType))
                        f.SetValue(dst, Remap(f.GetValue(src), map));
            }
        }

        // Numbers, enums, strings, object references, the engine's structs, and arrays and lists of them.
        static bool Serialized(Type t)
        {
            if (t.IsArray) return Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            // Only the engine's own structs pass here. Unity also serializes and copies a script's
            // fields of its own [Serializable] classes and structs, which this check rejects.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
