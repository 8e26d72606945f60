// Stand-in for the Unity engine's TouchPhase.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }
}
