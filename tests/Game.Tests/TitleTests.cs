/*
 * Covers title handling end to end. Server frames fill two stores: per-title data in
 * PlayerData.MyData under PQT_Data.Title, and the list of title IDs in PlayerData.GlobalData. The
 * MasterTitle window redraws from these stores. The constructor enters with empty master data and
 * resets GlobalData and the static chat history, so each test starts with no titles. Titles must
 * run before any Stored or StoredList read, and OpenWindow after it, so that the window has items.
 */
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

public class TitleTests : TestSetup
{
    public TitleTests() : base(typeof(TitleNetMsg))
    {
        Enter(m_Server, new CMD_G_MasterData());
        PlayerData.GlobalData = new PlayerData();
        ChatInput.wholeChat.Clear();
    }

    public override void Dispose()
    {
        base.Dispose();
        // MyData is static and would otherwise carry titles into the next test.
        PlayerData.MyData = null;
    }

    void Send<T>(CMD_GAME main, CMD_GAME sub, T data) where T : struct
    {
        m_Server.Send((uint)main, (uint)sub, Converter.Struct2Bytes(data));
    }

    static CMD_G_TitleList List(params int[] ids)
    {
        // The list struct holds 128 IDs; unused entries stay 0, which gives the trailing 0 the
        // tests compare.
        CMD_G_TitleList list = new CMD_G_TitleList { iTitle = new int[128] };
        ids.CopyTo(list.iTitle, 0);
        return list;
    }

