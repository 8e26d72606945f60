// Stand-in for the Unity engine's script messages: finds a method by name, most-derived first, any visibility.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Resolves a name against the nearest class below MonoBehaviour that declares it, taking only
    /// non-generic methods with at most one parameter, cached per type and name; Send prefers the
    /// one-parameter method when the value fits, a returned IEnumerator starts a coroutine, and
    /// exceptions thrown inside are logged.
    /// </summary>
    static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> s_cache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Lookup(Type type, string name)
        {
            if (s_cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                List<MethodInfo> list = new List<MethodInfo>();
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                if (list.Count > 0) { found = list.ToArray(); break; }
            }
            s_cache[(type, name)] = found;
            return found;
        }

        // Calls the lifecycle method of that name (Awake, Start, Update...) if the script has one.
        internal static void Call(Component c, string name)
        {
            foreach (MethodInfo m in Lookup(c.GetType(), name))
                if (m.GetParameters().Length == 0) { Invoke(c, m, null); return; }
        }

        // Calls the method of that name with the value when it takes one, without it when it takes none.
        internal static bool Send(Component c, string name, object value)
        {
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in Lookup(c.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) none = m;
                else if (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)) one = m;
            }
            if (one != null && (value != null || none == null)) Invoke(c, one, new object[] { value });
            else if (none != null) Invoke(c, none, null);
            else
            {
                if (Lookup(c.GetType(), name).Length > 0)
                    Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": the parameter does not match");
                return false;
            }
            return true;
        }

        static void Invoke(Component c, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(c, args);
                if (result is System.Collections.IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
