// Stand-in for the Unity engine's Object: names, null on destroy, deferred Destroy, Instantiate.
namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;
        string m_name = "";

        public string name
        {
            get { return this is Component c && !IsNull(c.gameObject) ? c.gameObject.name : m_name; }
            set { if (this is Component c && !IsNull(c.gameObject)) c.gameObject.name = value; else m_name = value ?? ""; }
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Scene.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Any game object is kept here, child or root, whereas Unity keeps only root objects
            // and warns otherwise.
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) Scene.s_kept.Add(go);
        }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Scene.Clone(go);
            if (original is Component c) return Scene.Clone(c.gameObject).GetComponent(c.GetType());
            // Other objects get a shallow copy that shares references, where Unity copies them
            // through serialization.
            return (Object)original.MemberwiseClone();
        }
    }
}
