// Stand-in for the Unity engine's AndroidJavaObject: hands calls to the Java-side stand-in object registered for the class.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal object m_target;
        internal string m_className;

        internal AndroidJavaObject(string className, object target)
        {
            m_className = className;
            m_target = target;
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Convert<ReturnType>(Invoke(methodName, args)); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Convert<FieldType>(Read(fieldName)); }

        /// <summary>
        /// Dispose does nothing here, while Unity's AndroidJavaObject releases its Java reference.
        /// </summary>
        public void Dispose() { }

        object Invoke(string methodName, object[] args)
        {
            if (m_target == null)
            {
                Debug.Log("AndroidJava: no Java side for " + m_className + "." + methodName);
                return null;
            }
            // Methods are matched by name and argument count only, and the first match is called;
            // a missing method logs and gives null here, where Unity throws an
            // AndroidJavaException.
            foreach (MethodInfo m in m_target.GetType().GetMethods())
                if (m.Name == methodName && m.GetParameters().Length == args.Length) return m.Invoke(m_target, args);
            Debug.LogError("AndroidJava: no method " + m_className + "." + methodName);
            return null;
        }

        object Read(string fieldName)
        {
            if (m_target == null)
            {
                Debug.Log("AndroidJava: no Java side for " + m_className + "." + fieldName);
                return null;
            }
            Type t = m_target.GetType();
            FieldInfo f = t.GetField(fieldName);
            if (f != null) return f.GetValue(m_target);
            PropertyInfo p = t.GetProperty(fieldName);
            if (p != null) return p.GetValue(m_target);
            Debug.LogError("AndroidJava: no field " + m_className + "." + fieldName);
            return null;
        }

        T Convert<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && (value != null || m_target == null))
                return (T)(object)(value as AndroidJavaObject ?? new AndroidJavaObject(value == null ? m_className : value.GetType().Name, value));
            return value is T t ? t : default(T);
        }
    }
}
