/*
 * Exercises the guide features through their UI: story dialogs that page through a GuideDialog
 * under the MasterWnd root, the typed opening story that ends in the first battle, the help
 * window's tabs and topics, the town-event prompt list, and LZF decompression. Every test starts
 * from Roots, which resets static state that outlives a test and that the stories read: the battle
 * flag, the player data, the role name and occupation, and the task table. Frames are driven by
 * Host.RunFrame and Host.RunFor and clicks go through UICamera.Click, so some reactions to a click
 * only show after the next frame.
 */
using System.Text;
using Servers;
using UnityEngine;
using Xunit;

public class GuideTests
{
    // The UI roots the windows open under; a new player before the lord's data exists.
    static GameObject Roots()
    {
        // The tests read this static flag as "a battle load was requested", so it is cleared to
        // see whether the test's own step sets it.
        DuplicateMessage.flagBattle = false;
        // With no master data, the player's name in story text comes from
        // CreateLordsPanel.RoleName; once data has been entered, the server's nickname is used
        // instead.
        PlayerData.MyData = null;
        CreateLordsPanel.RoleName = "阿龙";
        // The player's page of the battle story shows the bust bsx_2, which matches this
        // occupation.
        CreateLordsPanel.RoleOccupation = 2;
        // Clearing the task table makes AcceptTask(1001) start without task 1000 held.
        TASKS.m_taskData.Clear();
        return TestSetup.Roots();
    }

    static GuideDialog Dialog()
    {
        // Returns null when no guide dialog is open under the root.
        return GameObject.Find(MasterWnd.strRoot).GetComponentInChildren<GuideDialog>();
    }

    [Fact]
    public void BattleStartStoryShowsItsPagesThenLoadsTheBattle()
    {
        Roots();
        // Dungeon (0, 0) has a story, so the battle is not requested yet: the first page is the
        // NPC's, with its npc1 bust.
        GuideStory.StartBattle(0, 0);
        GuideDialog dlg = Dialog();
        Assert.Equal("村长", dlg.lbRole.text);
        Assert.Equal("前方就是敌营，阿龙，小心！", dlg.lbText.text);
        Assert.NotNull(dlg.goBust.transform.Find("npc1(Clone)"));

        UICamera.Click(dlg.gameObject);
        Host.RunFrame();
        Assert.Equal("阿龙", dlg.lbRole.text);
        Assert.Equal("放心吧。", dlg.lbText.text);
        Assert.NotNull(dlg.goBust.transform.Find("bsx_2(Clone)"));
        Assert.Null(dlg.goBust.transform.Find("npc1(Clone)"));
        // On the second page the flag is still false, because the load waits for the last page to
        // be clicked through.
        Assert.False(DuplicateMessage.flagBattle);

        UICamera.Click(dlg.gameObject);
        Host.RunFrame();
        // Unity's overloaded == is true for a destroyed object, while the C# reference itself
        // stays non-null.
        Assert.True(dlg == null);
        Assert.True(DuplicateMessage.flagBattle);
    }

    [Fact]
    public void BattleWithoutStoryLoadsAtOnceAndOtherTriggersFindTheirBlocks()
    {
        Roots();
        // Dungeon 4 has no story, so the flag is set at once and no dialog opens.
        GuideStory.StartBattle(4, 0);
        Assert.True(DuplicateMessage.flagBattle);
        Assert.Null(Dialog());

        // A win of dungeon 1-1 (result 2), once the lord's data exists; an unknown result shows nothing.
        using (GameServer game = new GameServer(0))
        {
            // The server is only needed to deliver the master data; the nickname it sets is still
            // used after the server is disposed.
            TestSetup.Connect(game);
            TestSetup.Enter(game, new CMD_G_MasterData { cNickName = "李雷", iOccupation = 1 });
        }
        // Result 7 matches no story block, so nothing opens.
        GuideStory.FinishBattle(0, 0, 7);
        Assert.Null(Dialog());
        GuideStory.FinishBattle(0, 0, 2);
        Assert.Equal("干得好，李雷！", Dialog().lbText.text);
    }

