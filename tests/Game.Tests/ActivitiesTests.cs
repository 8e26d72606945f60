using System;
using System.Collections.Generic;
using System.Text;
using Servers;
using UnityEngine;
using Xunit;

public class ActivitiesTests : IDisposable
{
    readonly GameServer m_Server = new GameServer(0);
    readonly GameObject m_Toasts;

    public ActivitiesTests()
    {
        Host.Reset();
        ActivitiesData.Clear();
        PlayerData.MyData = new PlayerData();
        PlayerData.GlobalData = new PlayerData();
        PlayerData.MyData[(int)PQT_Data.Master] = new CMD_G_MasterData { dwUserID = 77, iDiamond = 100 };
        // The roots and handlers as GameLauncher makes them, connected to this test's server.
        GameObject anchor = NGUITools.AddChild(new GameObject("UI Root (2D)"));
        anchor.name = "Anchor";
        NGUITools.AddChild<UIPanel>(anchor).name = "PanelUI 1 Window";
        m_Toasts = NGUITools.AddChild<UIPanel>(anchor).gameObject;
        m_Toasts.name = "PanelUI 3 Toast";
        GameObject launcher = new GameObject("GameLauncher");
        launcher.AddComponent<HandleGameNetMessage>();
        launcher.AddComponent<ActivitiesNetMsg>();
        HandleGameNetMessage.Connect("127.0.0.1", m_Server.Port);
        Host.RunFrame();
    }

    public void Dispose()
    {
        Host.Reset();
        m_Server.Dispose();
        ActivitiesData.Clear();
        PlayerData.MyData = null;
    }

    static byte[] Text(string s, int size)
    {
        byte[] b = new byte[size];
        byte[] t = Encoding.UTF8.GetBytes(s);
        Array.Copy(t, b, t.Length);
        return b;
    }

    internal static G_ActiveEventData Def(int id, int type, float p1, float p2 = 0, string name = "", string d1 = "", string d2 = "")
    {
        return new G_ActiveEventData { iAEID = id, iType = type, iSortID = id, iRewardID = id, fProperty1 = p1, fProperty2 = p2,
            cName = Text(name, 64), cDescript1 = Text(d1, 256), cDescript2 = Text(d2, 256) };
    }

    internal static CMD_G_ActiveEventDataUpdate State(int id, int status, int quantity = 0, int timeStatus = 1, int time = 0)
    {
        return new CMD_G_ActiveEventDataUpdate { iActiveID = id, iActiveStatus = status, iActiveQuanity = quantity, iTimeStatus = timeStatus, iTime = time };
    }

    internal static void Reward(int id, int resId, int resNum, int itemId = 0, int itemNum = 0)
    {
        PlayerData.GlobalData[PlayerData.DYN_VALUE.VT_REWARD, id] = new CMD_G_ActiveRewardUpdate { iRewardID = id,
            aResID = new[] { resId, 0, 0, 0 }, aResNum = new[] { resNum, 0, 0, 0 },
            aItemID = new[] { itemId, 0, 0, 0 }, aItemNum = new[] { itemNum, 0, 0, 0 } };
    }

    /// <summary>The server stand-in sends the records; frames run until done holds.</summary>
    void Send<T>(CMD_GAME sub, Func<bool> done, params T[] data) where T : struct
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)sub, Converter.Structs2Bytes(data));
        NetworkTests.RunUntil(done);
    }

    Frame Request(CMD_GAME sub)
    {
        return m_Server.WaitFor((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)sub);
    }

    List<string> ToastTexts()
    {
        List<string> texts = new List<string>();
        foreach (Toast t in m_Toasts.GetComponentsInChildren<Toast>())
            texts.Add(t.m_lbText.text);
        return texts;
    }

    bool Requested(CMD_GAME sub)
    {
        System.Threading.Thread.Sleep(100);
        foreach (Frame f in m_Server.Received)
            if (f.Sub == (uint)sub)
                return true;
        return false;
    }

    [Fact]
    public void ActivitiesDataKeepsTheServersActivitiesByIdAndType()
    {
        Send(CMD_GAME.SUB_G_ACTIVE_INFO_UPDATE, () => ActivitiesData.rewardsEx.Count == 6,
            Def(101, 20, 100), Def(102, 20, 500), Def(201, 31, 1), Def(202, 31, 1), Def(40, 40, 0), Def(22, 22, 0));
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(22) != null,
            State(101, 2, 100), State(102, 0, 120), State(201, 1), State(40, 0), State(22, 1));

        ActivitiesData chest = ActivitiesData.GetByID(102);
        Assert.Equal(120, chest.GetProgress());
        Assert.Equal(380, chest.GetLeftTimes());
        List<object> chests = new List<object>();
        ActivitiesData.GetDataByType(20, chests);
        Assert.Equal(2, chests.Count);
        // The first claimable one, else the first in progress.
        Assert.Same(chest, ActivitiesData.GetCurDataByType(20));
        Assert.Same(chest, ActivitiesData.GetCurChargeData(chests));

        // An update keeps the object and takes the new state.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => chest.GetCompeleteState() == 1, State(102, 1, 500));
        Assert.Same(chest, ActivitiesData.GetByID(102));
        Assert.Same(chest, ActivitiesData.GetCurDataByType(20));

        // A type that holds one activity drops the old one for the new.
        Send(CMD_GAME.SUB_G_ACTIVE_UPDATE, () => ActivitiesData.GetByID(202) != null, State(202, 1));
        Assert.Null(ActivitiesData.GetByID(201));
        Assert.Same(ActivitiesData.GetByID(202), ActivitiesData.GetFirstDataByType(31));

        m_Server.Send((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_DEL, Converter.Int2Bytes(101));
        NetworkTests.RunUntil(() => ActivitiesData.GetByID(101) == null);
        Assert.Null(ActivitiesData.GetByID(101));
        Assert.True(ActivitiesData.HasTypeActivity(20));

        // States that other systems give: the dragon balls and the daily wheel.
        DragonBallData.myData.m_bWished = false;
        Assert.Equal(1, ActivitiesData.GetByID(40).GetCompeleteState());
        DragonBallData.myData.m_bWished = true;
        Assert.Equal(2, ActivitiesData.GetByID(40).GetCompeleteState());
        DragonBallData.myData.m_bWished = false;
        Assert.Equal(2, ActivitiesData.GetByID(22).GetCompeleteState());
    }
}
