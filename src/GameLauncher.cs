using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's start, on the scene's "GameLauncher" object: reads data/settings.json, builds the UI
/// roots the windows find by name and the town's main screen, then (on LuanchLoader) connects to the
/// servers and adds the network handlers, and logs in through the channel SDK the build names.
/// </summary>
public class GameLauncher : MonoBehaviour
{
    public static bool IsDebug;

    private JsonData m_Setting;
    private bool m_bLoaded;

    private void Awake()
    {
        m_Setting = JsonMapper.ToObject(File.ReadAllText(Application.dataPath + "/settings.json"));
        IsDebug = (bool)m_Setting["IsDebug"];

        CreateUI();
        CreateCity();

        gameObject.AddComponent<HandleGameNetMessage>();
        gameObject.AddComponent<PlatformServer>();
    }

    /// <summary>
    /// The UI root with its camera and the roots the windows find by name, and the town's main screen on it.
    /// </summary>
    public static void CreateUI()
    {
        GameObject root = new GameObject("UI Root (2D)");
        root.AddComponent<UIRoot>().manualHeight = 640;
        GameObject camera = NGUITools.AddChild(root);
        camera.name = "Camera";
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        GameObject anchor = NGUITools.AddChild(root);
        anchor.name = "Anchor";
        NGUITools.AddChild<UIPanel>(anchor).name = "PanelUI 1 Window";
        NGUITools.AddChild<UIPanel>(anchor).name = "PanelUI 3 Toast";
        AssetBundleLoader.AddChild("DynamicPrefabs/MainUI", anchor);
    }

    /// <summary>
    /// The city: its controller and the parents of its events and town items.
    /// </summary>
    public static void CreateCity()
    {
        GameObject city = new GameObject("City");
        NGUITools.AddChild(city).name = "CityEvent";
        NGUITools.AddChild(city).name = "TownItem";
        city.AddComponent<CityMain>();
    }

    private void Start()
    {
        LuanchLoader();
        if (SdkControl.Create())
        {
            SdkControl.Login();
        }
    }

    /// <summary>
    /// Goes on loading: the channel SDK sends this when its login step is over, whatever the outcome.
    /// </summary>
    private void LuanchLoader()
    {
        // Start has gone on loading already.
        if (m_bLoaded)
        {
            return;
        }
        m_bLoaded = true;
        JsonData platform = m_Setting["PlatformServer"];
        PlatformServer.Connect((string)platform["host"], (int)platform["port"]);
        JsonData game = m_Setting["GameServer"];
        HandleGameNetMessage.Connect((string)game["host"], (int)game["port"]);

        gameObject.AddComponent<TitleNetMsg>();
        gameObject.AddComponent<TopNetMsg>();
        gameObject.AddComponent<TeamDuplicateNetMsg>();
        gameObject.AddComponent<ClanNetMsg>();
        gameObject.AddComponent<ActivitiesNetMsg>();
        gameObject.AddComponent<ChatNetMsg>();
        gameObject.AddComponent<VIPNetMsg>();
        gameObject.AddComponent<MasterMessage>();
        gameObject.AddComponent<ItemNetMsg>();
        gameObject.AddComponent<DuplicateNetMsg>();
        gameObject.AddComponent<EventNetMsg>();
    }
}
