// Stand-in for the Unity engine's SerializeField: a private field that Instantiate copies as it does a public one.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute { }
}
