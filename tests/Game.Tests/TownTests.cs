/*
 * Covers the town. Some tests build single UI components on the UI root: ExitCollider, MyCollider,
 * ItemMove, MapMove and the fireworks. The city tests start a connected server through City for
 * user 77, send building, event or enter-finish frames, run frames until the client's static
 * stores change, click widgets, then decode the request the client sent. Host.Reset before and
 * after each test, and City's draining of WorkerMain's static lists, keep state from leaking
 * between tests. NewWorker must run before anything that needs a worker.
 */
using System;
using System.IO;
using Servers;
using UnityEngine;
using Xunit;

public class TownTests : IDisposable
{
    public TownTests() { Host.Reset(); }
    /// <summary>
    /// Host.Reset runs on both sides of each test, and the static bGuideInit is set back to false
    /// as well.
    /// </summary>
    public void Dispose() { Host.Reset(); EnterGame.bGuideInit = false; }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the scene root.
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    // The game's UI root and camera: the root's local units are screen pixels from the centre of the screen.
    static GameObject UiRoot()
    {
        // Roots builds the window root and the camera; the root is then looked up by its name.
        TestSetup.Roots();
        return GameObject.Find("UI Root (2D)");
    }

    // The window root and the city as the start builds them, joined to a game server stand-in, and
    // the player (user 77 with the diamonds and workers given) entered from it.
    static GameServer City(int iDiamond, int iMaxWorker = 1)
    {
        TestSetup.Roots();
        GameServer server = new GameServer(0);
        TestSetup.Connect(server, typeof(EventNetMsg), typeof(ActivitiesNetMsg), typeof(DuplicateNetMsg));
        TestSetup.Enter(server, new CMD_G_MasterData { dwUserID = 77, iDiamond = iDiamond, iMaxWorker = iMaxWorker });
        PlayerData.GlobalData = new PlayerData();
        WorkerMain.m_createdWorker.Clear();
        // GetAndDeleteSavedEvent removes one saved event per call and returns 0 once none remain,
        // so the loop drains events left by an earlier test.
        while (WorkerMain.GetAndDeleteSavedEvent() != 0) { }
        // Queued work tasks are drained the same way, until an empty task with eNoJob comes back.
        while (WorkerMain.GetAndDeleteWorkTask().eState != E_WorkerMainState.eNoJob) { }
        return server;
    }

