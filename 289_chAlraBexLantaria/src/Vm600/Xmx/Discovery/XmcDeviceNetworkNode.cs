using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

/// <summary>
/// Represents a node in the network that is identified by its IP address. A node has normally one IP address but
/// can have more in case it has multiple network interfaces. Each node provides several services that are identified by its port.
/// </summary>
public class XmcDeviceNetworkNode : XmxDeviceNetworkNode
{
    /// <summary>
    /// Initializes a <see cref="XmcDeviceNetworkNode"/>.
    /// </summary>
    /// <param name="networkService">A service to add.</param>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="networkService"/> is null.</exception>
    /// <exception cref="ArgumentException">The parameter <paramref name="networkService"/> is not of type <see cref="XmcDeviceMainXnpBonjourNetworkNetworkService"/>, <see cref="XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService"/> or <see cref="XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService"/>.</exception>
    internal XmcDeviceNetworkNode(XmcDeviceXnpBonjourNetworkService networkService)
    {
        // The three slot objects are created before the first service is added, so the initial
        // AddService always has a target slot to route into.
        MainService = new();
        SysConfigTcpService = new();
        SysConfigUdpService = new();

        // The list holds the same slot instances that AddService and RemoveService update, so
        // readers of NetworkNodeServices see later changes without the list being rebuilt.
        NetworkNodeServices = new List<INetworkNodeService>() { MainService, SysConfigTcpService, SysConfigUdpService };

        // The first service goes through the normal routing, so it is type-checked and updates the
        // identifier and raises the availability event like any later service.
        AddService(networkService);
    }

    /// <summary>
    /// Provides the node's services that are discovered via network/Bonjour protocol.
    /// </summary>
    public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

    /// <summary>
    /// Adds the specified service to this <see cref="XmcDeviceNetworkNode"/> instance.
    /// </summary>
    /// <param name="service">A service to add.</param>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="service"/> is null.</exception>
    /// <exception cref="ArgumentException">The parameter <paramref name="service"/> is not of type <see cref="XmcDeviceMainXnpBonjourNetworkNetworkService"/>, <see cref="XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService"/> or <see cref="XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService"/>.</exception>
    public override void AddService(INetworkService service)
    {
        if (service is null)
        {
            throw new ArgumentNullException(nameof(service));
        }

        // Routing is by concrete service class; a service of any other class is rejected below and
        // leaves the node unchanged.
        if (service is XmcDeviceMainXnpBonjourNetworkNetworkService)
        {
            MainService.AddService(service);
        }
        else if (service is XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService)
        {
            SysConfigTcpService.AddService(service);
        }
        else if (service is XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService)
        {
            SysConfigUdpService.AddService(service);
        }
        else
        {
            // This throw happens before the identifier update and the event, so a rejected service
            // has no side effect on the node.
            throw new ArgumentException(Constants.BadNodeServiceType, nameof(service));
        }

        // The network service contains new information for the node's identifier that can be updated as needed now.
        UpdateIdentifierIfNeeded(service);

        // Raised after the slot and identifier are updated, so handlers see the new state.
        InvokeServiceAvailabilityChanged();
    }

    /// <summary>
    /// Removes the specified service from this <see cref="XmcDeviceNetworkNode"/> instance.
    /// </summary>
    /// <param name="service">A service to remove.</param>
    /// <exception cref="ArgumentNullException">The parameter <paramref name="service"/> is null.</exception>
    /// <exception cref="ArgumentException">The parameter <paramref name="service"/> is not of type <see cref="XmcDeviceMainXnpBonjourNetworkNetworkService"/>, <see cref="XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService"/> or <see cref="XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService"/>.</exception>
    public override void RemoveService(INetworkService service)
    {
        if (service is null)
        {
            throw new ArgumentNullException(nameof(service));
        }

        // Removal uses the same routing as AddService, so a service is taken from the slot it was
        // put into.
        if (service is XmcDeviceMainXnpBonjourNetworkNetworkService)
        {
            MainService.RemoveService(service);
        }
        else if (service is XmcDeviceSysConfigTcpXnpBonjourNetworkNetworkService)
        {
            SysConfigTcpService.RemoveService(service);
        }
        else if (service is XmcDeviceSysConfigUdpXnpBonjourNetworkNetworkService)
        {
            SysConfigUdpService.RemoveService(service);
        }
        else
        {
            throw new ArgumentException(Constants.BadNodeServiceType, nameof(service));
        }

        // Unlike AddService, removal does not touch the identifier; the node keeps the identifier
        // it already had.
        InvokeServiceAvailabilityChanged();
    }
}
