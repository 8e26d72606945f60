// Stand-in for the game server: a StandInServer on loopback.
namespace Servers
{
    public class GameServer : StandInServer
    {
        public GameServer(int port) : base(port) { }
    }
}
