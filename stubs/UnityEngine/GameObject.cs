// Stand-in for the Unity engine's GameObject: components, active state, messages, Find by name path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, SetActive(false) sends no OnDisable, and SendMessage also reaches objects that
    /// are inactive in the hierarchy, which Unity skips; there is no tag, CompareTag,
    /// BroadcastMessage or includeInactive overload, and the internal asset constructor keeps an
    /// object out of the scene.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_asset;
        bool m_active = true;
        Transform m_transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            Scene.Add(this);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_asset = asset;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!asset) Scene.Add(this);
        }

        public Transform transform { get { return m_transform; } }
        public int layer { get; set; }
        public bool activeSelf { get { return m_active; } }

        public bool activeInHierarchy
        {
            get { return m_active && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            m_active = value;
            if (value && activeInHierarchy) Scene.AwakeAll(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (activeInHierarchy) Scene.Awake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy) return null;
            T found = GetComponent<T>();
            if (found != null) return found;
            Transform t = m_transform;
            for (int i = 0; i < t.childCount; i++)
            {
                found = t.GetChild(i).gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> list = new List<T>();
            Collect(list);
            return list.ToArray();
        }

        void Collect<T>(List<T> list) where T : Component
        {
            if (!activeInHierarchy) return;
            foreach (Component c in m_components)
                if (c is T t && !c.m_destroyed) list.Add(t);
            for (int i = 0; i < m_transform.childCount; i++)
                m_transform.GetChild(i).gameObject.Collect(list);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
                if (!c.m_destroyed && c is MonoBehaviour && Messages.Send(c, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }

        public static GameObject Find(string name)
        {
            bool rootOnly = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in Scene.Objects())
            {
                if (go.name != parts[0] || !go.activeInHierarchy) continue;
                if (rootOnly && go.m_transform.parent != null) continue;
                if (parts.Length == 1) return go;
                Transform t = go.m_transform.Find(name.TrimStart('/').Substring(parts[0].Length + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
