// Stand-in for the platform login server: a StandInServer on loopback.
namespace Servers
{
    public class PlatformLoginServer : StandInServer
    {
        public PlatformLoginServer(int port) : base(port) { }
    }
}
