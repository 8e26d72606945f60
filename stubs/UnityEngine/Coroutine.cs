// Stand-in for the Unity engine's Coroutine: a running coroutine another one can wait on.
namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal bool m_done;

        internal Coroutine() { }
    }
}