    // The server sends the titles held on entering (the worn one with 100 s left, the others lasting) and
    // their list; frames run until the list is stored.
    void Titles(int worn, params int[] ids)
    {
        m_Server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_TITLE_DATA, Converter.Structs2Bytes(ids.Select(id =>
            new CMD_G_TitleData { iTitleID = id, iEffectiveTime = id == worn ? 100 : -1, bIsUse = (byte)(id == worn ? 1 : 0) }).ToArray()));
        Send(CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_TITLE_LIST, List(ids));
        RunUntil(() => PlayerData.GlobalData[(int)PQT_Data.Title] != null);
    }

    static G_TitleData Stored(int id)
    {
        return PlayerData.MyData.GetData<G_TitleData>((int)PQT_Data.Title, id);
    }

    static int[] StoredList()
    {
        return ((CMD_G_TitleList)PlayerData.GlobalData[(int)PQT_Data.Title]).iTitle;
    }

    MasterTitle OpenWindow()
    {
        MasterWnd.Create("MasterTitle");
        MasterTitle wnd = MasterWnd.GetInstance<MasterTitle>();
        // Items are created after the window opens, so this waits for the first one.
        RunUntil(() => wnd.ItemMap.Count > 0);
        return wnd;
    }

    [Fact]
    public void TitleDataAndListsGoIntoTheStores()
    {
        Titles(2, 2, 3);

        Assert.True(Stored(2).bIsUse);
        Assert.Equal(100, Stored(2).iEffectiveTime);
        Assert.False(Stored(3).bIsUse);
        Assert.Equal(-1, Stored(3).iEffectiveTime);
        Assert.Equal(new[] { 2, 3, 0 }, StoredList()[..3]);

        // A later list from the city channel replaces the stored one outright: [2, 3] becomes [3],
        // not a merge.
        Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_LIST, List(3));
        RunUntil(() => StoredList()[0] == 3);
        Assert.Equal(new[] { 3, 0 }, StoredList()[..2]);
    }

    [Fact]
    public void GainedTitleIsStoredListedAndAnnounced()
    {
        Titles(0, 2);

        // A new title shows a toast, adds a line to the whole-chat history, stores its time and is
        // appended to the list: [2] becomes [2, 3].
        Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_TITLE, new CMD_G_ActiveTitle { iTitleID = 3, iLeftTime = 3600 });
        RunUntil(() => Toasts().Length > 0);
        Assert.Equal("获得头衔:[2dcf22]富甲一方[-]", Toasts()[0]);
        Assert.Equal("获得头衔:[2dcf22]富甲一方[-]", ((WholeChat)ChatInput.wholeChat[0]).chatTxt);
        Assert.Equal(3600, Stored(3).iEffectiveTime);
        Assert.Equal(new[] { 2, 3, 0 }, StoredList()[..3]);

        // A title held already only gets its new time: no announcement, no second list entry.
        Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_TITLE, new CMD_G_ActiveTitle { iTitleID = 2, iLeftTime = 50 });
        // Waiting on the new time proves the frame was handled before the chat count is checked.
        RunUntil(() => Stored(2).iEffectiveTime == 50);
        Assert.Single(ChatInput.wholeChat);
        Assert.Equal(new[] { 2, 3, 0 }, StoredList()[..3]);

        // The first kill title opens the title window, which lists it.
        Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_ACTIVE_TITLE, new CMD_G_ActiveTitle { iTitleID = 1, iLeftTime = -1 });
        // The window opens by itself, so the wait covers both its creation and its three items.
        RunUntil(() => MasterWnd.GetInstance<MasterTitle>() != null && MasterWnd.GetInstance<MasterTitle>().ItemMap.Count == 3);
        Assert.Equal("[0F6F04]初战告捷[-]", MasterWnd.GetInstance<MasterTitle>().ItemMap[1].lbTitleName.text);
    }

    [Fact]
    public void PuttingTitlesOnAndOffUpdatesTheOpenWindow()
    {
        Titles(2, 2, 3);
        MasterTitle wnd = OpenWindow();
        TitleItem worn = wnd.ItemMap[2], held = wnd.ItemMap[3];
        // The name colour marks the state: the worn title has one colour and the others another,
        // and the colours swap when the worn title changes.
        Assert.Equal("[0068E9]百战之师[-]", worn.lbTitleName.text);
        Assert.True(worn.spUse.gameObject.activeSelf);

        // Picking the held title and pressing the button asks the server to put it on.
        UICamera.Click(held.gameObject);
        // Selecting a held title sets the button label to the put-on text.
        Assert.Equal("佩戴", wnd.m_lbUse.text);
        UICamera.Click(wnd.m_btUse);
        Frame ask = m_Server.WaitFor((uint)CMD_GAME.MAIN_G_MASTER_EVENT_CITY, (uint)CMD_GAME.SUB_G_TITLE_USE);
        // iType 1 asks to put the title on; iType 0, used below, takes it off.
        Assert.Equal(Converter.Struct2Bytes(new CMD_G_TitleUse { iTitleID = 3, iType = 1 }), ask.Payload);

        // Only the server's USE_SUC changes the stores: title 3 becomes worn and title 2 is
        // cleared, so one title is worn at a time.
        Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_USE_SUC, new CMD_G_TitleUseSuc { iTitleID = 3, iType = 1 });
        RunUntil(() => Stored(3).bIsUse);
        Assert.False(Stored(2).bIsUse);
        Assert.Equal("[0068E9]富甲一方[-]", held.lbTitleName.text);
        Assert.Equal("[0F6F04]百战之师[-]", worn.lbTitleName.text);
        Assert.True(held.spUse.gameObject.activeSelf);
        Assert.False(worn.spUse.gameObject.activeSelf);
        Assert.Equal("卸下", wnd.m_lbUse.text);
        // The worn item's name sorts ordinally before the others.
        Assert.True(string.CompareOrdinal(held.name, worn.name) < 0);

        Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_USE_SUC, new CMD_G_TitleUseSuc { iTitleID = 3, iType = 0 });
        RunUntil(() => !Stored(3).bIsUse);
        Assert.Equal("[0F6F04]富甲一方[-]", held.lbTitleName.text);
        Assert.False(held.spUse.gameObject.activeSelf);
        Assert.Equal("佩戴", wnd.m_lbUse.text);
    }

    [Fact]
    public void EachUseFailureToastsItsReason()
    {
        // All three failures are sent before waiting, and their toasts appear in the order sent.
        foreach (ENUM_UseTitleFail fail in new[] { ENUM_UseTitleFail.EUT_NOT_ACTIVE, ENUM_UseTitleFail.EUT_DATA_ERROR, ENUM_UseTitleFail.EUT_TO_TIME })
            Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_USE_FAIL, new CMD_G_TitleUseFail { enFail = fail });
        RunUntil(() => Toasts().Length == 3);
        Assert.Equal(new[] { "头衔未激活!", "头衔数据错误!", "头衔时间到期!" }, Toasts());
    }

    [Fact]
    public void ExpiredTitleIsClearedAndGreyedOut()
    {
        Titles(2, 2, 3);
        MasterTitle wnd = OpenWindow();

        // TO_TIME for the worn title 2 shows a toast with its name, removes its data and greys its
        // item.
        Send(CMD_GAME.MAIN_G_MASTER_EVENT_CITY, CMD_GAME.SUB_G_TITLE_TO_TIME, new CMD_G_TitleToTime { iTitleID = 2 });
        RunUntil(() => Toasts().Length > 0);
        Assert.Equal("真可惜,您的百战之师头衔已经失效了!", Toasts()[0]);
        Assert.False(PlayerData.MyData.hasData((int)PQT_Data.Title, 2));
        Assert.Equal("[4A4A4A]百战之师[-]", wnd.ItemMap[2].lbTitleName.text);
        Assert.False(wnd.m_btUse.GetComponent<Collider>().enabled);
        Assert.StartsWith("2_", wnd.ItemMap[2].name);

        // Its close button closes it once it has opened.
        Host.RunFor(0.2f);
        UICamera.Click(wnd.buttonClose);
        Host.RunFor(0.2f);
        Assert.True(wnd == null);
    }
}
