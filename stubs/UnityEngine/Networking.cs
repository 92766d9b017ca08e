// Engine stand-in: the networking layer. A server listens on TCP at networkAddress:networkPort, a
// client connects to it; a client's command is a line "object<TAB>method" that the server runs on its
// object of that name, on a method marked [Command]. Connections, disconnections and commands are
// handled on the main loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine.Networking
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandAttribute : Attribute { }

    /// <summary>One end of a connection between a client and a server.</summary>
    public class NetworkConnection
    {
        internal readonly TcpClient socket;
        readonly StreamWriter writer;

        internal NetworkConnection(TcpClient socket)
        {
            this.socket = socket;
            writer = new StreamWriter(socket.GetStream()) { AutoFlush = true };
            address = ((IPEndPoint)socket.Client.RemoteEndPoint).Address.ToString();
        }

        public string address { get; }

        internal void Send(string line) { lock (writer) writer.WriteLine(line); }

        internal void Close() => socket.Close();

        /// <summary>Reads the peer's lines on a thread; each one, then the end, is handled on the main loop.</summary>
        internal void Listen(Action<string> onLine, Action onClosed) => new Thread(() =>
        {
            try
            {
                var reader = new StreamReader(socket.GetStream());
                for (string line; (line = reader.ReadLine()) != null;) { string l = line; Engine.Post(() => onLine(l)); }
            }
            catch (Exception) { }
            Engine.Post(onClosed);
        }) { IsBackground = true }.Start();
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public virtual void OnStartServer() { }
        public virtual void OnStartClient() { }

        /// <summary>On a client: the server runs this command on its object of the same name.</summary>
        protected void SendCommand(string methodName) => NetworkManager.singleton.SendCommand(gameObject.name, methodName);
    }

    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;
        public string networkAddress = "localhost";
        public int networkPort = 7777;

        TcpListener listener;
        readonly List<NetworkConnection> connections = new List<NetworkConnection>();
        NetworkConnection client;

        void Awake()
        {
            singleton = this;
            DontDestroyOnLoad(gameObject);
        }

        IPAddress Address => Dns.GetHostAddresses(networkAddress).First(a => a.AddressFamily == AddressFamily.InterNetwork);

        public void StartServer()
        {
            listener = new TcpListener(Address, networkPort);
            listener.Start();
            Debug.Log($"[network] server listening on {networkAddress}:{networkPort}");
            TcpListener current = listener;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var conn = new NetworkConnection(current.AcceptTcpClient());
                        Engine.Post(() =>
                        {
                            connections.Add(conn);
                            Debug.Log("[network] client connected from " + conn.address);
                            conn.Listen(RunCommand, () => { if (connections.Remove(conn)) OnServerDisconnect(conn); });
                        });
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            foreach (var b in FindObjectsOfType<NetworkBehaviour>()) b.OnStartServer();
        }

        public void StopServer()
        {
            listener?.Stop();
            listener = null;
            foreach (var conn in connections) conn.Close();
            connections.Clear();
        }

        public void StartClient()
        {
            string host = networkAddress;
            int port = networkPort;
            new Thread(() =>
            {
                try
                {
                    var conn = new NetworkConnection(new TcpClient(host, port));
                    Engine.Post(() =>
                    {
                        client = conn;
                        Debug.Log($"[network] connected to {host}:{port}");
                        // Lines from the server are ignored here, so no state comes back from the
                        // server to the client. In the engine's networking, the server also sends
                        // state and calls down to its clients.
                        conn.Listen(line => { }, () => { if (client == conn) OnClientDisconnect(conn); });
                        foreach (var b in FindObjectsOfType<NetworkBehaviour>()) b.OnStartClient();
                    });
                }
                catch (SocketException) { Engine.Post(() => OnClientDisconnect(null)); }
            }) { IsBackground = true }.Start();
        }

        public void StopClient()
        {
            NetworkConnection conn = client;
            client = null;
            conn?.Close();
        }

        public virtual void OnServerDisconnect(NetworkConnection conn)
        {
            Debug.Log("[network] client disconnected");
            conn.Close();
        }

        public virtual void OnClientDisconnect(NetworkConnection conn)
        {
            Debug.Log("[network] disconnected from the server");
            StopClient();
        }

        internal void SendCommand(string objectName, string methodName) => client?.Send(objectName + "\t" + methodName);

        /// <summary>
        /// Any connected client can run a [Command] method on any active object with this name.
        /// Unlike the engine's networking, there is no check that the client has authority over
        /// that object.
        /// </summary>
        void RunCommand(string line)
        {
            string[] parts = line.Split('\t');
            GameObject target = parts.Length == 2 ? GameObject.Find(parts[0]) : null;
            var behaviour = target?.GetComponents<NetworkBehaviour>().FirstOrDefault(b => IsCommand(b.GetType(), parts[1]));
            if (behaviour == null) Debug.LogWarning("[network] unknown command " + line);
            else Engine.Send(behaviour, parts[1]);
        }

        static bool IsCommand(Type type, string method) =>
            type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetCustomAttribute<CommandAttribute>() != null;
    }
}
