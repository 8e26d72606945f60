// Stand-in for the Unity engine's MonoBehaviour: scripts with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Scene.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() { Scene.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Scene.Invoke(this, methodName, time); }
    }
}
