using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Servers;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the UI roots as the game's start (GameLauncher) builds them, the client
/// joined to a game server stand-in with the handlers a test names, and the reads and waits on them.
/// </summary>
public abstract class TestSetup : IDisposable
{
    protected readonly GameServer m_Server = new GameServer(0);
    protected readonly GameObject m_Window;

    protected TestSetup(params Type[] handlers)
    {
        m_Window = Roots();
        Connect(m_Server, handlers);
    }

    public virtual void Dispose()
    {
        Host.Reset();
        m_Server.Dispose();
    }

    /// <summary>How many frames with this sub the server has had.</summary>
    protected int Count(CMD_GAME sub)
    {
        return m_Server.Received.Count(f => f.Sub == (uint)sub);
    }

    /// <summary>Clears the scene and builds the UI roots, the town's main screen and the city through GameLauncher; gives the window root.</summary>
    public static GameObject Roots()
    {
        Host.Reset();
        GameLauncher.CreateUI();
        GameLauncher.CreateCity();
        return GameObject.Find(MasterWnd.strRoot);
    }

    /// <summary>Joins the client to the server and puts the network and the handlers named on a "GameLauncher" object, as LuanchLoader does.</summary>
    public static void Connect(GameServer server, params Type[] handlers)
    {
        HandleGameNetMessage.Connect("127.0.0.1", server.Port);
        GameObject launcher = new GameObject("GameLauncher");
        launcher.AddComponent<HandleGameNetMessage>();
        foreach (Type handler in handlers)
            launcher.AddComponent(handler);
        Host.RunFrame();
    }

    /// <summary>The server sends the player's data on entering; frames run until the city has made the player from it.</summary>
    public static void Enter(GameServer server, CMD_G_MasterData master)
    {
        PlayerData old = PlayerData.MyData;
        server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_PLAYER_DATA, Converter.Struct2Bytes(master));
        RunUntil(() => PlayerData.MyData != old);
    }

    /// <summary>The server sends the changed master record; frames run until it is stored.</summary>
    public static void Master(GameServer server, CMD_G_MasterData master)
    {
        server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_MASTER_INFO, Converter.Struct2Bytes(master));
        RunUntil(() => Converter.Struct2Bytes(TownMain.GetMasterInfo()).SequenceEqual(Converter.Struct2Bytes(master)));
    }

    /// <summary>The server sends a reward record (a resource and an item in the first places); frames run until it is stored.</summary>
    public static void Reward(GameServer server, int id, int resId, int resNum, int itemId = 0, int itemNum = 0)
    {
        server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_REWARD_UPDATE, Converter.Struct2Bytes(new CMD_G_ActiveRewardUpdate { iRewardID = id,
            aResID = new[] { resId, 0, 0, 0 }, aResNum = new[] { resNum, 0, 0, 0 }, aItemID = new[] { itemId, 0, 0, 0 }, aItemNum = new[] { itemNum, 0, 0, 0 } }));
        RunUntil(() => PlayerData.GlobalData[PlayerData.DYN_VALUE.VT_REWARD, id] != null);
    }

    /// <summary>The server sends package records (index, id, count for each; a count of 0 empties the place); frames run until the last is stored.</summary>
    public static void Items(GameServer server, params int[] v)
    {
        CMD_G_ItemData[] items = new CMD_G_ItemData[v.Length / 3];
        for (int i = 0; i < items.Length; i++)
            items[i] = new CMD_G_ItemData { iIndex = v[3 * i], iID = v[3 * i + 1], iCount = v[3 * i + 2] };
        server.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_ITEM_INFO, Converter.Structs2Bytes(items));
        CMD_G_ItemData last = items[items.Length - 1];
        RunUntil(() => PlayerData.MyData.GetData<CMD_G_ItemData>(DATATYPE.PACKAGE, last.iIndex).Equals(last.iCount > 0 ? last : default(CMD_G_ItemData)));
    }

    /// <summary>The server sends the clan's members; frames run until the last is stored.</summary>
    public static void Members(GameServer server, params CMD_G_FightTeamMember[] members)
    {
        server.Send((uint)CMD_GAME.MAIN_G_FIGHTTEAM_EVENT, (uint)CMD_GAME.SUB_G_FIGHTTEAM_MEMBER, Converter.Structs2Bytes(members));
        RunUntil(() => ClanData.MyData.hasData((int)FightTeamDataType.MemberInfo, members[members.Length - 1].dwUserID));
    }

    /// <summary>Runs frames until done holds, as the host's loop does; fails if it does not within 20 s.</summary>
    public static void RunUntil(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        bool ok;
        while (!(ok = done()) && sw.ElapsedMilliseconds < 20000)
        {
            Host.RunFrame();
            Thread.Sleep(10);
        }
        Assert.True(ok, "timed out");
    }

    /// <summary>The texts of the toasts shown, oldest first.</summary>
    public static string[] Toasts()
    {
        return GameObject.Find(Toast.strRoot).GetComponentsInChildren<Toast>().Select(t => t.m_lbText.text).ToArray();
    }

    public static string LastToast()
    {
        return Toasts().LastOrDefault();
    }

    /// <summary>A text as the server's fixed-size fields hold it: UTF-8, padded with zeros.</summary>
    public static byte[] Text(string s, int size)
    {
        byte[] b = new byte[size];
        Encoding.UTF8.GetBytes(s).CopyTo(b, 0);
        return b;
    }
}
