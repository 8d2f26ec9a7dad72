/*
 * Tests RealtimePvpManager, taken from AppFacade, over a local TCP listener and a local
 * HttpListener. StartRecording replaces Lua's NetworkMgr.OnSocket so that every event lands in the
 * global Got as a key and data pair. Received polls that table until it holds enough events or
 * RunUntil gives up. Frame builds the bytes expected on the socket: a two-byte length made by
 * BitConverter, which uses host byte order, then the payload of a short id and a string.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LuaFramework;
using Xunit;

/// <summary>
/// Realtime PvP: messages out through the socket or HTTP, events back to Lua's NetworkMgr.OnSocket.
/// </summary>
public class PvpTests {
    static RealtimePvpManager Pvp { get { return AppFacade.Instance.GetManager<RealtimePvpManager>(); } }

    static void StartRecording() {
        GameHost.StartGame();
        GameHost.RunLua(@"Got = {}
            function NetworkMgr.OnSocket(key, data) Got[#Got + 1] = { key, data } end
            function GotCount() return #Got end
            function GotEvent(i) return Got[i][1], Got[i][2] end");
    }

    static bool Received(int count) {
        // Lua hands back the count as double, so it is compared as one.
        return GameHost.RunUntil(() => (double)GameHost.Lua.CallFunction("GotCount")[0] >= count, 10);
    }

    static int Key(int i) { return (int)(double)GameHost.Lua.CallFunction("GotEvent", i)[0]; }

    /// <summary>
    /// Body reads the string straight from the delivered buffer, so that buffer starts at the
    /// message body and the id comes as the key.
    /// </summary>
    static string Body(int i) { return ((ByteBuffer)GameHost.Lua.CallFunction("GotEvent", i)[1]).ReadString(); }

    /// <summary>
    /// The length counts the payload only, so a payload of N bytes gives a frame of N + 2 bytes.
    /// </summary>
    static byte[] Frame(short id, string body) {
        var buffer = new ByteBuffer();
        buffer.WriteShort(id);
        buffer.WriteString(body);
        byte[] payload = buffer.ToBytes();
        byte[] frame = new byte[payload.Length + 2];
        BitConverter.GetBytes((ushort)payload.Length).CopyTo(frame, 0);
        payload.CopyTo(frame, 2);
        return frame;
    }

    /// <summary>
    /// Port 0 lets the system pick a free port, and stopping the listener leaves nothing listening
    /// on it.
    /// </summary>
    static int FreePort() {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void SocketMessagesComeBackToLuaInOrder() {
        StartRecording();
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        AppConst.SocketAddress = "127.0.0.1";
        AppConst.SocketPort = ((IPEndPoint)server.LocalEndpoint).Port;
        // Accepting starts before the connect so that the server side of the socket is ready to
        // read and write.
        Task<TcpClient> accepted = server.AcceptTcpClientAsync();
        Pvp.SendConnect();
        Assert.True(Received(1));
        Assert.Equal(Protocal.Connect, Key(1));

        var message = new ByteBuffer();
        message.WriteShort(7);
        message.WriteString("hello");
        Pvp.SendMessage(message);
        NetworkStream peer = accepted.Result.GetStream();
        // The bytes sent must match Frame exactly, length prefix included.
        byte[] got = new byte[Frame(7, "hello").Length];
        int read = 0;
        while (read < got.Length) read += peer.Read(got, read, got.Length - read);
        Assert.Equal(Frame(7, "hello"), got);
        // Two frames sent in one write must still come back as two separate events, in order.
        byte[] two = got.Concat(Frame(8, "hi")).ToArray();
        peer.Write(two, 0, two.Length);
        Assert.True(Received(3));
        Assert.Equal(7, Key(2));
        Assert.Equal("hello", Body(2));
        Assert.Equal(8, Key(3));
        Assert.Equal("hi", Body(3));

        accepted.Result.Close();
        server.Stop();
        // Closing the peer's side turns into a Disconnect event after the three earlier ones.
        Assert.True(Received(4));
        Assert.Equal(Protocal.Disconnect, Key(4));
    }

    [Fact]
    public void ConnectingWhereNothingListensGivesTheErrorEvent() {
        StartRecording();
        AppConst.SocketPort = FreePort();
        Pvp.SendConnect();
        Assert.True(Received(1));
        Assert.Equal(Protocal.Exception, Key(1));
    }

    [Fact]
    public void PostedMessagesReplyToLua() {
        StartRecording();
        AppConst.HttpUrl = "http://127.0.0.1:" + FreePort() + "/msg/";
        var http = new HttpListener();
        http.Prefixes.Add(AppConst.HttpUrl);
        http.Start();
        Task<byte[]> posted = Task.Run(() => {
            HttpListenerContext ctx = http.GetContext();
            var body = new MemoryStream();
            ctx.Request.InputStream.CopyTo(body);
            byte[] reply = Frame(9, "pong");
            // The HTTP reply skips Frame's two-byte length, so HTTP bodies carry the bare payload.
            ctx.Response.OutputStream.Write(reply, 2, reply.Length - 2);
            ctx.Response.Close();
            return body.ToArray();
        });
        var message = new ByteBuffer();
        message.WriteShort(5);
        message.WriteString("ping");
        Pvp.PostMessage(message);
        Assert.True(Received(1));
        http.Stop();
        byte[] sent = Frame(5, "ping");
        // The posted request body also has no length prefix.
        Assert.Equal(sent[2..], posted.Result);
        Assert.Equal(9, Key(1));
        Assert.Equal("pong", Body(1));
    }
}
