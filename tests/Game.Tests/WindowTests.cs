/*
 * Exercises the game's UI window layer: single-instance windows (MasterWnd2, MasterWnd, WndBase),
 * confirm prompts from PopUpWindow, toggling units, image buttons, audio and PNG loading. Each
 * test first resets the host or builds the UI roots through TestSetup. It then creates objects and
 * advances simulated time with Host.RunFrame, RunFrames or RunFor, plus UICamera clicks, asserting
 * on names, transforms and static instance fields. Static state such as MasterWnd.Wnd,
 * Unit.goPressed, PlayerData.MyData and Loading.NextLevelName is shared across tests, so tests
 * reset roots first and some clear statics at the end. Destroyed objects are checked with == null,
 * which uses Unity's overloaded equality rather than a plain reference check.
 */
using System.IO;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>
/// Keeps the last object passed to UpdateDisplay, so a test can see what
/// MasterWnd2.UpdateDisplay&lt;T&gt; delivered to the live window.
/// </summary>
public class TestWnd2 : MasterWnd2
{
    public object shown;

    public override void UpdateDisplay(object obj)
    {
        shown = obj;
    }
}

/// <summary>
/// An empty subclass that gives WndBase.GetInstance&lt;TestWindow&gt; a distinct component type to
/// look up.
/// </summary>
public class TestWindow : WndBase
{
}

public class WindowTests
{
    /// <summary>
    /// Parents the new object under parent, so that later transform.Find calls with name paths
    /// resolve through it.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    [Fact]
    public void MasterWnd2KeepsOneWindowAndItsExitsCloseIt()
    {
        TestSetup.Roots();
        MasterWnd2.Create("Test/TestWnd2");
        // The cast assumes the window created from the path carries a TestWnd2 component;
        // InstanceEx holds the one live window.
        TestWnd2 first = (TestWnd2)MasterWnd2.InstanceEx;
        Assert.Equal("TestWnd2", first.name);
        Assert.Equal("PanelUI 1 Window", first.transform.parent.name);
        Assert.Equal(-20f, first.transform.localPosition.z);
        MasterWnd2.UpdateDisplay<TestWnd2>("news");
        Assert.Equal("news", first.shown);

        // A second window closes the first, with the tab sound.
        MasterWnd2.Create("Other/TestWnd2");
        TestWnd2 second = (TestWnd2)MasterWnd2.InstanceEx;
        Assert.NotSame(first, second);
        Assert.NotNull(GameObject.Find("Audio_tag_shift"));
        // Half a second of simulated time lets the first window's closing run out; only then does
        // Unity's null comparison report it destroyed.
        Host.RunFor(0.5f);
        Assert.True(first == null);

        // Clicking the "_Collider" child is one exit; after it has run, InstanceEx is cleared as
        // well.
        UICamera.Click(second.transform.Find("_Collider").gameObject);
        Host.RunFor(0.5f);
        Assert.True(second == null);
        Assert.Null(MasterWnd2.InstanceEx);

        MasterWnd2.Create("Test/TestWnd2");
        TestWnd2 fourth = (TestWnd2)MasterWnd2.InstanceEx;
        // Destroy is the other exit and closes the current instance without any click.
        MasterWnd2.Destroy();
        Host.RunFor(0.5f);
        Assert.True(fourth == null);
    }

    [Fact]
    public void UIWindowOpensThenItsMaskClosesIt()
    {
        // The callback configures the created window so that a click on its mask cancels it.
        WndBase.Create("Test/TestWindow", TestSetup.Roots(), go =>
        {
            TestWindow w = go.GetComponent<TestWindow>();
            w.blockType = UIWindow.BlockType.Cancel;
            // An empty close button is left alone.
            w.buttonClose = null;
        });
        TestWindow wnd = WndBase.GetInstance<TestWindow>();
        // One frame has to run before the "_Mask/spBack" child exists to be found.
        Host.RunFrame();
        GameObject mask = wnd.transform.Find("_Mask/spBack").gameObject;
        Assert.Equal(9999f, mask.GetComponent<BoxCollider>().size.x);
        // The opening scale overshoots: after 0.05 s it is above 1, and by 0.25 s it has settled
        // at 1 to three decimals.
        Host.RunFor(0.05f);
        Assert.True(wnd.transform.localScale.x > 1f);
        Host.RunFor(0.2f);
        Assert.Equal(1f, wnd.transform.localScale.x, 3);

        UICamera.Click(mask);
        // Closing first shrinks the scale below 1, and the window is destroyed about 0.25 s after
        // the click.
        Host.RunFor(0.05f);
        Assert.True(wnd.transform.localScale.x < 1f);
        Host.RunFor(0.2f);
        Assert.True(wnd == null);
        Assert.Null(WndBase.GetInstance<TestWindow>());
    }

