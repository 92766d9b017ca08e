/*
 * Extends Unity's NetworkManager so that one device can host the game and another can
 * remote-control it over the LAN on port 25000. The host announces itself through
 * LANBroadcastService, and the client searches for it; when the search finds an address,
 * RJoinServercb connects to it. Either side dropping the connection clears the shared Master and
 * NetworkMain flags and reloads the menu scene. Each *Server method forwards its action to the
 * server as a NetworkMain command when running as a client, and otherwise applies the action
 * locally.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class RNetworkManager : NetworkManager
{
    /// <summary>
    /// Reset to empty by RCloseServer.
    /// </summary>
    [HideInInspector]
    public string clientIP = string.Empty;
    /// <summary>
    /// Address of the server found by the LAN search; set in RJoinServercb and cleared when a
    /// search starts or the client stops.
    /// </summary>
    [HideInInspector]
    public string ServerIP = string.Empty;

    // new "singleton" to get the custom NetworkManager
    public static RNetworkManager instance
    {
        // The as-cast yields null if the active manager is not an RNetworkManager.
        get { return singleton as RNetworkManager; }
    }

    public void RStartServer()
    {
        networkAddress = "localhost";
        // This must equal the port that RJoinServercb connects to.
        networkPort = 25000;
        StartServer();
        // Stops any running search or announce broadcast before announcing this host.
        GetComponent<LANBroadcastService>().StopBroadCasting();
        GetComponent<LANBroadcastService>().StartAnnounceBroadCasting();
    }

    public void RCloseServer()
    {
        StopServer();
        GetComponent<LANBroadcastService>().StopBroadCasting();
        clientIP = string.Empty;
        // Restores the saved ad setting, drops remote control and returns to the Settings menu.
        Master.Ads = Master.OriginalAds;
        Master.RemoteControlled = false;
        Master.GameState = eGameState.MENU;
        Master.ActiveMenu = "Settings";
        Application.LoadLevel("menu");
    }

    public void RStartClient()
    {
        ServerIP = string.Empty;
        GetComponent<LANBroadcastService>().StopBroadCasting();
        // The first callback, RJoinServercb, receives the address of the server that was found.
        GetComponent<LANBroadcastService>().StartSearchBroadCasting(RJoinServercb, RStartServercb);
    }

    public void RStopClient()
    {
        ServerIP = string.Empty;
        GetComponent<LANBroadcastService>().StopBroadCasting();
        StopClient();
        Master.Ads = Master.OriginalAds;
        Master.RemoteControlled = false;
        NetworkMain.IsClient = false;
        NetworkMain.IsServer = false;
        Master.GameState = eGameState.MENU;
        Master.ActiveMenu = "Settings";
        Application.LoadLevel("menu");
    }


    public void RStartServercb()
    {
    }


    public override void OnClientDisconnect(NetworkConnection conn)
    {
        Debug.Log("AAA");
        base.OnClientDisconnect(conn);
        Master.RemoteControlled = false;
        // RStopClient also clears the NetworkMain flags and loads the menu scene.
        RStopClient();
    }

    public override void OnServerDisconnect(NetworkConnection conn)
    {
        Debug.Log("BBB");
        base.OnServerDisconnect(conn);
        Master.RemoteControlled = false;
        NetworkMain.IsClient = false;
        NetworkMain.IsServer = false;
        // Reloads stored preferences, then reads SoundOn with a default of 1, so sound stays on
        // unless 0 was stored.
        Master.LoadPrefs();
        Master.Ads = Master.OriginalAds;
        Master.SoundOn = PlayerPrefs.GetInt("SoundOn", 1) == 1;

        // RCloseServer stops the server and loads the menu, so any client dropping sends the host
        // back to Settings.
        RCloseServer();
    }


    public void RJoinServercb(string strIP)
    {
        // The search ends once a server answers, and the client then connects to that address on
        // the fixed port.
        GetComponent<LANBroadcastService>().StopBroadCasting();
        ServerIP = strIP;
        networkAddress = strIP;
        networkPort = 25000;
        StartClient();
    }


    /// <summary>
    /// A client asks the server to end the session; locally, a free-flight step counts as
    /// accomplished and won, and any other step ends as game over.
    /// </summary>
    public void EndClient()
    {
        if (NetworkMain.IsClient)
        {
            NetworkMain.instance.CallCmdEndClient();
        }
        else
        {
            // The as-cast yields null when the current step is not free flight, which selects the
            // game-over branch.
            LevelStep_FreeFlight FreeFlightStep = Level.ActiveLevel.CurrentStep as LevelStep_FreeFlight;
            if (FreeFlightStep != null)
            {
                FreeFlightStep.Accomplished = true;
                Level.ActiveLevel.Win();
            }
            else
            {
                Level.ActiveLevel.GameOver();
            }
        }
    }

    public void LoadNetworkMenuServer()
    {
        if (NetworkMain.IsClient)
        {
            NetworkMain.instance.CallCmdLoadNetworkMenuServer();
        }
        else
        {
            Master.GameState = eGameState.MENU;
            Master.ActiveMenu = "Server";
            Application.LoadLevel("menu");
        }
    }

    public void LoadReplayServer()
    {
        if (NetworkMain.IsClient)
        {
            NetworkMain.instance.CallCmdLoadReplayServer();
        }
        else
        {
            MenuMaster.instance.LoadView("Replay");
        }
    }

    /// <summary>
    /// Like the other Replay*Server methods, the host acts only when the active menu view is a
    /// MenuViewReplay and otherwise does nothing.
    /// </summary>
    public void ReplayBackServer()
    {
        if (NetworkMain.IsClient)
        {
            NetworkMain.instance.CallCmdReplayBackServer();
        }
        else
        {
            MenuViewReplay ViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
            if (ViewReplay != null)
                ViewReplay.Back();
        }
    }

    public void ReplayRestartServer()
    {
        if (NetworkMain.IsClient)
        {
            NetworkMain.instance.CallCmdReplayRestartServer();
        }
        else
        {
            MenuViewReplay ViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
            if (ViewReplay != null)
                ViewReplay.Restart();
        }
    }

    public void ReplayPlayPauseServer()
    {
        if (NetworkMain.IsClient)
        {
            NetworkMain.instance.CallCmdReplayPlayPauseServer();
        }
        else
        {
            MenuViewReplay ViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
            if (ViewReplay != null)
                ViewReplay.PlayPause();
        }
    }

    public void ReplayViewServer()
    {
        if (NetworkMain.IsClient)
        {
            NetworkMain.instance.CallCmdReplayViewServer();
        }
        else
        {
            MenuViewReplay ViewReplay = MenuMaster.instance.ActiveMenuView as MenuViewReplay;
            if (ViewReplay != null)
                ViewReplay.View();
        }
    }
}
