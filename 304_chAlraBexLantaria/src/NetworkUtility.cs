/*
 * Answers whether an IP address belongs to this machine. IsIPValid checks a string against the
 * IPv4 addresses of interfaces that are up, can send and support multicast. IsLocalIP accepts
 * loopback or any address DNS resolves for the host name.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria;

public static class NetworkUtility
{
    public static bool IsIPValid(string ip)
    {
        if (!string.IsNullOrEmpty(ip) && IPAddress.TryParse(ip, out IPAddress? parsedIp) && GetAvailableIPs().Contains(parsedIp))
        {
            return true;
        }

        return false;
    }

    public static IEnumerable<IPAddress> GetAvailableIPs()
    {
        // Within each interface the loopback address is listed first, since false sorts before
        // true. IPv6 addresses are left out, so IsIPValid returns false for them.
        return NetworkInterface.GetAllNetworkInterfaces()
            .Where(i => i.SupportsMulticast)
            .Where(i => !i.IsReceiveOnly)
            .Where(i => i.OperationalStatus == OperationalStatus.Up)
            .SelectMany(i => i.GetIPProperties().UnicastAddresses
                .Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(u => u.Address)
                .OrderByDescending(a => Equals(a, IPAddress.Loopback)))
            .ToList();
    }

    public static bool IsLocalIP(IPAddress ipAddress)
    {
        return IPAddress.IsLoopback(ipAddress) || Dns.GetHostAddresses(Dns.GetHostName()).Any(a => a.Equals(ipAddress));
    }
}
