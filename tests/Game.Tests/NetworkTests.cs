/*
 * Checks the client's two connections against local fake servers. HandleGameNetMessage sends
 * frames to the game server and PlatformServer sends frames to the platform login server; server
 * frames come back to GameMsgHandler subclasses and to the PlatformServer.OnMessage event.
 * Host.Reset runs before and after each test, so that connections and frame state do not carry
 * over from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Servers;
using UnityEngine;
using Xunit;

public class NetworkTests : IDisposable
{
    /// <summary>
    /// Pack = 1 keeps the int and the long adjacent, so the marshalled struct is 12 bytes with no
    /// padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct Request
    {
        public int iId;
        public long llValue;
    }

    class Recorder : GameMsgHandler
    {
        public List<CMD_Net_Mes> got = new List<CMD_Net_Mes>();
        /// <summary>
        /// Registration happens in Start, which runs only on the first frame after the component is
        /// added, so a frame must run before frames are sent.
        /// </summary>
        void Start() { RegisterNetEvent(CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_REWARD); }
        public override void HandleNetMsg(CMD_Net_Mes msg) { got.Add(msg); }
    }

    public NetworkTests() { Host.Reset(); }
    public void Dispose() { Host.Reset(); }

    [Fact]
    public void ClientFramesReachTheServersWithMainSubAndPayload()
    {
        using (GameServer game = new GameServer(0))
        using (PlatformLoginServer platform = new PlatformLoginServer(0))
        {
            HandleGameNetMessage.Connect("127.0.0.1", game.Port);
            PlatformServer.Connect("127.0.0.1", platform.Port);
            // 1L << 40 needs more than 32 bits, so the payload check covers all eight bytes of the
            // long.
            Request req = new Request { iId = 7, llValue = 1L << 40 };

            HandleGameNetMessage.SendNetData(Converter.Struct2Bytes(req), CMD_GAME.MAIN_G_TOP_ENV, CMD_GAME.SUB_G_TOP_VIEW_USER);
            Frame f = game.WaitFor((uint)CMD_GAME.MAIN_G_TOP_ENV, (uint)CMD_GAME.SUB_G_TOP_VIEW_USER);
            Assert.NotNull(f);
            Assert.Equal(Converter.Struct2Bytes(req), f.Payload);

            PlatformServer.SendRequst(20001u, 72u, req);
            // The length argument 3 sends only the first three bytes of the four-byte array.
            PlatformServer.Send(20001u, 112u, new byte[] { 1, 2, 3, 4 }, 3u);
            Assert.Equal(Converter.Struct2Bytes(req), platform.WaitFor(20001u, 72u).Payload);
            Assert.Equal(new byte[] { 1, 2, 3 }, platform.WaitFor(20001u, 112u).Payload);
            // Exactly three frames arrive across both servers, so no extra frames are sent.
            Assert.Equal(3, game.Received.Length + platform.Received.Length);
        }
    }

    [Fact]
    public void ServerFramesReachOnlyTheHandlersOfTheirPair()
    {
        using (GameServer game = new GameServer(0))
        {
            HandleGameNetMessage.Connect("127.0.0.1", game.Port);
            GameObject go = new GameObject("Net");
            // HandleGameNetMessage is the component that dispatches received game frames to the
            // handlers registered for each main/sub pair.
            go.AddComponent<HandleGameNetMessage>();
            Recorder rec = go.AddComponent<Recorder>();
            Host.RunFrame();

            game.Send((uint)CMD_GAME.MAIN_G_TOP_ENV, (uint)CMD_GAME.SUB_G_TOP_VIEW_USER, new byte[] { 9 });
            game.Send((uint)CMD_GAME.MAIN_G_TOP_ENV, (uint)CMD_GAME.SUB_G_TOP_REWARD, new byte[] { 5, 6 });
            TestSetup.RunUntil(() => rec.got.Count > 0);
            // The VIEW_USER frame sent first is not delivered, because the recorder only
            // registered the REWARD pair.
            Assert.Single(rec.got);
            Assert.Equal((uint)CMD_GAME.SUB_G_TOP_REWARD, rec.got[0].dwSubID);
            Assert.Equal(new byte[] { 5, 6 }, rec.got[0].byteData);

            // A destroyed handler gets nothing more.
            UnityEngine.Object.Destroy(rec);
            Recorder rec2 = go.AddComponent<Recorder>();
            Host.RunFrame();
            game.Send((uint)CMD_GAME.MAIN_G_TOP_ENV, (uint)CMD_GAME.SUB_G_TOP_REWARD, new byte[] { 7 });
            TestSetup.RunUntil(() => rec2.got.Count > 0);
            Assert.Single(rec.got);
            Assert.Single(rec2.got);
        }
    }

    [Fact]
    public void PlatformRepliesAreRaisedOnTheMainThread()
    {
        using (PlatformLoginServer platform = new PlatformLoginServer(0))
        {
            PlatformServer.Connect("127.0.0.1", platform.Port);
            // The component raises OnMessage during its frame updates, so replies are handled on
            // the thread that runs the frames.
            new GameObject("Net").AddComponent<PlatformServer>();
            List<CMD_Net_Mes> got = new List<CMD_Net_Mes>();
            int thread = Thread.CurrentThread.ManagedThreadId;
            // The handler checks that it runs on the test's own thread, not on the socket thread.
            Action<CMD_Net_Mes> onMessage = m => { Assert.Equal(thread, Thread.CurrentThread.ManagedThreadId); got.Add(m); };
            PlatformServer.OnMessage += onMessage;
            try
            {
                platform.Send(20001u, 73u, new byte[] { 1 });
                TestSetup.RunUntil(() => got.Count > 0);
            }
            finally
            {
                // OnMessage is a static event, so the handler is removed even when the wait fails;
                // otherwise it would fire in later tests.
                PlatformServer.OnMessage -= onMessage;
            }
            Assert.Single(got);
            Assert.Equal(73u, got[0].dwSubID);
        }
    }
}
