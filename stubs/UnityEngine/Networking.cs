// Engine stand-in: the networking layer.
namespace UnityEngine.Networking
{
    /// <summary>One end of a connection between a client and a server.</summary>
    public class NetworkConnection
    {
    }
}