    /// <summary>
    /// Finds the open message box by its clone name and returns null when none is open, so tests
    /// can assert that a prompt closed.
    /// </summary>
    static MessageBox Box()
    {
        GameObject go = GameObject.Find("MessageBox(Clone)");
        return go != null ? go.GetComponent<MessageBox>() : null;
    }

    static void ClickOK()
    {
        // Presses OK, then runs one frame so that the close and any follow-up action take effect.
        UICamera.Click(Box().btnOK);
        Host.RunFrame();
    }

    [Fact]
    public void PopUpWindowPromptsSendTheirConfirmToTheLastStartedWindow()
    {
        TestSetup.Roots();
        // Before any PopUpWindow has started the prompt has no target: OK only closes it.
        PopUpWindow.PopUpDiamondAskBuy();
        Assert.Equal("您的钻石不足，是否进行充值?", Box().lbText.text);
        ClickOK();
        Assert.Null(Box());
        Assert.Null(MasterWnd.Wnd);

        // After one frame the prompt has a target, so the same prompt's OK now opens WndCharge.
        Host.RunFrame();
        PopUpWindow.PopUpDiamondAskBuy();
        ClickOK();
        Assert.Equal("WndCharge", MasterWnd.Wnd.name);

        using (GameServer game = new GameServer(0))
        {
            TestSetup.Connect(game);
            // Enter supplies master data with user 42, which the stamina purchase request must
            // echo back.
            TestSetup.Enter(game, new CMD_G_MasterData { dwUserID = 42, iDiamond = 100 });
            // The cost is passed negative: the prompt shows 20, while the request carries -20
            // unchanged in iDiamod.
            PopUpWindow.PopUpStaminaAskBuy(-20);
            Assert.Equal("体力不足，是否花费20个钻石购买60点体力？", Box().lbText.text);
            ClickOK();
            // WaitFor returns the frame the client sent with this main and sub command pair; its
            // payload decodes back into the request struct.
            Frame f = game.WaitFor((uint)CMD_GAME.MAIN_G_MARKET_EVENT_CITY, (uint)CMD_GAME.SUB_G_MARKET_BUY_STATMINA);
            CMD_G_BuyStatmina sent = Converter.Bytes2Struct<CMD_G_BuyStatmina>(f.Payload);
            Assert.Equal(42u, sent.dwUserID);
            Assert.Equal(-20, sent.iDiamod);
        }

        // The fee confirm enters the battle, which loads the battle level.
        WndEnemyInfo.m_DiamondNum = -30;
        PopUpWindow.PopUpDiamonFee();
        Assert.Equal("需要花费30钻石进入副本？", Box().lbText.text);
        ClickOK();
        Assert.Equal("Battle", Loading.NextLevelName);
        // Clearing NextLevelName and MyData undoes the static state this test changed, so later
        // tests start clean.
        Loading.NextLevelName = string.Empty;
        PlayerData.MyData = null;
    }

    /// <summary>
    /// Builds a Unit whose children are named "Bg" and "Label", the names the tests later find.
    /// </summary>
    static Unit MakeUnit(string name, string bg, string text)
    {
        GameObject go = new GameObject(name);
        Child(go, "Bg").AddComponent<UISprite>().spriteName = bg;
        Child(go, "Label").AddComponent<UILabel>().text = text;
        return go.AddComponent<Unit>();
    }

