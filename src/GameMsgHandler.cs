using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the components that take game server messages. Each registers the (main, sub) pairs it
/// wants; a message goes to every live handler that registered its pair and to no other.
/// </summary>
public abstract class GameMsgHandler : MonoBehaviour
{
    private static Dictionary<long, List<GameMsgHandler>> m_Handlers = new Dictionary<long, List<GameMsgHandler>>();

    protected void RegisterNetEvent(CMD_GAME main, CMD_GAME sub)
    {
        // Main ID in the high 32 bits, sub ID in the low 32, as the handlers build it.
        long key = ((long)(int)main << 32) + (int)sub;
        List<GameMsgHandler> list;
        if (!m_Handlers.TryGetValue(key, out list))
        {
            list = new List<GameMsgHandler>();
            m_Handlers.Add(key, list);
        }
        if (!list.Contains(this))
        {
            list.Add(this);
        }
    }

    public abstract void HandleNetMsg(CMD_Net_Mes msg);

    public static void Dispatch(CMD_Net_Mes msg)
    {
        List<GameMsgHandler> list;
        if (!m_Handlers.TryGetValue(((long)msg.dwMainID << 32) + msg.dwSubID, out list))
        {
            return;
        }
        // Destroyed handlers are dropped; a handler may register more pairs while it runs.
        list.RemoveAll(h => h == null);
        foreach (GameMsgHandler handler in list.ToArray())
        {
            handler.HandleNetMsg(msg);
        }
    }
}
