// Stand-in for a server of the game's TCP protocol on loopback: accepts the client, records each
// frame it receives and sends the frames it is handed. A frame is little-endian uint32 length |
// uint32 main | uint32 sub | payload, where length counts the payload only.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
    public class StandInServer : IDisposable
    {
        readonly TcpListener m_listener;
        readonly List<Frame> m_received = new List<Frame>();
        NetworkStream m_client;

        /// <param name="port">0 picks a free port; Port tells which.</param>
        public StandInServer(int port)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public Frame[] Received { get { lock (m_received) return m_received.ToArray(); } }

        /// <summary>Waits up to ms for a frame with this main and sub; null if none came.</summary>
        public Frame WaitFor(uint main, uint sub, int ms = 20000)
        {
            Frame f = null;
            WaitUntil(() => (f = m_received.Find(x => x.Main == main && x.Sub == sub)) != null, ms);
            return f;
        }

        /// <summary>Sends one frame to the connected client, waiting up to 20 s for it to connect.</summary>
        public void Send(uint main, uint sub, byte[] payload)
        {
            NetworkStream client = null;
            WaitUntil(() => (client = m_client) != null, 20000);
            if (client == null) throw new InvalidOperationException("no client connected");
            byte[] frame = new byte[12 + payload.Length];
            BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(0), (uint)payload.Length);
            BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(4), main);
            BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(8), sub);
            payload.CopyTo(frame, 12);
            client.Write(frame, 0, frame.Length);
        }

        void WaitUntil(Func<bool> done, int ms)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
            lock (m_received)
            {
                TimeSpan left;
                while (!done() && (left = end - DateTime.UtcNow) > TimeSpan.Zero) Monitor.Wait(m_received, left);
            }
        }

        public void Dispose()
        {
            m_listener.Stop();
            lock (m_received) m_client?.Close();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    NetworkStream stream = m_listener.AcceptTcpClient().GetStream();
                    lock (m_received)
                    {
                        m_client = stream;
                        Monitor.PulseAll(m_received);
                    }
                    new Thread(() => Read(stream)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        /// <summary>Called for each frame received, after it is recorded: the server's own answer, if any.</summary>
        protected virtual void Answer(Frame f) { }

        void Read(NetworkStream stream)
        {
            byte[] head = new byte[12];
            try
            {
                while (true)
                {
                    stream.ReadExactly(head, 0, 12);
                    Frame f = new Frame
                    {
                        Main = BinaryPrimitives.ReadUInt32LittleEndian(head.AsSpan(4)),
                        Sub = BinaryPrimitives.ReadUInt32LittleEndian(head.AsSpan(8)),
                        Payload = new byte[BinaryPrimitives.ReadUInt32LittleEndian(head)]
                    };
                    stream.ReadExactly(f.Payload, 0, f.Payload.Length);
                    lock (m_received)
                    {
                        m_received.Add(f);
                        Monitor.PulseAll(m_received);
                    }
                    Answer(f);
                }
            }
            catch (Exception) { }
            finally
            {
                lock (m_received) if (m_client == stream) m_client = null;
            }
        }
    }
}