    [Fact]
    public void UnitTogglesOneAtATimeBySkinAndColourTag()
    {
        Host.Reset();
        Unit a = MakeUnit("a", "win_dikuang", "[0068E9]甲");
        Unit b = MakeUnit("b", "win_dikuang", "[D501AB]乙");
        UISprite bgA = a.transform.Find("Bg").GetComponent<UISprite>();
        UILabel lbA = a.transform.Find("Label").GetComponent<UILabel>();

        // Toggling on swaps the skin to its "2" variant and replaces the leading colour tag, so
        // "[0068E9]甲" becomes "[30ff00]甲".
        a.Toggle(true, "[30ff00]");
        Assert.Equal("win_dikuang2", bgA.spriteName);
        Assert.Equal("[30ff00]甲", lbA.text);
        Assert.Same(a, Unit.goPressed);

        // Only one Unit is pressed at a time: toggling b restores a's original skin and colour
        // tag, which a must have kept.
        b.Toggle(true, "[30ff00]");
        Assert.Equal("win_dikuang", bgA.spriteName);
        Assert.Equal("[0068E9]甲", lbA.text);
        Assert.Same(b, Unit.goPressed);

        Unit c = MakeUnit("c", "bt_anniu", "plain");
        // A Unit with the "bt_anniu" skin is expected to hide its background, with alpha 0, once
        // enabled.
        c.Enable(true);
        Assert.Equal(0f, c.transform.Find("Bg").GetComponent<UISprite>().alpha);

        // A sub panel named "pnUnit" sits at z -50; creating one for another unit destroys the
        // previous panel after a frame.
        GameObject panel = Unit.CreateSubPanel(a.gameObject);
        Assert.Equal("pnUnit", panel.name);
        Assert.Equal(-50f, panel.transform.localPosition.z);
        Unit.CreateSubPanel(b.gameObject);
        Host.RunFrame();
        Assert.True(panel == null);
    }

    [Fact]
    public void ImageButtonRaisesItsStarWhileItIsTheLastClicked()
    {
        Host.Reset();
        // Each stage's button and stars sit under its "Button - Icon".
        GameObject stage1 = Child(new GameObject("1"), "Button - Icon");
        Transform star1 = Child(stage1, "Star").transform;
        GameObject bt1 = Child(stage1, "Icon");
        bt1.AddComponent<BoxCollider>();
        ImageButton ib1 = bt1.AddComponent<ImageButton>();
        ib1.spriteName0 = "icon_stage";
        UISprite sp1 = Child(bt1, "Sprite").AddComponent<UISprite>();
        GameObject stage2 = Child(new GameObject("2"), "Button - Icon");
        GameObject bt2 = Child(stage2, "Icon");
        bt2.AddComponent<BoxCollider>();
        bt2.AddComponent<ImageButton>();
        Child(bt2, "Sprite").AddComponent<UISprite>();
        Host.RunFrame();

        // Two clicks on the same button still leave its star raised to y 5, since it remains the
        // last clicked.
        UICamera.Click(bt1);
        UICamera.Click(bt1);
        Host.RunFrame();
        Assert.Equal(5f, star1.localPosition.y);

        // With the "_on" sprite set, clicking another button must reset the first to spriteName0
        // and drop its star back to 0.
        sp1.spriteName = "icon_stage_on";
        UICamera.Click(bt2);
        Host.RunFrame();
        Assert.Equal(0f, star1.localPosition.y);
        Assert.Equal("icon_stage", sp1.spriteName);
    }

    /// <summary>The server sends the activity notices; frames run until the last is stored.</summary>
    static void Notices(GameServer game, CMD_GAME main, CMD_GAME sub, params string[] texts)
    {
        // Each text becomes one announcement struct, and all are packed into a single payload.
        CMD_G_Announcement[] list = System.Array.ConvertAll(texts, t => new CMD_G_Announcement { cContent = t });
        game.Send((uint)main, (uint)sub, Converter.Structs2Bytes(list));
        // Waits until the last entry is stored at index Length-1 and the dictionary holds exactly
        // Length entries, so a longer list left from earlier does not pass.
        TestSetup.RunUntil(() => list[list.Length - 1].Equals(PlayerData.GlobalData[(int)GlobalDataType.AnnouncementInfo, list.Length - 1])
            && PlayerData.GlobalData.GetDict((int)GlobalDataType.AnnouncementInfo).Count == list.Length);
    }

