/*
 * Connects asynchronously, then reads on its own background thread while sends go out from the
 * caller's thread. Between reads, memStream holds bytes that do not yet form a whole frame. client
 * is the shared marker of the current connection: Close clears it first, so a read thread left
 * over from an older connection sees a different client and raises no event. OnRegister must run
 * before SendConnect, and OnRemove after the last use.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace LuaFramework {
    /// <summary>
    /// TCP client of the PvP server. Frames are [ushort length][payload], payload [short id][body];
    /// each message, and connect, disconnect and errors, become RealtimePvpManager events.
    /// </summary>
    public class RealtimeSocketClient {
        private TcpClient client = null;
        private NetworkStream outStream = null;
        private MemoryStream memStream;
        private BinaryReader reader;
        /// <summary>
        /// Bytes taken per read; a frame may arrive split across several reads.
        /// </summary>
        private const int MAX_READ = 8192;
        private byte[] byteBuffer = new byte[MAX_READ];
        private readonly object sendLock = new object();

        public void OnRegister() {
            memStream = new MemoryStream();
            reader = new BinaryReader(memStream);
        }

        public void OnRemove() {
            Close();
            reader.Close();
            memStream.Close();
        }

        /// <summary>
        /// 连接服务器; the Connect event (or Exception) follows.
        /// </summary>
        public void SendConnect() {
            Close();
            // Drops any partial frame left over from the previous connection.
            memStream.SetLength(0);
            TcpClient tcp = new TcpClient();
            client = tcp;
            tcp.NoDelay = true;
            // The continuation runs on a thread-pool thread, so Connect and Exception events come
            // from there.
            tcp.ConnectAsync(AppConst.SocketAddress, AppConst.SocketPort).ContinueWith(t => {
                if (t.IsFaulted) {
                    OnDisconnected(Protocal.Exception, t.Exception.GetBaseException().Message);
                    return;
                }
                // outStream is set only once connected, and SendMessage refuses to send until
                // then.
                outStream = tcp.GetStream();
                RealtimePvpManager.AddEvent(Protocal.Connect, new ByteBuffer());
                new Thread(() => ReadLoop(tcp)) { IsBackground = true, Name = "RealtimeSocketClient" }.Start();
            });
        }

        void ReadLoop(TcpClient tcp) {
            try {
                NetworkStream stream = tcp.GetStream();
                while (true) {
                    int n = stream.Read(byteBuffer, 0, MAX_READ);
                    if (n <= 0) {
                        // After Close or a reconnect, client no longer equals tcp, so a read that
                        // ends because this side closed the connection is silent.
                        if (client == tcp) OnDisconnected(Protocal.Disconnect, "connection closed by the server");
                        return;
                    }
                    OnReceive(byteBuffer, n);
                }
            } catch (Exception e) {
                if (client == tcp) OnDisconnected(Protocal.Exception, e.Message);
            }
        }

        /// <summary>
        /// Appends what was read and raises one event per whole frame.
        /// </summary>
        void OnReceive(byte[] bytes, int length) {
            memStream.Seek(0, SeekOrigin.End);
            memStream.Write(bytes, 0, length);
            memStream.Seek(0, SeekOrigin.Begin);
            // Example: the bytes 03 00 aa bb cc raise one message of aa bb cc. With 04 00 aa bb,
            // only 2 of the 4 bytes are there, so the loop rewinds and keeps all four bytes for
            // the next read.
            while (memStream.Length - memStream.Position >= 2) {
                ushort messageLen = reader.ReadUInt16();
                if (memStream.Length - memStream.Position < messageLen) {
                    // Steps back over the length just read so it is read again once the rest of
                    // the frame arrives.
                    memStream.Position -= 2;
                    break;
                }
                OnReceivedMessage(reader.ReadBytes(messageLen));
            }
            // Compacts the stream so that only the unconsumed tail remains, at its start.
            byte[] rest = reader.ReadBytes((int)(memStream.Length - memStream.Position));
            memStream.SetLength(0);
            memStream.Write(rest, 0, rest.Length);
        }

        void OnReceivedMessage(byte[] message) {
            ByteBuffer buffer = new ByteBuffer(message);
            int mainId = buffer.ReadShort();
            RealtimePvpManager.AddEvent(mainId, buffer);
        }

        void OnDisconnected(int protocal, string msg) {
            Close();
            Debug.Log("Connection was closed: " + msg);
            ByteBuffer buffer = new ByteBuffer();
            buffer.WriteString(msg);
            RealtimePvpManager.AddEvent(protocal, new ByteBuffer(buffer.ToBytes()));
        }

        /// <summary>
        /// Sends the buffer's bytes ([short id][body]) as one frame.
        /// </summary>
        public void SendMessage(ByteBuffer buffer) {
            byte[] message = buffer.ToBytes();
            buffer.Close();
            // When not connected the message is dropped; the buffer has already been closed.
            if (client == null || !client.Connected || outStream == null) {
                Debug.LogError("client.connected----->>false");
                return;
            }
            byte[] frame = new byte[message.Length + 2];
            // The length is written in machine order, and the next line swaps it to little-endian
            // where needed: a 300-byte message gets the prefix 2C 01.
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 2), (ushort)message.Length);
            if (!BitConverter.IsLittleEndian) Array.Reverse(frame, 0, 2);
            Array.Copy(message, 0, frame, 2, message.Length);
            try {
                // The lock keeps frames from concurrent senders from interleaving on the stream.
                lock (sendLock) outStream.Write(frame, 0, frame.Length);
            } catch (Exception e) {
                OnDisconnected(Protocal.Exception, e.Message);
            }
        }

        public void Close() {
            // Fields are cleared before the socket closes, so the read loop's check fails and no
            // event follows this close.
            TcpClient tcp = client;
            client = null;
            outStream = null;
            if (tcp != null) tcp.Close();
        }
    }
}
