/*
 * Connect opens a fresh socket, replacing any earlier one, and starts a background reader bound to
 * that socket's stream. Send writes a whole frame synchronously on the calling thread. The reader
 * and the main thread share only m_Received and m_Stream, both guarded by a lock on m_Received.
 * Close detaches an old reader by nulling m_Stream: the reader's identity check then fails, and it
 * exits without queuing anything.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// A TCP connection to one server. A frame is little-endian uint32 length | uint32 main | uint32 sub
/// | payload, where length counts the payload only. A reader thread queues each received frame as a
/// CMD_Net_Mes; the main thread takes them with Receive.
/// </summary>
public class NetClient
{
    private TcpClient m_Client;
    private NetworkStream m_Stream;
    private Queue<CMD_Net_Mes> m_Received = new Queue<CMD_Net_Mes>();

    public bool Connected
    {
        get { return m_Client != null && m_Client.Connected; }
    }

    public void Connect(string host, int port)
    {
        Close();
        try
        {
            m_Client = new TcpClient();
            // Turns off Nagle's algorithm so that small frames go out at once.
            m_Client.NoDelay = true;
            m_Client.Connect(host, port);
            m_Stream = m_Client.GetStream();
        }
        catch (Exception e)
        {
            Debug.LogError("connect " + host + ":" + port + " failed: " + e.Message);
            // No reader starts after a failure, so Connected stays false and Send drops messages.
            m_Client = null;
            return;
        }
        Thread reader = new Thread(Read);
        reader.IsBackground = true;
        // The stream is passed in rather than read from the field, so each reader stays bound to
        // its own connection after a reconnect.
        reader.Start(m_Stream);
    }

    public void Close()
    {
        if (m_Client != null)
        {
            m_Client.Close();
            m_Client = null;
        }
        // A reader still running for the old connection no longer queues anything.
        lock (m_Received)
        {
            m_Stream = null;
            m_Received.Clear();
        }
    }

    public void Send(uint main, uint sub, byte[] buf, uint len)
    {
        if (!Connected)
        {
            Debug.LogWarning("not connected, message " + main + "/" + sub + " dropped");
            return;
        }
        // 12 header bytes plus the payload. A len of 5 gives a 17-byte frame with 5 in the length
        // field. buf must hold at least len bytes.
        byte[] frame = new byte[12 + len];
        BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(0), len);
        BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(4), main);
        BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(8), sub);
        // An empty payload skips the copy, so buf may then be null.
        if (len > 0)
        {
            Array.Copy(buf, 0, frame, 12, len);
        }
        try
        {
            // A write failure is only logged, and the connection is left as it is.
            m_Stream.Write(frame, 0, frame.Length);
        }
        catch (Exception e)
        {
            Debug.LogError("send failed: " + e.Message);
        }
    }

    public bool Receive(out CMD_Net_Mes msg)
    {
        lock (m_Received)
        {
            // Takes at most one message per call. It returns false with msg null when the queue is
            // empty.
            msg = m_Received.Count > 0 ? m_Received.Dequeue() : null;
        }
        return msg != null;
    }

    private void Read(object state)
    {
        NetworkStream stream = (NetworkStream)state;
        byte[] head = new byte[12];
        try
        {
            while (true)
            {
                stream.ReadExactly(head, 0, 12);
                CMD_Net_Mes msg = new CMD_Net_Mes();
                // The length field sizes the payload buffer directly. A length of 0 gives an empty
                // array, and the read below returns at once.
                msg.byteData = new byte[BinaryPrimitives.ReadUInt32LittleEndian(head)];
                msg.dwMainID = BinaryPrimitives.ReadUInt32LittleEndian(head.AsSpan(4));
                msg.dwSubID = BinaryPrimitives.ReadUInt32LittleEndian(head.AsSpan(8));
                // ReadExactly blocks until every byte arrives. It throws EndOfStreamException if
                // the socket closes first.
                stream.ReadExactly(msg.byteData, 0, msg.byteData.Length);
                lock (m_Received)
                {
                    // Checked under the lock, so a Close between the read and the enqueue cannot
                    // let a frame from the old connection in.
                    if (stream != m_Stream)
                    {
                        return;
                    }
                    m_Received.Enqueue(msg);
                }
            }
        }
        catch (Exception e)
        {
            // End of stream, socket errors and disposal after Close are normal endings and are
            // logged plainly.
            if (e is EndOfStreamException || e is IOException || e is ObjectDisposedException)
            {
                Debug.Log("connection closed");
            }
            else
            {
                Debug.LogError(e);
            }
        }
    }
}
