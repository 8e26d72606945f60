using System;
using UnityEngine;

/// <summary>
/// The platform login server connection. The SDK controls send their channel login through it;
/// each frame, Update raises OnMessage for every reply received since.
/// </summary>
public class PlatformServer : MonoBehaviour
{
    private static NetClient m_Net = new NetClient();

    public static event Action<CMD_Net_Mes> OnMessage;

    public static void Connect(string host, int port)
    {
        m_Net.Connect(host, port);
    }

    /// <summary>
    /// Fills the part every channel login carries: the channel name and its sub-channel.
    /// </summary>
    public static void SetLoginInfo(ref CMD_PS_LoginInfo info)
    {
        info.cSdkName = VersionDefine.sdkName;
        info.iSubVandor = SdkControl.Instance.subVandor;
    }

    public static void SendRequst<T>(uint main, uint sub, T data) where T : struct
    {
        byte[] buf = Converter.Struct2Bytes(data);
        Send(main, sub, buf, (uint)buf.Length);
    }

    public static void Send(uint main, uint sub, byte[] buf, uint len)
    {
        m_Net.Send(main, sub, buf, len);
    }

    private void Update()
    {
        CMD_Net_Mes msg;
        while (m_Net.Receive(out msg))
        {
            if (OnMessage != null)
            {
                OnMessage(msg);
            }
        }
    }
}
