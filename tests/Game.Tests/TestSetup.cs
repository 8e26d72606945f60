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

    /// <summary>Clears the scene and builds the UI roots and the town's main screen through GameLauncher; gives the window root.</summary>
    public static GameObject Roots()
    {
        Host.Reset();
        GameLauncher.CreateUI();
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
