using System.Net;
using System.Net.NetworkInformation;

namespace ch.AlraBex.Lantaria;

public class NetworkInfo
{
    private readonly object _lock = new object();

    private List<IPAddress> _currentAddresses;

    public event Action<NetworkInfo, IPAddress> IpAdded;

    public event Action<NetworkInfo, IPAddress> IpRemoved;

    public NetworkInfo()
    {
        _currentAddresses = NetworkUtility.GetAvailableIPs().ToList();
        NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
    }

    public IEnumerable<IPAddress> CurrentAddresses
    {
        get
        {
            lock (_lock)
            {
                return _currentAddresses.ToList();
            }
        }
    }

    public IEnumerable<IPAddress> GetLocalAddresses()
    {
        return CurrentAddresses;
    }

    private void OnNetworkAddressChanged(object sender, EventArgs e)
    {
        List<IPAddress> added;
        List<IPAddress> removed;
        lock (_lock)
        {
            List<IPAddress> addresses = NetworkUtility.GetAvailableIPs().ToList();
            added = addresses.Except(_currentAddresses).ToList();
            removed = _currentAddresses.Except(addresses).ToList();
            _currentAddresses = addresses;
        }
        foreach (IPAddress address in removed)
        {
            IpRemoved?.Invoke(this, address);
        }
        foreach (IPAddress address in added)
        {
            IpAdded?.Invoke(this, address);
        }
    }
}
