/*
 * Checks the LAN remote-control link in both roles over loopback. As server, a scene's Network
 * object broadcasts "SERVER" over UDP and runs tab-separated command lines read from TCP port
 * 25000. As client, it connects to whoever sent the broadcast and writes one line per command
 * call. The broadcast port is redirected to a fixed test port. Until pumps frames with short
 * sleeps so that real socket work can progress. Dispose stops both roles and clears the
 * NetworkMain flags, so no connection outlives a test.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class NetworkTests : Hosted
{
    /// <summary>
    /// The fixed broadcast port, so the test's own UdpClient can bind it on loopback.
    /// </summary>
    const int Lan = 47901;

    public NetworkTests() { Scenes.Register(); Master.ActiveMenu = string.Empty; Master.Replay = Master.Paused = false; }

    public override void Dispose()
    {
        NetworkManager.singleton.StopServer();
        NetworkManager.singleton.StopClient();
        NetworkMain.IsClient = NetworkMain.IsServer = false;
        base.Dispose();
    }

    /// <summary>
    /// Null while no menu view is showing, so Until checks can poll it across scene loads.
    /// </summary>
    static string View => MenuMaster.instance != null && MenuMaster.instance.ActiveMenuView != null ? MenuMaster.instance.ActiveMenuView.name : null;

    static void Until(Func<bool> done)
    {
        // Up to 1000 frames with a 2 ms sleep each, which is at least two seconds of waiting; the
        // final Assert turns a timeout into a failure.
        for (int i = 0; i < 1000 && !done(); i++) { Engine.Frame(); Thread.Sleep(2); }
        Assert.True(done());
    }

    static GameObject Network(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
        var network = GameObject.Find("Network");
        // Set after the first frame but before any start message, so the role that starts uses the
        // test port.
        network.GetComponent<LANBroadcastService>().BroadcastPort = Lan;
        return network;
    }

    [Fact]
    public void ServerAnnouncesAndRunsTheClientsCommandsUntilItLeaves()
    {
        // Bound before the server starts so the first announcement is not missed; the 5 s timeout
        // makes Receive throw rather than hang.
        using var lan = new UdpClient(new IPEndPoint(IPAddress.Loopback, Lan));
        lan.Client.ReceiveTimeout = 5000;
        Network("Level3_Mission02").SendMessage("RStartServer");
        Engine.Frame();
        var from = new IPEndPoint(IPAddress.Any, 0);
        Assert.Equal("SERVER", Encoding.UTF8.GetString(lan.Receive(ref from)));
        Assert.True(NetworkMain.IsServer && Master.RemoteControlled && !Master.Ads);

        using var client = new TcpClient("127.0.0.1", 25000);
        var send = new StreamWriter(client.GetStream()) { AutoFlush = true };
        var level = Level.ActiveLevel;
        // Step 0 becomes free flight so that CmdEndClient alone can end the mission and mark the
        // step accomplished.
        level.Steps[0] = new LevelStep_FreeFlight();
        level.SetStep(0);
        send.WriteLine("Network\tCmdEndClient");
        Until(() => Master.GameState == eGameState.MENU);
        Assert.True(level.Steps[0].Accomplished);
        send.WriteLine("Network\tCmdLoadReplayServer");
        send.WriteLine("Network\tCmdReplayRestartServer");
        send.WriteLine("Network\tCmdReplayPlayPauseServer");
        send.WriteLine("Network\tCmdReplayViewServer");
        // Waiting for camera view 1 lets the queued replay commands run; afterwards replay is on
        // and paused.
        Until(() => level.CameraView == 1);
        Assert.True(Master.Replay && Master.Paused);
        send.WriteLine("Network\tCmdReplayBackServer");
        Until(() => Application.loadedLevelName == "menu");
        send.WriteLine("Network\tCmdLoadNetworkMenuServer");
        Until(() => View == "Server");
        Assert.False(Master.Ads);
        // Dropping the TCP connection counts as the client leaving: the server returns to Settings
        // and clears its server and remote flags.
        client.Close();
        Until(() => View == "Settings");
        Assert.False(NetworkMain.IsServer || Master.RemoteControlled);
    }

    [Fact]
    public void ClientJoinsTheAnnouncedServerSendsEachCommandAndEndsWithIt()
    {
        var server = new TcpListener(IPAddress.Loopback, 25000);
        server.Start();
        try
        {
            Network("menu").SendMessage("RStartClient");
            // Sent from a throwaway socket; the client connects back to the sender's address,
            // which ServerIP then shows as 127.0.0.1.
            using (var announcer = new UdpClient()) announcer.Send(Encoding.UTF8.GetBytes("SERVER"), 6, "127.0.0.1", Lan);
            var accept = server.AcceptTcpClientAsync();
            Until(() => accept.IsCompleted);
            using var peer = accept.Result;
            peer.ReceiveTimeout = 5000;
            Until(() => NetworkMain.IsClient);
            Assert.Equal("127.0.0.1", RNetworkManager.instance.ServerIP);
            Assert.True(Master.RemoteControlled && !Master.Ads);
            var manager = RNetworkManager.instance;
            manager.EndClient(); manager.LoadNetworkMenuServer(); manager.LoadReplayServer(); manager.ReplayBackServer();
            manager.ReplayRestartServer(); manager.ReplayPlayPauseServer(); manager.ReplayViewServer();
            var read = new StreamReader(peer.GetStream());
            // Each manager call writes one line, and the lines arrive in the order of the calls.
            foreach (var command in new[] { "EndClient", "LoadNetworkMenuServer", "LoadReplayServer", "ReplayBackServer", "ReplayRestartServer", "ReplayPlayPauseServer", "ReplayViewServer" })
                Assert.Equal("Network\tCmd" + command, read.ReadLine());
            // The client is on Meteo when the server closes, and the close still sends it back to
            // Settings.
            MenuMaster.instance.LoadView("Meteo");
            peer.Close();
            Until(() => View == "Settings");
            Assert.False(NetworkMain.IsClient || Master.RemoteControlled);
        }
        finally { server.Stop(); }
    }
}