    [Fact]
    public void ActiveNocticeShowsTheFirstAnnouncementAndClosesFromButtonOrOutside()
    {
        TestSetup.Roots();
        using GameServer game = new GameServer(0);
        TestSetup.Connect(game, typeof(ActivitiesNetMsg));
        Notices(game, CMD_GAME.MAIN_G_ENTER_ENV, CMD_GAME.SUB_G_ACTIVENOTICE, "今晚停服维护", "新活动");
        MasterWnd.Create("ActiveNoctice");
        ActiveNoctice wnd = MasterWnd.GetInstance<ActiveNoctice>();
        // Two frames run before the label shows the first stored announcement.
        Host.RunFrames(2);
        Assert.Equal("今晚停服维护", wnd.m_lbAnnouncement.textLabel.text);
        Assert.NotNull(wnd.GetComponent<BoxCollider>());

        UICamera.Click(wnd.btnClose.gameObject);
        Host.RunFor(0.5f);
        Assert.True(wnd == null);
        Assert.Null(MasterWnd.Wnd);

        // An update brings the whole list again.
        Notices(game, CMD_GAME.MAIN_G_CHAT_CITY, CMD_GAME.SUB_G_ACTIVENOTICE_UPDATA, "新活动");
        MasterWnd.Create("ActiveNoctice");
        wnd = MasterWnd.GetInstance<ActiveNoctice>();
        Host.RunFrames(2);
        Assert.Equal("新活动", wnd.m_lbAnnouncement.textLabel.text);
        UICamera.Click(wnd.transform.Find("_Collider").gameObject);
        Host.RunFor(0.5f);
        Assert.True(wnd == null);
    }

    [Fact]
    public void OpeningAWindowClosesTheOpenOneAndLastWindowComesBack()
    {
        TestSetup.Roots();
        MasterWnd.Create("ActiveNoctice");
        MasterWnd notice = MasterWnd.Wnd;
        // The callback sets lastWindow, so exiting the charge window brings ActiveNoctice back.
        MasterWnd.Create("WndCharge", null, go => MasterWnd.lastWindow = "ActiveNoctice");
        MasterWnd charge = MasterWnd.Wnd;
        Assert.Equal("WndCharge", charge.name);
        Host.RunFor(0.5f);
        Assert.True(notice == null);

        // Opening the open window again only updates it.
        MasterWnd.Create("WndCharge");
        Assert.Same(charge, MasterWnd.Wnd);

        // Exiting opens lastWindow at once and clears it; the exited window is destroyed only
        // after the close delay.
        charge.OnButtonExit(null);
        Assert.Equal("ActiveNoctice", MasterWnd.Wnd.name);
        Assert.Null(MasterWnd.lastWindow);
        Host.RunFor(0.5f);
        Assert.True(charge == null);
        Assert.NotNull(MasterWnd.GetInstance<ActiveNoctice>());
    }

    [Fact]
    public void MusicAndButtonSoundsGoThroughAudioMain()
    {
        Host.Reset();
        // The clip set on AudioBgm is expected to end up playing on an object named "Music" after
        // one frame.
        AudioBgm bgm = new GameObject("Bgm").AddComponent<AudioBgm>();
        bgm.m_bgm = Resources.Load<AudioClip>("Audio/town");
        GameObject button = new GameObject("Button");
        button.AddComponent<BoxCollider>();
        button.AddComponent<AudioButton>();
        Host.RunFrame();
        AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
        Assert.Same(bgm.m_bgm, music.clip);
        Assert.True(music.isPlaying);

        // The click spawns a one-shot sound object that is gone within two frames.
        UICamera.Click(button);
        GameObject sound = GameObject.Find("Audio_tag_shift");
        Assert.True(sound.GetComponent<AudioSource>().isPlaying);
        Host.RunFrames(2);
        Assert.True(sound == null);
    }

    [Fact]
    public void PngLoaderFillsTheTextureFromTheUrl()
    {
        Host.Reset();
        // Builds a 3×2 image with every sample at 255.
        byte[] png = TestImages.Png(3, 2, (x, y) => 255);
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, png);
        Texture2D tex = new Texture2D(1, 1);
        PngLoader loader = new GameObject("Loader").AddComponent<PngLoader>();
        // The image loads through a file URI; RunUntil pumps frames until the 1×1 texture has been
        // resized to 3 wide.
        loader.StartCoroutine(PngLoader.LoadImgFile(new System.Uri(path).AbsoluteUri, tex));
        TestSetup.RunUntil(() => tex.width == 3);
        File.Delete(path);
        Assert.Equal(3, tex.width);
        Assert.Equal(2, tex.height);
    }
}
