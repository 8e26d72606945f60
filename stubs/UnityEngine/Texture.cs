// Stand-in for the Unity engine's Texture: an image with a name and a size.
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }
}
