/*
 * The PC's network state for the main page and the settings' About tab, read from the machine's
 * own network interfaces: the first one that is up and is neither loopback nor a tunnel is the
 * current connection.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SelbeNix.Services;

public class NetworkService
{
    private static NetworkInterface CurrentInterface()
    {
        return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
            n.OperationalStatus == OperationalStatus.Up &&
            n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
            n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
    }

    /// <summary>
    /// Internet when the connection has a default gateway, Local when it has none, None without a
    /// connection.
    /// </summary>
    public NetworkAccess GetAccessType()
    {
        NetworkInterface current = CurrentInterface();
        if (current == null)
        {
            return NetworkAccess.None;
        }
        return current.GetIPProperties().GatewayAddresses.Any(g => !g.Address.Equals(System.Net.IPAddress.Any))
            ? NetworkAccess.Internet : NetworkAccess.Local;
    }

    /// <summary>
    /// The connection's name, such as "Ethernet" or "Wi-Fi"; empty without a connection.
    /// </summary>
    public string GetCurrentNetworkSource()
    {
        return CurrentInterface()?.Name ?? "";
    }

    /// <summary>
    /// WiFi for a wireless connection, Ethernet for any other, Unknown without a connection.
    /// </summary>
    public ConnectionProfile GetConnectionProfile
    {
        get
        {
            NetworkInterface current = CurrentInterface();
            if (current == null)
            {
                return ConnectionProfile.Unknown;
            }
            return current.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? ConnectionProfile.WiFi : ConnectionProfile.Ethernet;
        }
    }

    /// <summary>
    /// The connection's IPv4 address; empty without a connection.
    /// </summary>
    public string GetLocalIPAddress()
    {
        return CurrentInterface()?.GetIPProperties().UnicastAddresses
            .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork)?.Address.ToString() ?? "";
    }
}
