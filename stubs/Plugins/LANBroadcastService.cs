// Stand-in for the LAN discovery service: a server announces itself with UDP datagrams sent every
// second to BroadcastAddress:BroadcastPort (settings, default 127.0.0.1, this machine); a search listens
// on that port and calls back with the announcer's address, or its timeout callback.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Sends a UDP announcement every second to BroadcastAddress:BroadcastPort, or listens there on a
/// background thread and posts the first sender's address back unless a stop or the SearchTimeout
/// comes first.
/// </summary>
public class LANBroadcastService : MonoBehaviour
{
    public string BroadcastAddress = "127.0.0.1";
    public int BroadcastPort = 47777;
    public float SearchTimeout = 10f;

    UdpClient socket;
    Action onTimeout;

    public void StartAnnounceBroadCasting()
    {
        StopBroadCasting();
        socket = new UdpClient();
        InvokeRepeating("Announce", 0f, 1f);
        Debug.Log($"[lan] announcing to {BroadcastAddress}:{BroadcastPort}");
    }

    void Announce()
    {
        byte[] data = Encoding.UTF8.GetBytes("SERVER");
        socket.Send(data, data.Length, BroadcastAddress, BroadcastPort);
    }

    public void StartSearchBroadCasting(Action<string> onFound, Action onTimeout)
    {
        StopBroadCasting();
        var listening = new UdpClient();
        listening.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        listening.Client.Bind(new IPEndPoint(IPAddress.Parse(BroadcastAddress), BroadcastPort));
        socket = listening;
        this.onTimeout = onTimeout;
        Invoke("SearchTimedOut", SearchTimeout);
        Debug.Log($"[lan] searching on {BroadcastAddress}:{BroadcastPort}");
        new Thread(() =>
        {
            try
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                listening.Receive(ref from);
                Engine.Post(() => { if (socket == listening) onFound(from.Address.ToString()); });
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
    }

    void SearchTimedOut()
    {
        StopBroadCasting();
        onTimeout();
    }

    public void StopBroadCasting()
    {
        CancelInvoke();
        socket?.Close();
        socket = null;
    }
}