    [Fact]
    public void TaskStoryNeedsItsExtraCondition()
    {
        Roots();
        // Without task 1000 held, the extra condition of task 1001's story fails and false is
        // returned.
        Assert.False(GuideStory.AcceptTask(1001));
        Assert.Null(Dialog());

        // The server sends the tasks the player holds.
        using (GameServer game = new GameServer(0))
        {
            TestSetup.Connect(game, typeof(MasterMessage));
            game.Send((uint)CMD_GAME.MAIN_G_SYNC_DATA, (uint)CMD_GAME.SUB_G_TASK_INFO, Converter.Structs2Bytes(new[] { new CMD_G_TaskData { iTaskID = 1000 } }));
            // Delivery is asynchronous, so frames run until the task table holds 1000.
            TestSetup.RunUntil(() => TASKS.m_taskData.ContainsKey(1000));
        }
        Assert.True(GuideStory.AcceptTask(1001));
        Assert.Equal("去村外看看吧。", Dialog().lbText.text);
    }

    [Fact]
    public void OpeningDialogEndsByPlayingTheOpeningStory()
    {
        GameObject win = Roots();
        OpeningStoryDialog.Create(1);
        // The dialog only exists after a frame has run.
        Host.RunFrame();
        GuideDialog dlg = Dialog();
        Assert.Equal("你终于醒了，阿龙。", dlg.lbText.text);
        UICamera.Click(dlg.gameObject);
        // Two clicks page through both lines; the end of the dialog then creates the OpeningStory
        // under the window root.
        UICamera.Click(dlg.gameObject);
        Assert.NotNull(win.GetComponentInChildren<OpeningStory>());
    }

