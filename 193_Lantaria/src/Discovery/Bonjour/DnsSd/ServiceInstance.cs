/*
 * Tracks one discovered DNS-SD service instance: its instance name, its service type, the IP
 * addresses it was seen at, and extra details held in a ServiceInstanceInformations object.
 * Addresses change through AddIpAddress, RemoveIpAddress or HandleAddressesChanged, and each of
 * these raises EndPointsChanged only when the address set really changed. A port change in the
 * informations object raises the same event, because every end point pairs each address with that
 * single port. Other information changes are passed on as ParameterChanged with this instance
 * added as sender. Dispose detaches the two handlers that the constructors attach.
 */
using System.Net;
using Lantaria.Discovery.Bonjour.DnsSd.Data;
using Lantaria.Discovery.Bonjour.MDns.Data;

namespace Lantaria.Discovery.Bonjour.DnsSd;

public class ServiceInstance : IDisposable
{
    public event Action<ServiceInstance> EndPointsChanged;
    public event Action<ServiceInstance, string, string, string> ParameterChanged;

    private readonly HashSet<IPAddress> m_addresses = new HashSet<IPAddress>();

    public ServiceInstance(string name, ServiceType type, Source source = null)
    {
        AdditionalInformations = new ServiceInstanceInformations();
        AdditionalInformations.PortChanged += OnPortChanged;
        AdditionalInformations.InstanceInformationChanged += OnAdditionalInformationChanged;

        // Cuts the type name and the dot before it off the end of the full name. For
        // "printer._ipp._tcp.local" with type "_ipp._tcp.local" (15 characters), 16 characters are
        // removed and "printer" remains. A name shorter than that makes the range throw.
        Name = name[..^(type.Name.Length + 1)];
        Type = type;

        // A source is optional. When one is given, its address seeds the set without raising
        // EndPointsChanged, since no handler can be attached yet.
        if (source != null)
        {
            m_addresses.Add(source.Address);
        }
    }

    public ServiceInstance(string fullName, Source source = null)
    {
        AdditionalInformations = new ServiceInstanceInformations();
        AdditionalInformations.PortChanged += OnPortChanged;
        AdditionalInformations.InstanceInformationChanged += OnAdditionalInformationChanged;

        // Splitting into at most two parts keeps every dot after the first inside the type, so
        // "printer._ipp._tcp.local" gives "printer" and "_ipp._tcp.local".
        string[] nameValues = fullName.Split(new[] { '.' }, 2);

        // A name without any dot has no type part, so it is rejected.
        if (nameValues.Length != 2)
        {
            throw new ArgumentException("the specified name is incomplete", nameof(fullName));
        }

        Name = nameValues[0];
        Type = new ServiceType(nameValues[1]);

        if (source != null)
        {
            m_addresses.Add(source.Address);
        }
    }

    /// <summary>
    /// This gives the instance name of the service.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// This gives the type of the current object.
    /// </summary>
    public ServiceType Type { get; set; }

    /// <summary>
    /// The address of the service.
    /// </summary>
    public IEnumerable<IPAddress> Addresses => m_addresses;

    /// <summary>
    /// This gives all the end points where this service can be accessed.
    /// </summary>
    public IEnumerable<IPEndPoint> EndPoints
    {
        // Built anew on each enumeration, so the end points follow the current port and address
        // set.
        get { return m_addresses.Select(a => new IPEndPoint(a, AdditionalInformations.Port)); }
    }

    /// <summary>
    /// True only once all four pieces are known: at least one address, a non-empty host name, at
    /// least one parameter and a non-zero port.
    /// </summary>
    public bool AdditionalDataLoaded => m_addresses.Any() && !string.IsNullOrEmpty(AdditionalInformations.HostName) && AdditionalInformations.Parameters.Any() && AdditionalInformations.Port != 0;

    public string FullName => $"{Name}.{Type.Name}";
    public ServiceInstanceInformations AdditionalInformations { get; private set; }

    public void AddIpAddress(IPAddress address)
    {
        // The check keeps a duplicate address from raising EndPointsChanged.
        if (!m_addresses.Contains(address))
        {
            m_addresses.Add(address);

            NotifyEndPointsChanged();
        }
    }

    public void RemoveIpAddress(IPAddress address)
    {
        if (m_addresses.Contains(address))
        {
            m_addresses.Remove(address);

            NotifyEndPointsChanged();
        }
    }

    /// <summary>
    /// Applies a batch of changes and raises EndPointsChanged at most once, and only if some
    /// removal or addition actually changed the set. Either list may be null.
    /// </summary>
    public void HandleAddressesChanged(List<IPAddress> addedAddresses, List<IPAddress> removedAddresses)
    {
        bool sendNotification = false;

        lock (m_addresses)
        {
            if (removedAddresses != null)
            {
                foreach (IPAddress removedAddress in removedAddresses)
                {
                    // HashSet.Remove and Add return true only on a real change, so the flag ends
                    // true when at least one item changed. Removals run before additions, so an
                    // address that appears in both lists ends up present.
                    sendNotification |= m_addresses.Remove(removedAddress);
                }
            }

            if (addedAddresses != null)
            {
                foreach (IPAddress addedAddress in addedAddresses)
                {
                    sendNotification |= m_addresses.Add(addedAddress);
                }
            }
        }

        // The event is raised after the lock is released, so handlers do not run while it is held.
        if (sendNotification)
        {
            NotifyEndPointsChanged();
        }
    }

    public override string ToString()
    {
        return $"{Name}.{Type} {AdditionalInformations}";
    }

    public void Dispose()
    {
        // Only unhooks from the informations object; subscribers to this instance's own events
        // stay attached.
        AdditionalInformations.PortChanged -= OnPortChanged;
        AdditionalInformations.InstanceInformationChanged -= OnAdditionalInformationChanged;
    }

    private void OnAdditionalInformationChanged(string property, string previousValue, string newValue)
    {
        NotifyParameterChanged(property, previousValue, newValue);
    }

    private void NotifyParameterChanged(string property, string previousValue, string newValue)
    {
        ParameterChanged?.Invoke(this, property, previousValue, newValue);
    }

    /// <summary>
    /// A port change alters every end point, so it is reported as an end point change rather than a
    /// parameter change.
    /// </summary>
    private void OnPortChanged(ushort previousValue, ushort newValue)
    {
        NotifyEndPointsChanged();
    }

    private void NotifyEndPointsChanged()
    {
        EndPointsChanged?.Invoke(this);
    }
}
