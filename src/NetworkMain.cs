/*
 * Lets remote control go through plain messages. Each parameterless CallCmd method, which
 * SendMessage or a button can reach, sends the matching Command. On the server, that Command
 * forwards to the RNetworkManager method with the same name minus the Cmd prefix. Starting as
 * server or client marks the game as remote-controlled and turns ads off. After that,
 * Master.LoadPrefs leaves Ads alone.
 */
using UnityEngine.Networking;

/// <summary>
/// Remote control: a client's CallCmd methods send their command to the server, where it calls the
/// matching RNetworkManager method.
/// </summary>
public class NetworkMain : NetworkBehaviour
{
	public static NetworkMain instance;

	public static bool IsServer;

	public static bool IsClient;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Remote control turns the ads off until it ends.
	/// </summary>
	public override void OnStartServer()
	{
		IsServer = true;
		Master.RemoteControlled = true;
		Master.Ads = false;
	}

	public override void OnStartClient()
	{
		IsClient = true;
		Master.RemoteControlled = true;
		Master.Ads = false;
	}

	/// <summary>
	/// Each passes its Cmd method's name as a string, so the strings must match the method names
	/// below.
	/// </summary>
	public void CallCmdEndClient() { SendCommand("CmdEndClient"); }
	public void CallCmdLoadNetworkMenuServer() { SendCommand("CmdLoadNetworkMenuServer"); }
	public void CallCmdLoadReplayServer() { SendCommand("CmdLoadReplayServer"); }
	public void CallCmdReplayBackServer() { SendCommand("CmdReplayBackServer"); }
	public void CallCmdReplayRestartServer() { SendCommand("CmdReplayRestartServer"); }
	public void CallCmdReplayPlayPauseServer() { SendCommand("CmdReplayPlayPauseServer"); }
	public void CallCmdReplayViewServer() { SendCommand("CmdReplayViewServer"); }

	[Command] void CmdEndClient() { RNetworkManager.instance.EndClient(); }
	[Command] void CmdLoadNetworkMenuServer() { RNetworkManager.instance.LoadNetworkMenuServer(); }
	[Command] void CmdLoadReplayServer() { RNetworkManager.instance.LoadReplayServer(); }
	[Command] void CmdReplayBackServer() { RNetworkManager.instance.ReplayBackServer(); }
	[Command] void CmdReplayRestartServer() { RNetworkManager.instance.ReplayRestartServer(); }
	[Command] void CmdReplayPlayPauseServer() { RNetworkManager.instance.ReplayPlayPauseServer(); }
	[Command] void CmdReplayViewServer() { RNetworkManager.instance.ReplayViewServer(); }
}