    [Fact]
    public void OpeningStoryTypesEachStepAndEndsInTheFirstBattle()
    {
        GameObject win = Roots();
        // Clearing the level name shows that this test's battle set it later.
        Loading.NextLevelName = string.Empty;
        OpeningStory.Create();
        OpeningStory story = win.GetComponentInChildren<OpeningStory>();
        UILabel label = story.mLabelStory.GetComponent<UILabel>();
        // After 1.1 s the text is still typing, so only part of the first step shows, along with
        // the circle sprite.
        Host.RunFor(1.1f);
        Assert.True(label.text.Length > 0 && label.text.Length < "很久以前，七国并立，天下太平。".Length);
        Assert.True(story.mSpriteCircle.gameObject.activeSelf);

        // The first click completes the text, the next advances.
        UICamera.Click(story.gameObject);
        Host.RunFrame();
        Assert.Equal("很久以前，七国并立，天下太平。", label.text);
        Assert.True(story.mSpriteHand.gameObject.activeSelf);
        // After the completing click the hand sprite shows; this click advances, and 2 s lets the
        // second step finish typing.
        UICamera.Click(story.gameObject);
        Host.RunFor(2f);
        Assert.Equal("直到那一年，北方的大军越过了雪山。", label.text);

        // The battle button skips the rest; the battle loads through the loading scene.
        UICamera.Click(story.mButtonBattle);
        Assert.True(DuplicateMessage.flagBattle);
        // The flag is only a request: the next frame consumes it and sets the level name, scene
        // battle type and background 3.
        Host.RunFrame();
        Assert.False(DuplicateMessage.flagBattle);
        Assert.Equal("Battle", Loading.NextLevelName);
        Assert.Equal(BattleMain.BattleType.Scene, BattleMain.m_BattleType);
        Assert.Equal(3, BattleMain.m_iSceneBg);
        // One more frame loads the Loading scene with LoadBattle, and the story object is
        // destroyed.
        Host.RunFrame();
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("LoadBattle(Clone)"));
        Assert.True(story == null);
    }

    [Fact]
    public void HelpWindowShowsTheTabsAndTopicsOfTheHelpTable()
    {
        Roots();
        MasterWnd.Create("NewHelp");
        NewHelp help = (NewHelp)MasterWnd.Wnd;
        // The tabs and topics are filled after the first frame.
        Host.RunFrame();

        // Only tabs that have topics in the help table are shown; the selected tab gets
        // bt_biaoqian1 and its foreground, the others bt_biaoqian2.
        Assert.True(help.mPlayKindBtn.activeSelf && help.mBuildingBtn.activeSelf);
        Assert.False(help.mFightBtn.activeSelf || help.mOtherBtn.activeSelf);
        Assert.Equal("bt_biaoqian1", help.mPlayKindBtn.transform.Find("PlayKindBg").GetComponent<UISprite>().spriteName);
        Assert.True(help.mPlayKindBtn.transform.Find("PlayKindFg").gameObject.activeSelf);
        Assert.Equal("bt_biaoqian2", help.mBuildingBtn.transform.Find("BuildingBg").GetComponent<UISprite>().spriteName);
        Assert.Equal("任务", help.mTopButtonList[0].GetComponentInChildren<UILabel>().text);
        Assert.Equal("副本", help.mTopButtonList[1].GetComponentInChildren<UILabel>().text);
        // The table has two topics for this tab, so the third topic button is hidden.
        Assert.False(help.mTopButtonList[2].gameObject.activeSelf);
        // The selected topic button uses bt_huang and the others bt_cheng; the description joins
        // the topic's lines with newlines.
        Assert.Equal("bt_huang", help.mTopButtonList[0].GetComponentInChildren<UISlicedSprite>().spriteName);
        Assert.StartsWith("完成任务获得奖励。\n每日任务每天刷新。\n", help.mLbDesc.text);

        UICamera.Click(help.mTopButtonList[1].gameObject);
        Assert.StartsWith("通关副本获得星数。\n", help.mLbDesc.text);
        Assert.Equal("bt_cheng", help.mTopButtonList[0].GetComponentInChildren<UISlicedSprite>().spriteName);
        Assert.Equal("bt_huang", help.mTopButtonList[1].GetComponentInChildren<UISlicedSprite>().spriteName);

        UICamera.Click(help.mBuildingBtn);
        Assert.Equal("bt_biaoqian1", help.mBuildingBtn.transform.Find("BuildingBg").GetComponent<UISprite>().spriteName);
        Assert.Equal("bt_biaoqian2", help.mPlayKindBtn.transform.Find("PlayKindBg").GetComponent<UISprite>().spriteName);
        Assert.Equal("城墙", help.mTopButtonList[0].GetComponentInChildren<UILabel>().text);
        Assert.False(help.mTopButtonList[1].gameObject.activeSelf);
        Assert.StartsWith("城墙保护你的城市。\n", help.mLbDesc.text);
    }

    [Fact]
    public void PromptsListTheTownEventsUntilHandledAndGoWithTheirList()
    {
        GameObject win = Roots();
        GuidePrompt.PromptPanel = null;
        // PromptPanel and the entry list are static, so both are reset before the test.
        GuidePrompt.RemoveAll();
        MonoBehaviour chest = new GameObject("Chest").AddComponent<UILabel>();
        MonoBehaviour worker = new GameObject("Worker").AddComponent<UILabel>();
        // The first prompt creates a panel with a PromptList, and each entry is a child named by
        // its event text.
        GuidePrompt.PromptChestEvent(chest);
        GuidePrompt.PromptWorkerEvent(worker);
        GameObject panel = GuidePrompt.PromptPanel;
        Assert.NotNull(panel.GetComponent<PromptList>());
        Assert.Equal("宝箱事件", panel.transform.Find("宝箱事件").GetComponent<UILabel>().text);

        // Refreshing with the event's text and its owner removes that entry, and the next frame
        // lays out the rest again, moving the worker entry up to y = 0.
        GuidePrompt.RefreshPrompt("宝箱事件", chest);
        Host.RunFrame();
        Assert.Null(panel.transform.Find("宝箱事件"));
        Assert.Equal(0f, panel.transform.Find("工人事件").localPosition.y);

        Object.Destroy(panel);
        Host.RunFrame();
        // Destroying the panel clears the static reference, so the next prompt builds a new panel
        // holding only its own entry.
        Assert.Null(GuidePrompt.PromptPanel);
        GuidePrompt.PromptChestEvent(chest);
        Assert.NotSame(panel, GuidePrompt.PromptPanel);
        Assert.Single(GuidePrompt.PromptPanel.GetComponentsInChildren<UILabel>());
    }

    [Fact]
    public void LzfBlocksDecompressLiteralsAndBackReferences()
    {
        // "abc" literal, then 6 bytes from 3 back; "xy" literal, then 20 bytes from 2 back (long form).
        byte[] packed = { 2, (byte)'a', (byte)'b', (byte)'c', 0x80, 2, 1, (byte)'x', (byte)'y', 0xE0, 11, 1 };
        // In LZF, a control byte below 32 copies control+1 literals; otherwise its top three bits
        // are length−2 (7 meaning a further length byte is added) and its low five bits with the
        // next byte are offset−1. So 0x80 gives 4+2 = 6 bytes at offset 2+1 = 3, and 0xE0 with 11
        // gives 7+11+2 = 20 bytes at offset 1+1 = 2.
        Assert.Equal("abcabcabcxy" + "xyxyxyxyxyxyxyxyxyxy", Encoding.ASCII.GetString(CLZF2.DllDecompress(packed)));
    }
}
