// Stand-in servers' record of one frame: main and sub codes and the payload.
namespace Servers
{
    public class Frame
    {
        public uint Main;
        public uint Sub;
        public byte[] Payload;
    }
}
