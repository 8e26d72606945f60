using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TownTests : IDisposable
{
    public TownTests() { Host.Reset(); }
    public void Dispose() { Host.Reset(); }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    // A UI camera over a root whose local units are screen pixels from the centre of the screen.
    static GameObject UiRoot()
    {
        GameObject cam = new GameObject("Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<UICamera>();
        GameObject root = new GameObject("UI Root (2D)");
        root.AddComponent<UIRoot>().manualHeight = 640;
        root.transform.localScale = new Vector3(1f / 320f, 1f / 320f, 1f);
        return root;
    }

    static void Tap(float x, float y)
    {
        Host.SetInput(new Vector3(x, y, 0f), true, 0f);
        Host.RunFrame();
    }

    [Fact]
    public void ExitColliderClosesThePopupOnATapOutsideIt()
    {
        GameObject root = UiRoot();
        GameObject popup = Child(root, "Popup");
        Child(popup, "Bg").AddComponent<UISprite>().transform.localScale = new Vector3(200f, 100f, 1f);
        popup.AddComponent<ExitCollider>();
        Host.RunFrame();

        // The tap that opened it does not count.
        Tap(480f + 300f, 320f);
        Assert.True(popup != null);
        Host.RunFor(0.3f);
        Tap(480f + 50f, 320f + 20f);
        Assert.True(popup != null);
        Tap(480f + 300f, 320f);
        Assert.True(popup == null);
    }

    [Fact]
    public void MyColliderReportsATapOnATransparentPixel()
    {
        GameObject root = UiRoot();
        MyCollider probe = Child(root, "Probe").AddComponent<MyCollider>();
        probe.m_sprite = Child(probe.gameObject, "Sprite").AddComponent<UISprite>();
        probe.m_sprite.atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        probe.m_sprite.atlas.texture = new Texture2D(64, 64);
        probe.m_targetCamera = GameObject.Find("Camera").GetComponent<Camera>();
        Host.RunFrame();

        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { Tap(490f, 330f); }
        finally { Console.SetOut(console); }
        Assert.Contains("chlick!", log.ToString());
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
        Assert.Equal(520f, map.transform.localPosition.x);

        map.SendMessage("OnDrag", new Vector2(-100f, 50f));
        Assert.Equal(new Vector3(420f, 50f, 0f), map.transform.localPosition);
        map.SendMessage("OnDrag", new Vector2(-2000f, -900f));
        Assert.Equal(new Vector3(-520f, -180f, 0f), map.transform.localPosition);
    }

    [Fact]
    public void MapMoveEasesTheMapToAStageAndJumpsWithoutDrifting()
    {
        GameObject enemyMap = new GameObject("EnemyMap");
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

        move.SetAimSceneID(5);
        Host.RunFor(0.5f);
        Assert.InRange(move.transform.localPosition.x, -250f, -150f);
        Host.RunFor(0.6f);
        Assert.InRange(move.transform.localPosition.x, -310f, -285f);
        Assert.InRange(move.transform.localPosition.y, -205f, -190f);

        // Beyond the edge the aim is held at the edge.
        move.SetPosition(new Vector3(-900f, 0f, 0f));
        Assert.Equal(-520f, move.transform.localPosition.x);

        move.SetAimSceneID(2, 1f, false);
        Assert.Equal(new Vector3(100f, -50f, 0f), move.transform.localPosition);
        Host.RunFor(1f);
        Assert.Equal(new Vector3(100f, -50f, 0f), move.transform.localPosition);
    }

    [Fact]
    public void FireworksLaunchFiveTimesOverTheToastPanelAndMakeRoomForTheNext()
    {
        GameObject anchor = new GameObject("Anchor");
        GameObject toast = Child(anchor, "PanelUI 3 Toast");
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
        Assert.Equal(25, shots.Length);
        Assert.Equal(9, shots[0].gameObject.layer);
        Assert.Equal(0.2f, shots[0].minSize, 3);
        Assert.InRange(shots[0].transform.localPosition.y, -150f, 250f);

        // Each is removed once, 5 s after its fifth launch; the sixth waits for room.
        FxCivilUpgrade.CheckFireWorkList();
        Assert.Equal(5, toast.GetComponentsInChildren<FxCivilUpgrade>().Length);
        Host.RunFor(4f);
        Assert.Empty(toast.GetComponentsInChildren<FxCivilUpgrade>());
        FxCivilUpgrade.CheckFireWorkList();
        FxCivilUpgrade.CheckFireWorkList();
        Assert.Single(toast.GetComponentsInChildren<FxCivilUpgrade>());
    }
}