    // The server sends a building of the town (on tile iMapID, upgrading for iTimeLeft s); frames run until its model stands.
    static BuildingDataInfo Building(GameServer server, int iID, int iType, int iGrade, int iMapID = 0, int iTimeLeft = 0)
    {
        // Every building gets the same name text, so panels show that name whatever the building
        // type.
        CMD_G_BuildingInfo info = new CMD_G_BuildingInfo { iBuildingID = iID, iBuildingType = iType, iBuildingGrade = iGrade, iMapID = iMapID, iUpGradeTimeLeft = iTimeLeft, cBuildingName = TestSetup.Text("铁匠铺", 32) };
        server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_BUILDING_INFO, Converter.Structs2Bytes(new[] { info }));
        // The model is built after the data is stored, so the wait covers both.
        TestSetup.RunUntil(() => BuildingManager.GetBuildingData(iID) != null && BuildingManager.GetBuildingData(iID).buildingModel != null);
        return BuildingManager.GetBuildingData(iID);
    }

    static T Open<T>() where T : Component
    {
        // Windows opened by clicks are children of the window panel, which is found here by its
        // name.
        return GameObject.Find("PanelUI 1 Window").GetComponentInChildren<T>();
    }

    static CMD_G_BuildingRequest Request(GameServer server, CMD_GAME sub)
    {
        return Converter.Bytes2Struct<CMD_G_BuildingRequest>(server.WaitFor((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)sub).Payload);
    }

    static void Tap(float x, float y)
    {
        // The screen position is set with the press held, and one frame lets the UI read it.
        Host.SetInput(new Vector3(x, y, 0f), true, 0f);
        Host.RunFrame();
    }

    [Fact]
    public void ExitColliderClosesThePopupOnATapOutsideIt()
    {
        GameObject root = UiRoot();
        GameObject popup = Child(root, "Popup");
        // The background sprite is 200 by 100 and centred on the root, so a tap inside lies within
        // 100 in x and 50 in y of screen point (480, 320).
        Child(popup, "Bg").AddComponent<UISprite>().transform.localScale = new Vector3(200f, 100f, 1f);
        popup.AddComponent<ExitCollider>();
        Host.RunFrame();

        // The tap that opened it does not count.
        Tap(480f + 300f, 320f);
        Assert.True(popup != null);
        // Once 0.3 s have passed, taps count: (+50, +20) lies inside the 200 by 100 box and keeps
        // the popup, while (+300, 0) lies outside and destroys it.
        Host.RunFor(0.3f);
        Tap(480f + 50f, 320f + 20f);
        Assert.True(popup != null);
        Tap(480f + 300f, 320f);
        Assert.True(popup == null);
    }

    [Fact]
    public void MyColliderTellsATransparentPixelFromAnOpaqueOne()
    {
        GameObject root = UiRoot();
        MyCollider probe = Child(root, "Probe").AddComponent<MyCollider>();
        probe.m_sprite = Child(probe.gameObject, "Sprite").AddComponent<UISprite>();
        // A bare atlas whose texture is the test image; the sprite samples its alpha under the
        // tap.
        probe.m_sprite.atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        // A 64×64 image, transparent left of x = 20 and opaque from there on.
        Texture2D texture = new Texture2D(2, 2);
        // LoadImage resizes the texture to the decoded 64×64 image, so the 2×2 size given here
        // does not matter.
        Assert.True(texture.LoadImage(TestImages.Png(64, 64, (x, y) => x < 20 ? (byte)0 : (byte)255)));
        probe.m_sprite.atlas.texture = texture;
        probe.m_targetCamera = GameObject.Find("Camera").GetComponent<Camera>();
        Host.RunFrame();

        // The probe reports through Console, so the output of each tap is captured separately, and
        // Console.Out is restored in finally even if a tap throws.
        TextWriter console = Console.Out;
        StringWriter transparent = new StringWriter(), opaque = new StringWriter();
        try
        {
            Console.SetOut(transparent);
            Tap(490f, 330f); // pixel (10, 10)
            Console.SetOut(opaque);
            Tap(510f, 340f); // pixel (30, 20)
        }
        finally { Console.SetOut(console); }
        // A transparent pixel prints the marker text; an opaque one does not, and its output ends
        // with 1.
        Assert.Contains("chlick!", transparent.ToString());
        Assert.DoesNotContain("chlick!", opaque.ToString());
        Assert.EndsWith("1" + Environment.NewLine, opaque.ToString());
    }

    [Fact]
    public void ItemMoveDragsTheMapWithinItsEdges()
    {
        UiRoot();
        ItemMove map = new GameObject("Map").AddComponent<ItemMove>();
        map.mapWidth = 2000f;
        map.mapHeight = 1000f;
        // Set before Start, it is clamped once the screen is known.
        map.SetPosition(new Vector3(900f, 0f, 0f));
        Host.RunFrame();
        // Start clamps x to the overflow on each side: (2000 − 960) / 2 = 520, so 900 becomes 520.
        Assert.Equal(520f, map.transform.localPosition.x);

        map.SendMessage("OnDrag", new Vector2(-100f, 50f));
        // Drags add to the position: 520 − 100 = 420 and 0 + 50 = 50, which is inside the vertical
        // limit (1000 − 640) / 2 = 180.
        Assert.Equal(new Vector3(420f, 50f, 0f), map.transform.localPosition);
        map.SendMessage("OnDrag", new Vector2(-2000f, -900f));
        // An overlong drag stops at both edges, −520 and −180.
        Assert.Equal(new Vector3(-520f, -180f, 0f), map.transform.localPosition);

        // Pinched out fully, the map still covers the screen, and pans only to its zoomed edges.
        Touch a = new Touch(new Vector2(0f, 0f), new Vector2(-10f, 0f), TouchPhase.Moved), b = new Touch(new Vector2(100f, 0f), new Vector2(10f, 0f), TouchPhase.Moved);
        // OnScale is private, so it is called through reflection; 30 calls reach the scale floor.
        for (int i = 0; i < 30; i++)
            typeof(ItemMove).GetMethod("OnScale", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(map, new object[] { a, b });
        // 0.64 is 640 / 1000, the smallest scale at which the map's height still fills the screen;
        // the width is then 1280.
        Assert.Equal(0.64f, map.transform.localScale.x);
        map.SendMessage("OnDrag", new Vector2(2000f, 900f));
        // At scale 0.64 the limits shrink to (1280 − 960) / 2 = 160 and (640 − 640) / 2 = 0.
        Assert.Equal(new Vector3(160f, 0f, 0f), map.transform.localPosition);
    }

    [Fact]
    public void MapMoveEasesTheMapToAStageAndJumpsWithoutDrifting()
    {
        GameObject enemyMap = new GameObject("EnemyMap");
        // Stage objects are found under EnemyMap by their scene ID as the name.
        Child(enemyMap, "5").transform.localPosition = new Vector3(300f, 200f, 0f);
        Child(enemyMap, "2").transform.localPosition = new Vector3(-100f, 50f, 0f);
        DuplicateScenario.EnemyMap = enemyMap;
        ScreenAuto screen = new GameObject("Screen").AddComponent<ScreenAuto>();
        screen.panelMap = new GameObject("PanelMap").AddComponent<UIPanel>();
        screen.panelMap.clipRange = new Vector4(0f, 0f, 960f, 640f);
        MapMove move = new GameObject("Map").AddComponent<MapMove>();
        screen.map = move.transform;
        move.screenAuto = screen;
        move.windowWidth = 960f;
        move.windowHeight = 640f;
        move.mapWidth = 2000f;
        move.mapHeight = 1500f;

        // The map eases toward (−300, −200), which brings stage 5 at (300, 200) to the centre;
        // after 0.5 s it is part way there, and after 1.1 s nearly there.
        move.SetAimSceneID(5);
        Host.RunFor(0.5f);
        Assert.InRange(move.transform.localPosition.x, -250f, -150f);
        Host.RunFor(0.6f);
        Assert.InRange(move.transform.localPosition.x, -310f, -285f);
        Assert.InRange(move.transform.localPosition.y, -205f, -190f);

        // Beyond the edge the aim is held at the edge.
        move.SetPosition(new Vector3(-900f, 0f, 0f));
        // The limits are (2000 − 960) / 2 = 520 across and (1500 − 640) / 2 = 430 up and down, so
        // −900 is held at −520.
        Assert.Equal(-520f, move.transform.localPosition.x);

        // With the third argument false the map jumps straight to (100, −50), the negated position
        // of stage 2.
        move.SetAimSceneID(2, 1f, false);
        Assert.Equal(new Vector3(100f, -50f, 0f), move.transform.localPosition);
        Host.RunFor(1f);
        Assert.Equal(new Vector3(100f, -50f, 0f), move.transform.localPosition);
    }

    [Fact]
    public void FireworksLaunchFiveTimesOverTheToastPanelAndMakeRoomForTheNext()
    {
        TestSetup.Roots();
        GameObject toast = GameObject.Find("Anchor/PanelUI 3 Toast");
        // Six fireworks are queued and checked, but at most five are placed on the toast panel at
        // once.
        for (int i = 0; i < 6; i++)
        {
            FxCivilUpgrade.AddFireWork(2f);
            FxCivilUpgrade.CheckFireWorkList();
        }
        Assert.Equal(5, toast.GetComponentsInChildren<FxCivilUpgrade>().Length);
        Host.RunFrame();
        Assert.NotNull(GameObject.Find("Audio_fireworks"));

        Host.RunFor(4f);
        ParticleEmitter[] shots = toast.GetComponentsInChildren<ParticleEmitter>();
        // Five launches for each of the five fireworks give 25 particle emitters.
        Assert.Equal(25, shots.Length);
        Assert.Equal(9, shots[0].gameObject.layer);
        Assert.Equal(0.2f, shots[0].minSize, 3);
        // The launch height varies within a range, so only its bounds are checked.
        Assert.InRange(shots[0].transform.localPosition.y, -150f, 250f);

        // Each is removed once, 5 s after its fifth launch; the sixth waits for room.
        FxCivilUpgrade.CheckFireWorkList();
        Assert.Equal(5, toast.GetComponentsInChildren<FxCivilUpgrade>().Length);
        Host.RunFor(4f);
        Assert.Empty(toast.GetComponentsInChildren<FxCivilUpgrade>());
        // The sixth firework comes out once the earlier ones are gone and the list is checked
        // again.
        FxCivilUpgrade.CheckFireWorkList();
        FxCivilUpgrade.CheckFireWorkList();
        Assert.Single(toast.GetComponentsInChildren<FxCivilUpgrade>());
    }

    [Fact]
    public void UpgradeSpeedPanelShowsTheTimeAndPriceAndSpeedsUpOnYes()
    {
        using (GameServer server = City(10))
        {
            // Building 5 at grade 3 has 150 s of upgrade left; the slider value 0.75 is 1 − 150 /
            // 600, 600 s being the full upgrade time the upgrade panel test shows for this
            // building.
            BuildingDataInfo data = Building(server, 5, 3, 3, 0, 150);
            UICamera.Click(data.buildingModel.gameObject);
            UpgradeSpeedPanel panel = (UpgradeSpeedPanel)MasterWnd.Wnd;
            Assert.Equal("铁匠铺 LV3", panel.m_lbNameGrade.text);
            Assert.Equal(0.75f, panel.m_slider.sliderValue, 3);
            Assert.Equal("00:02:30", panel.m_time.m_labelTime.text);
            Assert.Equal("res_2", panel.m_propDiamond.m_spIcon.spriteName);
            // The speed-up price for 150 s left is 3 diamonds, and the player has 10.
            Assert.Equal("3", panel.m_propDiamond.m_lbCount.text);

            // Every 2 s the bar moves on and the price follows the time left.
            Host.RunFor(32f);
            // After 32 s the clock shows 119 s, the price falls to 2, and the slider reaches about
            // 1 − 119 / 600 ≈ 0.80.
            Assert.Equal("00:01:59", panel.m_time.m_labelTime.text);
            Assert.Equal("2", panel.m_propDiamond.m_lbCount.text);
            Assert.InRange(panel.m_slider.sliderValue, 0.79f, 0.81f);

            UICamera.Click(panel.m_btSpeed);
            MessageBox box = Open<MessageBox>();
            Assert.Equal("升级加速", box.lbTitle.text);
            Assert.Equal("该次升级加速需消耗钻石: [ff0000]2", box.lbText.text);
            UICamera.Click(box.btnOK);
            // OK sends the speed-up request with the player's and the building's IDs; nothing else
            // changes until the server answers.
            CMD_G_BuildingRequest req = Request(server, CMD_GAME.SUB_G_UPGRADE_SPEED_UP_REQUEST);
            Assert.Equal(77u, req.dwUserID);
            Assert.Equal(5, req.iBuildingID);

            // SPEED_UP_SUC for building 5 closes the panel and finishes the upgrade: the building
            // is idle at grade 4.
            server.Send((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)CMD_GAME.SUB_G_UPGRADE_SPEED_UP_SUC, Converter.Int2Bytes(5));
            TestSetup.RunUntil(() => panel == null);
            Assert.Null(MasterWnd.Wnd);
            Assert.Equal(BuildingMainState.eIdle, data.mainState);
            Assert.Equal(4, data.iBuildingGrade);
        }
    }

    [Fact]
    public void UpgradeSpeedPanelRefusesTooFewDiamonds()
    {
        // One diamond against a price of 3, so the box reports a shortfall of 2 and its OK opens
        // the charge window instead of asking the server.
        using (GameServer server = City(1))
        {
            Building(server, 5, 3, 3, 0, 150);
            UpgradeSpeedPanel.Create(5);
            UpgradeSpeedPanel panel = (UpgradeSpeedPanel)MasterWnd.Wnd;
            UICamera.Click(panel.m_btSpeed);
            MessageBox box = Open<MessageBox>();
            Assert.Equal("钻石不足，还差2钻石", box.lbTitle.text);
            UICamera.Click(box.btnOK);
            Host.RunFrame();
            Assert.Equal("WndCharge", MasterWnd.Wnd.name);

            UpgradeSpeedPanel.Create(5);
            panel = (UpgradeSpeedPanel)MasterWnd.Wnd;
            // When the panel is reopened on the same building, the speed button is inactive after
            // 2.1 s; Received staying empty shows that no request was ever sent.
            Host.RunFor(2.1f);
            Assert.False(panel.m_btSpeed.GetComponent<Collider>().enabled);
            Assert.Empty(server.Received);
        }
    }

    [Fact]
    public void UpgradePanelsOpenOnTheirBuildingAndAskForTheUpgrade()
    {
        using (GameServer server = City(0))
        {
            BuildingDataInfo data = Building(server, 8, 3, 3);
            // A Tuteng building gets its own upgrade panel, which shows the shared name from
            // Building.
            Building(server, 9, (int)BuildingType.Tuteng, 1);
            BuildingManager.GetBuildingData(9).buildingModel.OnClick();
            Host.RunFrame();
            TutengUpGradePanel tuteng = (TutengUpGradePanel)MasterWnd.Wnd;
            Assert.Equal("铁匠铺 LV1", tuteng.m_lbNameGrade.text);
            Assert.Equal("01:00:00", tuteng.m_lbNeedTime.text);

            data.buildingModel.OnClick();
            Host.RunFrame();
            UpGradePanel panel = (UpGradePanel)MasterWnd.Wnd;
            Assert.Equal("00:10:00", panel.m_lbNeedTime.text);
            // The upgrade button sends APPLY_UPGRADE_BUILD for building 8, and the panel is gone
            // within 0.5 s.
            UICamera.Click(panel.m_btUpgrade);
            Assert.Equal(8, Request(server, CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD).iBuildingID);
            Host.RunFor(0.5f);
            Assert.True(panel == null);

            // Only the server's success starts the upgrade: the state becomes upgrading with 600 s
            // left, the 00:10:00 the panel showed.
            server.Send((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD_SUC, Converter.Int2Bytes(8));
            TestSetup.RunUntil(() => data.mainState == BuildingMainState.eUpGrading);
            Assert.Equal(600, data.iUpGradeTimeLeft);
            // Clicking a building that is upgrading opens the speed-up panel instead of the
            // upgrade panel.
            data.buildingModel.OnClick();
            Assert.IsType<UpgradeSpeedPanel>(MasterWnd.Wnd);
        }
    }

    static Enemy Stage(GameObject map, int iID, EnemyState state)
    {
        Enemy enemy = null;
        // enemy is read right after this call, so AddChild must run the callback before it
        // returns.
        AssetBundleLoader.AddChild(map, "DynamicPrefabs/Duplicate/Enemy", null, (GameObject go) =>
        {
            go.name = iID.ToString();
            enemy = go.GetComponent<Enemy>();
        });
        enemy.EnemyCreate(null, iID, 0, state);
        return enemy;
    }

    [Fact]
    public void EnemyShowsItsStateAndStarsAndOpensTheStageWindowOnAClick()
    {
        using GameServer server = City(0);
        WndBase.Create("Duplicate/DuplicateScenario", new GameObject("UI"), null);
        DuplicateScenario scenario = WndBase.GetInstance<DuplicateScenario>();
        DuplicateScenario.EnemyMap = Child(scenario.gameObject, "EnemyMap");
        DuplicateWorldMap.entryWorldSceneID = 1;
        server.Send((uint)CMD_GAME.MAIN_G_DUPLICATE_EVENT, (uint)CMD_GAME.SUB_G_WORLD_SCENE_INFO, Converter.Structs2Bytes(new[] {
            new CMD_G_SceneInfo { iSceneID = 1, iSceneStar = 5 }, new CMD_G_SceneInfo { iSceneID = 2, iDifficulty = 1, iSceneStar = 3 } }));
        // Scene stars 5 + 3 give the 8 the scenario counts.
        TestSetup.RunUntil(() => DuplicateScenario.starNumCur == 8);

        Enemy hidden = Stage(DuplicateScenario.EnemyMap, 0, EnemyState.INVISIBLE);
        Assert.False(hidden.m_Collider.enabled);
        Assert.Equal("fb_1_hui", hidden.m_ButtonIcon.GetComponentInChildren<UISprite>().spriteName);

        // Fought: half stars, 5 of the 6 of the normal row.
        Enemy fought = Stage(DuplicateScenario.EnemyMap, 1, EnemyState.VISIBLE_AND_FOUGHT);
        Assert.True(fought.m_Collider.enabled);
        Assert.Equal("fb_2", fought.m_ButtonIcon.GetComponentInChildren<UISprite>().spriteName);
        Transform stars = fought.transform.Find("Button - Icon/Star");
        Assert.Equal(new Vector3(0f, 11f, 0f), stars.localPosition);
        Assert.True(stars.Find("1").gameObject.activeSelf);
        Assert.False(stars.Find("2").gameObject.activeSelf);
        Assert.Equal(stars.Find("2").localPosition, stars.GetComponentInChildren<UISprite>().transform.localPosition);

        // Open to fight with a hard row: no stars yet, a blue light for 3 s and the drop-in.
        Enemy open = Stage(DuplicateScenario.EnemyMap, 2, EnemyState.VISIBLE_CAN_FIGHTING);
        Assert.Null(open.transform.Find("Button - Icon/Star"));
        Assert.NotNull(open.transform.Find("Light"));
        Host.RunFor(3.2f);
        Assert.Null(open.transform.Find("Light"));
        Assert.Equal(Vector3.one, open.m_ButtonIcon.GetComponentInChildren<ImageButton>().transform.localScale);

        // The clicked stage raises its stars.
        UICamera.Click(fought.m_ButtonIcon);
        Assert.Equal(16f, stars.localPosition.y);
        Host.RunFor(0.5f);
        Assert.Null(MasterWnd.Wnd);
        // The server says the player is in.
        NewWorker(server);
        // After enter-finish, a click selects stage 1 and lights it.
        UICamera.Click(fought.m_ButtonIcon);
        Assert.Equal(1, DuplicateScenario.sceneSelectID);
        Assert.NotNull(fought.transform.Find("Light"));
        UICamera.Click(open.m_ButtonIcon);
        Host.RunFor(0.3f);
        WndEnemyInfo info = (WndEnemyInfo)MasterWnd.Wnd;
        Assert.Same(scenario.transform, info.transform.parent);
        Assert.Equal(-133f, info.transform.localPosition.z);
        // The window for stage 2 opens under the scenario at z −133, and stage 1 stays selected.
        Assert.Equal(1, DuplicateScenario.sceneSelectID);

        // After the exit, a new click on stage 2 selects it, and a frame later stage 1 loses its
        // light.
        info.OnButtonExit(null);
        Host.RunFor(0.5f);
        Assert.False(WndEnemyInfo.bExit);
        UICamera.Click(open.m_ButtonIcon);
        Assert.Equal(2, DuplicateScenario.sceneSelectID);
        Host.RunFrame();
        Assert.Null(fought.transform.Find("Light"));
    }

    [Fact]
    public void RockerPulledDownDrawsOnTheLotteryPanelAndSpringsBack()
    {
        using (GameServer server = City(0))
        {
            ActivitiesData.Clear();
            // Activity 3401 is defined as a lottery and given a state before the panel opens.
            ActivitiesData.ChangeActivitesReward(ActivitiesTests.Def(3401, (int)ActivitiesType.eLotteryActivation, 0));
            bool bRemove = false;
            ActivitiesData.AddData(ActivitiesTests.State(3401, 1), ref bRemove);
            LotteryActivitiesPanel.Create();
            BtRocker rocker = MasterWnd.Wnd.GetComponentInChildren<BtRocker>();
            GameObject lever = rocker.gameObject, ball = lever.transform.parent.gameObject, pole = rocker.nomalEffect;
            Host.RunFrame();

            // Not pulled far enough: it springs back and nothing is drawn.
            ball.transform.localPosition = new Vector3(0f, -100f, 0f);
            UICamera.Click(lever);
            Host.RunFor(1f);
            Assert.Equal(Vector3.zero, ball.transform.localPosition);

            // At −200 the pole's scale flips to −1 a frame later, marking a full pull.
            ball.transform.localPosition = new Vector3(0f, -200f, 0f);
            Host.RunFrame();
            Assert.Equal(-1f, pole.transform.localScale.y);
            UICamera.Click(lever);
            Frame draw = server.WaitFor((uint)CMD_GAME.MAIN_G_ACTIVE_EVENT_CITY, (uint)CMD_GAME.SUB_G_ACTIVE_REWARD_REQUEST);
            // The activity ID 3401 sits at byte offset 4 of the draw request.
            Assert.Equal(3401, BitConverter.ToInt32(draw.Payload, 4));
            Host.RunFor(1f);
            Assert.Equal(Vector3.zero, ball.transform.localPosition);
            Assert.Equal(1f, pole.transform.localScale.y);
            // Exactly one frame was received, so the short pull sent nothing; ActivitiesData is
            // static and is cleared again before leaving.
            Assert.Single(server.Received);
            ActivitiesData.Clear();
        }
    }

    // The town's workers come when the server says the player is in (one here).
    static Worker NewWorker(GameServer server)
    {
        // Enter-finish creates the town's workers, as many as City's iMaxWorker allows.
        server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_ENTER_FINISH, new byte[0]);
        TestSetup.RunUntil(() => WorkerMain.m_createdWorker.Count > 0);
        return WorkerMain.m_createdWorker[0];
    }

    static void SendEvent(GameServer server, CMD_GAME main, CMD_GAME sub, int iIndex, int iAward, int iType)
    {
        server.Send((uint)main, (uint)sub, Converter.Struct2Bytes(new CMD_G_Event { iEventIndex = iIndex, iAwardID = iAward, iType = iType }));
    }

    static CMD_G_ApplyEventAward Claim(GameServer server)
    {
        Frame f = server.WaitFor((uint)CMD_GAME.MAIN_G_EVENT_CITY, (uint)CMD_GAME.SUB_G_APPLY_AWARD_EVENT);
        return Converter.Bytes2Struct<CMD_G_ApplyEventAward>(f.Payload);
    }

    static string[] Awards()
    {
        AwardItem[] items = GameObject.Find("City/CityEvent").GetComponentsInChildren<AwardItem>();
        // Each award reads as the icon sprite followed by the count text, for example "res_4" and
        // "+50" giving "res_4+50".
        return Array.ConvertAll(items, a => a.m_spIcon.spriteName + a.m_lbNum.text);
    }

    [Fact]
    public void WorkerAppearsWandersAndBuildsThenTakesTheWaitingWork()
    {
        using (GameServer server = City(0))
        {
            Worker worker = NewWorker(server);
            Assert.Equal("Worker", worker.name);
            Assert.Equal("City/CityEvent", "City/" + worker.transform.parent.name);
            Host.RunFrame();
            Assert.Single(WorkerMain.m_createdWorker);

            // Tapped while idle it complains and runs off to another tile.
            int iFrom = worker.iCurMapID;
            // An idle tap shows a toast and sends the worker to a tile other than iFrom; 15 s
            // later it is idle again.
            UICamera.Click(worker.gameObject);
            Assert.Equal("又想抓我干苦力，快逃啊！", GameObject.Find("Anchor/PanelUI 3 Toast").GetComponentInChildren<Toast>().m_lbText.text);
            Assert.NotEqual(iFrom, worker.iCurMapID);
            Host.RunFor(15f);
            Assert.Equal(E_WorkerMainState.eNoJob, worker.mainState);

            // An upgrade begins: the free worker runs there and builds, with dust and sound.
            BuildingDataInfo smithy = Building(server, 5, 3, 3, 40);
            BuildingDataInfo wall = Building(server, 6, 3, 3, 41);
            server.Send((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD_SUC, Converter.Int2Bytes(5));
            TestSetup.RunUntil(() => worker.mainState == E_WorkerMainState.eCreateBuild);
            Assert.Equal(5, worker.iBuildingID);
            Assert.Equal(40, worker.iCurMapID);
            TestSetup.RunUntil(() => worker.m_effectAir.activeSelf);
            Assert.Equal(E_WorkerSubState.eCreateBuild, worker.subState);
            Assert.Equal("ro_build", worker.m_sprite.spriteName);
            // Tile 40 is at (-120, -30).
            Assert.Equal(new Vector3(-120f, -30f, -3f), worker.transform.localPosition);
            Assert.NotNull(GameObject.Find("Audio_build"));
            // Then it shuffles along the spot (0, +10, ...) and builds again at each place.
            TestSetup.RunUntil(() => worker.transform.localPosition.x > -120f);
            TestSetup.RunUntil(() => worker.m_effectAir.activeSelf);
            // The next building spot is 10 to the right and 1 down, at (−110, −31), with its z set
            // by CityMap.AdjustZ.
            Assert.Equal(CityMap.AdjustZ(new Vector3(-110f, -31f, 0f)), worker.transform.localPosition);

            // A second upgrade waits for a worker; when the first is done, the worker takes it.
            server.Send((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD_SUC, Converter.Int2Bytes(6));
            // With the one worker busy, building 6 starts upgrading without a worker until FINISH
            // for 5 frees it; the worker then walks to tile 41 with its dust off.
            TestSetup.RunUntil(() => wall.mainState == BuildingMainState.eUpGrading);
            server.Send((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)CMD_GAME.SUB_G_UPGRADE_BUILD_FINISH, Converter.Int2Bytes(5));
            TestSetup.RunUntil(() => worker.iBuildingID == 6);
            Assert.Equal(E_WorkerMainState.eCreateBuild, worker.mainState);
            Assert.Equal(41, worker.iCurMapID);
            Assert.False(worker.m_effectAir.activeSelf);
        }
    }

    [Fact]
    public void TwoWorkersGoToTwoBuildings()
    {
        // iMaxWorker 2 makes enter-finish create two workers, and the two successes are taken in
        // the order sent, one worker per building.
        using (GameServer server = City(0, 2))
        {
            NewWorker(server);
            Building(server, 5, 3, 3, 40);
            BuildingDataInfo wall = Building(server, 6, 3, 3, 41);
            server.Send((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD_SUC, Converter.Int2Bytes(5));
            server.Send((uint)CMD_GAME.MAIN_G_APPLY_UPGRADE_CITY, (uint)CMD_GAME.SUB_G_APPLY_UPGRADE_BUILD_SUC, Converter.Int2Bytes(6));
            TestSetup.RunUntil(() => wall.mainState == BuildingMainState.eUpGrading);
            Assert.Equal(5, WorkerMain.m_createdWorker[0].iBuildingID);
            Assert.Equal(6, WorkerMain.m_createdWorker[1].iBuildingID);
        }
    }

    [Fact]
    public void WorkerEventShowsItsIconAndTheChosenRewardIsClaimedAndShown()
    {
        using (GameServer server = City(0))
        {
            // The worker event writes its prompt into this panel.
            GuidePrompt.PromptPanel = new GameObject("PromptList");
            Worker worker = NewWorker(server);
            // Event index 7 of the worker type resolves on the client to event ID 101 and its
            // icon.
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_EVENT, 7, 0, EventNetMsg.EVENT_TYPE_WORKER);
            TestSetup.RunUntil(() => worker.mainState == E_WorkerMainState.eEvent);
            Assert.Equal(101, worker.iEventID);
            Assert.Equal("icon_hungry", worker.strEventIcon);
            Assert.True(worker.m_headState.gameObject.activeSelf);
            Assert.Equal("icon_hungry", worker.m_headState.m_spIcon.spriteName);
            Assert.Equal("工人事件", GuidePrompt.PromptPanel.GetComponentInChildren<UILabel>().text);

            // The bubble asks the hermit's question; the second answer claims award 1 of event index 7.
            UICamera.Click(worker.m_headState.m_spIcon.gameObject);
            // The bubble opens a SelectBox with the event's title, question and choices, and the
            // prompt is removed a frame later.
            SelectBox box = Open<SelectBox>();
            Assert.Equal("隐士", box.lbTitle.text);
            Assert.Equal("饿得走不动了，给点吃的吧？", box.lbText.text);
            Assert.Equal("给他金币", box.lbChoice2.text);
            Host.RunFrame();
            Assert.Null(GuidePrompt.PromptPanel.GetComponentInChildren<UILabel>());
            UICamera.Click(box.btnChoice2);
            // The second choice claims award 1 for event index 7, with type 2.
            CMD_G_ApplyEventAward claim = Claim(server);
            Assert.Equal(77u, claim.dwUserID);
            Assert.Equal(7, claim.iEventIndex);
            Assert.Equal(1, claim.iAwardID);
            Assert.Equal(2, claim.iType);

            // AWARD_EVENT ends the event: the three awards show, the bubble hides, and the awards
            // are gone after 2 s.
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_AWARD_EVENT, 7, 1, EventNetMsg.EVENT_TYPE_WORKER);
            TestSetup.RunUntil(() => worker.mainState == E_WorkerMainState.eNoJob);
            Assert.Equal(new[] { "res_4+50", "res_10+5", "item_2001+1" }, Awards());
            Assert.False(worker.m_headState.gameObject.activeSelf);
            Host.RunFor(2f);
            Assert.Empty(Awards());
        }
    }

    [Fact]
    public void WorkerEventWaitsForAFreeWorkerAndAResumedEventKeepsItsIndex()
    {
        using (GameServer server = City(0))
        {
            Worker worker = NewWorker(server);
            BuildingDataInfo smithy = Building(server, 5, 3, 3, 40);
            // While the worker is busy building, it cannot take the event sent next, so that event
            // is saved instead.
            worker.GoToBuilding(smithy.buildingModel, E_WorkerMainState.eCreateBuild);
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_EVENT, 7, 0, EventNetMsg.EVENT_TYPE_WORKER);
            // GetAndDeleteSavedEvent also removes the event, so SaveWorkerEvent below puts it back
            // before CompleteWork.
            TestSetup.RunUntil(() => WorkerMain.GetAndDeleteSavedEvent() == 7);
            Assert.Equal(E_WorkerMainState.eCreateBuild, worker.mainState);

            // The event goes back to the worker once its work is done.
            WorkerMain.SaveWorkerEvent(7);
            worker.CompleteWork();
            Assert.Equal(E_WorkerMainState.eEvent, worker.mainState);
            Assert.Equal(101, worker.iEventID);

            // Sent off to work, it keeps the event's index for later, and claims with it.
            worker.CancelEventToWorker(smithy.buildingModel, E_WorkerMainState.eCreateBuild);
            Assert.Equal(E_WorkerMainState.eCreateBuild, worker.mainState);
            worker.CompleteWork();
            Assert.Equal(101, worker.iEventID);
            UICamera.Click(worker.gameObject);
            UICamera.Click(Open<SelectBox>().btnChoice1);
            Assert.Equal(7, Claim(server).iEventIndex);

            // A timed-out event is dropped, not saved.
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_TIMEOUT_EVENT, 7, 0, EventNetMsg.EVENT_TYPE_WORKER);
            // The timeout returns the worker to eNoJob and leaves no saved event, so the call
            // returns 0.
            TestSetup.RunUntil(() => worker.mainState == E_WorkerMainState.eNoJob);
            Assert.Equal(0, WorkerMain.GetAndDeleteSavedEvent());
        }
    }

    [Fact]
    public void WorkerProducesFoodAndDropsTheWorkOfAGoneBuilding()
    {
        using (GameServer server = City(0))
        {
            Worker worker = NewWorker(server);
            worker.GoToBuilding(Building(server, 5, 3, 3, 40).buildingModel, E_WorkerMainState.eProductFood);
            // Food work uses the product substate and the cut sprite.
            TestSetup.RunUntil(() => worker.subState == E_WorkerSubState.eProduct);
            Assert.Equal("ro_cut", worker.m_sprite.spriteName);

            // Work waiting for a building the town no longer has is dropped.
            WorkerMain.SaveWorkTask(new WorkerTaskNode { iBuildingID = 9, eState = E_WorkerMainState.eProductFood });
            // No building 9 exists, so CompleteWork discards that task and leaves the worker idle.
            worker.CompleteWork();
            Assert.Equal(E_WorkerMainState.eNoJob, worker.mainState);
        }
    }

    [Fact]
    public void WorkerInARivalTownIsKidnappedOnAClick()
    {
        using (GameServer server = City(0))
        {
            Worker worker = NewWorker(server);
            // Entering user 99's town at level 12 with occupation 2 turns the town type to
            // SpiteVisit.
            server.Send((uint)CMD_GAME.MAIN_G_SEEK, (uint)CMD_GAME.SUB_G_SEEK_ENTER_TOWN_SUC, Converter.Struct2Bytes(new CMD_G_EnterTown_Others_Suc { dwUserID = 99, cUserName = new byte[32], iLevel = 12, iOccupation = 2 }));
            TestSetup.RunUntil(() => BuildingManager.GetTownType() == BuildingManager.TownType.SpiteVisit);
            UICamera.Click(worker.gameObject);
            // There a click asks to kidnap, from 77 to 99 with type 2, and the visited town's
            // level 12 is stored as the battle level.
            CMD_G_SeekKidnapApply req = Converter.Bytes2Struct<CMD_G_SeekKidnapApply>(server.WaitFor((uint)CMD_GAME.MAIN_G_SEEK, (uint)CMD_GAME.SUB_G_SEEK_KIDNAP_APPLY).Payload);
            Assert.Equal(77u, req.dwUserID);
            Assert.Equal(99u, req.dwDstUserID);
            Assert.Equal(2, req.iType);
            Assert.Equal(12, VisitNetMsg.m_iBattleLevel);

            // Back in the own town, a click only scares the worker.
            server.Send((uint)CMD_GAME.MAIN_G_ENTER_ENV, (uint)CMD_GAME.SUB_G_ENTER_FINISH, new byte[0]);
            TestSetup.RunUntil(() => BuildingManager.GetTownType() == BuildingManager.TownType.Own);
            UICamera.Click(worker.gameObject);
            Assert.Equal("又想抓我干苦力，快逃啊！", GameObject.Find("Anchor/PanelUI 3 Toast").GetComponentInChildren<Toast>().m_lbText.text);
        }
    }

    [Fact]
    public void ChestAppearsAtASpotAsksTheQuestionAndShowsItsAward()
    {
        using (GameServer server = City(0))
        {
            Treasure.ClearTreasureData();
            TestSetup.Reward(server, 600, 1, 300);
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_EVENT, 3, 0, EventNetMsg.EVENT_TYPE_TREASURE);
            // Treasure event 3 appears as chest 301 at a fixed spot.
            TestSetup.RunUntil(() => Treasure.GetEventTreasure(301) != null);
            Treasure chest = Treasure.GetEventTreasure(301);
            Assert.Equal("icon_baoxiang_1", chest.m_sprite.spriteName);
            Assert.Equal(new Vector3(101.1004f, 350.4415f, 0f), chest.transform.localPosition);
            // The same event again makes no second chest.
            Treasure.UpdateTreasure();
            Assert.Single(GameObject.Find("City/CityEvent").GetComponentsInChildren<Treasure>());

            UICamera.Click(chest.gameObject);
            // The first choice claims award 0 for event 3, with type 4.
            UICamera.Click(Open<SelectBox>().btnChoice1);
            CMD_G_ApplyEventAward claim = Claim(server);
            Assert.Equal(3, claim.iEventIndex);
            Assert.Equal(0, claim.iAwardID);
            Assert.Equal(4, claim.iType);

            // AWARD_EVENT shows the award, changes the sprite, disables the chest's collider and
            // drops the chest from the lookup; the chest is destroyed within 3.1 s.
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_AWARD_EVENT, 3, 0, EventNetMsg.EVENT_TYPE_TREASURE);
            TestSetup.RunUntil(() => Awards().Length > 0);
            Assert.Equal(new[] { "res_1+300" }, Awards());
            Assert.Equal("baoxiang_2", chest.m_sprite.spriteName);
            Assert.False(chest.GetComponent<Collider>().enabled);
            Assert.Null(Treasure.GetEventTreasure(301));
            Treasure.UpdateTreasure();
            Host.RunFor(3.1f);
            Assert.True(chest == null);
            Assert.Empty(GameObject.Find("City/CityEvent").GetComponentsInChildren<Treasure>());

            // A chest whose event times out goes away.
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_EVENT, 3, 0, EventNetMsg.EVENT_TYPE_TREASURE);
            TestSetup.RunUntil(() => Treasure.GetEventTreasure(301) != null);
            chest = Treasure.GetEventTreasure(301);
            // The timeout destroys the chest without any claim.
            SendEvent(server, CMD_GAME.MAIN_G_EVENT_CITY, CMD_GAME.SUB_G_TIMEOUT_EVENT, 3, 0, EventNetMsg.EVENT_TYPE_TREASURE);
            TestSetup.RunUntil(() => chest == null);
            Treasure.UpdateTreasure();
            Assert.Null(Treasure.GetEventTreasure(301));
        }
    }
}
