using System.Net;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria;

public static class TcpUtil
{
    private const string ADDRESSES_SEPARATOR = ", ";

    private static readonly char[] _addressesSeparators = new char[4] { ',', ';', ' ', '\t' };

    public static bool IsValidIpv4Address(string address)
    {
        if (string.IsNullOrWhiteSpace(address))
        {
            return false;
        }
        string trimmed = address.Trim();
        return trimmed.Split('.').Length == 4 && IPAddress.TryParse(trimmed, out IPAddress parsed) && parsed.AddressFamily == AddressFamily.InterNetwork;
    }

    public static bool TryParseIPAddress(string address, out IPAddress ipAddress)
    {
        ipAddress = null;
        if (string.IsNullOrWhiteSpace(address))
        {
            return false;
        }
        string trimmed = address.Trim();
        if (trimmed.Contains(':'))
        {
            return IPAddress.TryParse(trimmed, out ipAddress) && ipAddress.AddressFamily == AddressFamily.InterNetworkV6;
        }
        if (!IsValidIpv4Address(trimmed))
        {
            return false;
        }
        ipAddress = IPAddress.Parse(trimmed);
        return true;
    }

    public static bool TryParseIPAddresses(string addresses, out IEnumerable<IPAddress> ipAddresses)
    {
        ipAddresses = null;
        if (addresses == null)
        {
            return false;
        }
        List<IPAddress> list = new List<IPAddress>();
        foreach (string address in addresses.Split(_addressesSeparators, StringSplitOptions.RemoveEmptyEntries))
        {
            if (!TryParseIPAddress(address, out IPAddress ipAddress))
            {
                return false;
            }
            list.Add(ipAddress);
        }
        ipAddresses = list;
        return true;
    }

    public static string GetIpAddressesAsString(this IEnumerable<IPAddress> ipAddresses)
    {
        return string.Join(ADDRESSES_SEPARATOR, ipAddresses.Where(a => a != null).Select(a => a.ToString()));
    }

    public static string GetEndPointIpAddressesAsString(IEnumerable<EndPoint> endPoints)
    {
        return string.Join(ADDRESSES_SEPARATOR, endPoints.Where(e => e != null).Select(GetEndPointAddress).Distinct());
    }

    private static string GetEndPointAddress(EndPoint endPoint)
    {
        return endPoint switch
        {
            IPEndPoint ipEndPoint => ipEndPoint.Address.ToString(),
            DnsEndPoint dnsEndPoint => dnsEndPoint.Host,
            _ => endPoint.ToString()
        };
    }
}
