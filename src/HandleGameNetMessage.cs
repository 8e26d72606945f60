using UnityEngine;

/// <summary>
/// The game server connection. SendNetData frames a request; each frame, Update hands every message
/// received since to the GameMsgHandlers registered for its (main, sub) pair.
/// </summary>
public class HandleGameNetMessage : MonoBehaviour
{
    private static NetClient m_Net = new NetClient();

    public static void Connect(string host, int port)
    {
        m_Net.Connect(host, port);
    }

    public static void SendNetData(byte[] data, CMD_GAME main, CMD_GAME sub)
    {
        m_Net.Send((uint)main, (uint)sub, data, (uint)data.Length);
    }

    private void Update()
    {
        CMD_Net_Mes msg;
        while (m_Net.Receive(out msg))
        {
            GameMsgHandler.Dispatch(msg);
        }
    }
}
