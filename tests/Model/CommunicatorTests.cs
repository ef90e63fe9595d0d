/*
 * Connect pairs two Communicator instances over a loopback TCP connection, one acting as server
 * and one as client. Sending takes two steps: AddSendCache queues a command and RefreshSendCache
 * writes it out. Receiving polls RefreshReadCache until ReadCommands holds a command, which
 * Receive then dequeues and type-checks. Each test sets IsVerified by hand at the point where the
 * handshake would set it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// Communicator: version check first, then client and server commands both ways over a loopback socket.
/// </summary>
public class CommunicatorTests
{
    [Fact]
    public void CommandsTravelBothWaysAfterTheVersionCheck()
    {
        var (server, client) = Connect();

        // not verified yet: only the version check goes out
        client.AddSendCache(new Client.MoveCommand(5));
        // The server's first read must be the version check, even though MoveCommand was queued
        // ahead of it.
        client.AddSendCache(new Client.CheckVersionCommand { Version = Communicator.VERSION });
        client.RefreshSendCache();
        Assert.Equal(Communicator.VERSION, Receive<Client.CheckVersionCommand>(server).Version);

        // The server is marked verified by hand, because the test plays both sides of the
        // handshake.
        server.IsVerified = true;
        server.AddSendCache(new Server.VerifiedCommand(true));
        var note = new DetailNote();
        note.AddText(3, "つるぎ", "きれる", new DetailNote.DetailNoteWeaponOption { WeaponSkill = SkillType.WEAPON_SWORD });
        server.AddSendCache(new Server.DetailNoteCommand(DetailNoteType.ITEM, note));
        var field = new FieldData(7, 3, 2);
        // Only tile (2,1) is set to NORMAL. After the trip, it must have no collision while (1,1)
        // still has one.
        field.SetTileType(field.GetPosition(2, 1), FieldData.TileType.NORMAL);
        server.AddSendCache(new Server.CreateFieldCommand(field));
        server.AddSendCache(new Server.AddElementsCommand(new ElementView.Player { Id = 9, Name = "ゆうしゃ", Position = 4, Direction = Direction.LEFT, CharaId = 42 }));
        server.RefreshSendCache();

        Assert.True(Receive<Server.VerifiedCommand>(client).IsSuccess);
        // The client is marked verified only after it has read the VerifiedCommand, so the next
        // commands are accepted.
        client.IsVerified = true;
        var option = (DetailNote.DetailNoteWeaponOption)Receive<Server.DetailNoteCommand>(client).Note.GetById(3).Option;
        Assert.Equal(SkillType.WEAPON_SWORD, option.WeaponSkill);
        var received = Receive<Server.CreateFieldCommand>(client).FieldData;
        Assert.Equal(7, received.FieldId);
        Assert.False(received.IsCollision(2, 1));
        Assert.True(received.IsCollision(1, 1));
        var player = Assert.IsType<ElementView.Player>(Assert.Single(Receive<Server.AddElementsCommand>(client).Views));
        // CharaId is compared with 42L because the tuple elements must match its long type.
        Assert.Equal((9, "ゆうしゃ", 4, Direction.LEFT, 42L), (player.Id, player.Name, player.Position, player.Direction, player.CharaId));

        client.AddSendCache(new Client.LoginCommand(new LoginData { AccountId = 12, LoginCode = "code" }));
        client.RefreshSendCache();
        var login = Receive<Client.LoginCommand>(server).LoginData;
        Assert.Equal((12L, "code"), (login.AccountId, login.LoginCode));

        client.Close();
        server.Close();
    }

    /// <summary>A connected pair over loopback: the server end and the client end, neither verified yet.</summary>
    private static (Communicator Server, Communicator Client) Connect()
    {
        // Port 0 lets the system pick a free port, which LocalEndpoint then reports for the
        // client's Connect.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        clientSocket.Connect((IPEndPoint)listener.LocalEndpoint);
        var server = new Communicator(listener.AcceptSocket());
        // The listener is stopped after its one accept; the accepted socket stays open for the
        // server Communicator.
        listener.Stop();
        return (server, new Communicator(clientSocket));
    }

    [Fact]
    public void ABurstBeyondTheReadBufferArrivesWhole()
    {
        var (server, client) = Connect();
        server.IsVerified = true;
        var random = new Random(1);
        var texts = new string[3];
        for (int i = 0; i < texts.Length; i++)
        {
            // Each message is 45 × 1024 = 46080 random bytes, which Base64 encodes as 46080 / 3 ×
            // 4 = 61440 characters.
            var bytes = new byte[45 * 1024];
            random.NextBytes(bytes);
            texts[i] = Convert.ToBase64String(bytes);
            server.AddSendCache(new Server.MessageCommand(texts[i], GameLogType.SYSTEM));
            // Each message is flushed on its own, so the three go out one after another.
            server.RefreshSendCache();
        }

        // all of it reaches the client before it reads any command
        Thread.Sleep(1000);
        foreach (var text in texts)
        {
            Assert.Equal(text, Receive<Server.MessageCommand>(client).Text);
        }
        // Reading the whole burst must leave the client connected.
        Assert.True(client.IsConnected);
        server.Close();
    }

    [Fact]
    public void ANegativeBodySizeClosesTheConnection()
    {
        var (server, client) = Connect();

        // Raw bytes bypass Communicator: a 4-byte length of -1, then 8 zero bytes. The server must
        // drop the connection without queuing any command.
        client.Socket.Send(BitConverter.GetBytes(-1));
        client.Socket.Send(new byte[8]);
        RefreshUntil(server, () => !server.IsConnected);

        Assert.False(server.IsConnected);
        Assert.Empty(server.ReadCommands);
        client.Close();
    }

    /// <summary>Reads the next command, which must be of type T.</summary>
    private static T Receive<T>(Communicator communicator) where T : ICommand
    {
        // RefreshUntil gives up silently at its deadline, so a command that never arrives shows up
        // as a failure at the Dequeue.
        RefreshUntil(communicator, () => communicator.ReadCommands.Count > 0);
        return Assert.IsType<T>(communicator.ReadCommands.Dequeue());
    }

    /// <summary>Refreshes the read cache until the condition holds, for at most 10 seconds.</summary>
    private static void RefreshUntil(Communicator communicator, Func<bool> condition)
    {
        var deadline = DateTime.UtcNow.AddSeconds(10);
        // The condition is checked before each refresh, so a condition that already holds returns
        // at once without reading. The 1 ms sleep keeps the loop from spinning.
        while (!condition() && DateTime.UtcNow < deadline)
        {
            communicator.RefreshReadCache();
            Thread.Sleep(1);
        }
    }
}
