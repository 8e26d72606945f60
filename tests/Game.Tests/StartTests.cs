using System;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>The game as the scene starts it: the "GameLauncher" object alone, joined to a game server stand-in.</summary>
public class StartTests : IDisposable
{
    readonly GameServer m_Server = new GameServer(0);

    public StartTests()
    {
        Host.Reset();
        new GameObject("GameLauncher").AddComponent<GameLauncher>();
        Host.RunFrame();
        // The test's server stands in for the one the settings name.
        HandleGameNetMessage.Connect("127.0.0.1", m_Server.Port);
    }

    public void Dispose()
    {
        Host.Reset();
        m_Server.Dispose();
        PlayerData.MyData = null;
    }

    [Fact]
    public void ThePlayersDataOnEnteringMakesThePlayerWhoseTitlesAndRequestsFollow()
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_PLAYER_DATA, Converter.Struct2Bytes(new CMD_G_MasterData { dwUserID = 501, cNickName = "新人" }));
        CMD_G_TitleData title = new CMD_G_TitleData { iTitleID = 2, iEffectiveTime = -1, bIsUse = 1 };
        m_Server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_TITLE_DATA, Converter.Struct2Bytes(title));
        TestSetup.RunUntil(() => PlayerData.MyData != null && PlayerData.MyData.hasData((int)PQT_Data.Title, 2));
        Assert.Equal("新人", TownMain.MasterName);

        // The main screen's prompt sends the player's id.
        PopUpWindow.PopUpStaminaAskBuy(-20);
        UICamera.Click(GameObject.Find("MessageBox(Clone)").GetComponent<MessageBox>().btnOK);
        Frame f = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_MARKET_EVENT_CITY, (uint)CMD_GAME.SUB_G_MARKET_BUY_STATMINA);
        Assert.Equal(501u, Converter.Bytes2Struct<CMD_G_BuyStatmina>(f.Payload).dwUserID);
    }
}
