// Stand-in for the Unity engine's AndroidJavaClass: a Java class whose Java side is a stand-in object registered by class name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, object> s_classes = new Dictionary<string, object>();

        public AndroidJavaClass(string className) : base(className, Lookup(className)) { }

        // Stand-in only: registers the object that answers the calls made on a Java class (null removes it).
        public static void Register(string className, object javaSide)
        {
            if (javaSide == null) s_classes.Remove(className);
            else s_classes[className] = javaSide;
        }

        static object Lookup(string className)
        {
            s_classes.TryGetValue(className, out object target);
            return target;
        }
    }
}
