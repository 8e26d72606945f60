// Stand-in for the Unity engine's YieldInstruction: what a coroutine can wait on.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
