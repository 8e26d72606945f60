// Stand-in for the platform login server: a StandInServer on loopback that answers the channel SDK logins.
using System;
using System.Text;

namespace Servers
{
    public class PlatformLoginServer : StandInServer
    {
        public PlatformLoginServer(int port) : base(port) { }

        /// <summary>
        /// Answers a channel login (main 20001) on its sub + 1 with the account made from the
        /// login's own fields: the channel, "_" and the SDK's user id (or ticket, code, name).
        /// The layouts are those of the client's CMD_PS_* structs.
        /// </summary>
        protected override void Answer(Frame f)
        {
            byte[] p = f.Payload;
            string account;
            int size = 64;
            switch (f.Main == 20001u ? f.Sub : 0u)
            {
                case 72u: account = "mi_" + BitConverter.ToInt64(p, 0); size = 192; break;
                case 75u: account = "qh_" + Text(p, 0, 256); size = 352; break;
                case 90u: account = "dl_" + BitConverter.ToInt64(p, 0); break;
                case 96u: account = "91_" + BitConverter.ToInt64(p, 0); break;
                case 100u: account = "dj_" + BitConverter.ToInt64(p, 0); break;
                case 104u: account = "cooguo_" + BitConverter.ToInt32(p, 0); break;
                case 108u: account = "pipaw_" + Text(p, 0, 64); break;
                case 110u: account = "ifeng_" + Text(p, 0, 256); size = 132; break;
                // The single-SDK login: the channel name, the login info, then the SDK's raw info.
                case 112u: account = Text(p, 0, 32) + "_" + Encoding.UTF8.GetString(p, 68, p.Length - 68); size = 128; break;
                default: return;
            }
            byte[] reply = new byte[size];
            Encoding.UTF8.GetBytes(account, 0, Math.Min(account.Length, 63), reply, 0);
            Send(20001u, f.Sub + 1, reply);
        }

        static string Text(byte[] p, int offset, int size)
        {
            string s = Encoding.UTF8.GetString(p, offset, size);
            int end = s.IndexOf('\0');
            return end < 0 ? s : s.Substring(0, end);
        }
    }
}
