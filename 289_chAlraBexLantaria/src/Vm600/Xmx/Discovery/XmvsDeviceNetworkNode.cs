using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Represents a node in the network that is identified by its IP address. A node has normally one IP address but
    /// can have more in case it has multiple network interfaces. Each node provides several services that are identified by its port.
    /// </summary>
    public class XmvsDeviceNetworkNode : XmxDeviceNetworkNode
    {
        /// <summary>
        /// Initializes a <see cref="XmvsDeviceNetworkNode"/>.
        /// <param name="service">A service to add.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="service"/> is null.</exception>
        /// <exception cref="ArgumentException">The parameter <paramref name="service"/> is not of type <see cref="XmvsDeviceMainXnpBonjourNetworkNetworkService"/>, <see cref="XmvsDeviceSysConfigTcpXnpBonjourNetworkNetworkService"/> or <see cref="XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService"/>.</exception>
        /// </summary>
        internal XmvsDeviceNetworkNode(INetworkService service)
        {
            // The slots exist before the first service is routed, so the AddService call at the
            // end of the constructor can always place it.
            MainService = new();
            SysConfigTcpService = new();
            SysConfigUdpService = new();

            // These are the same slot instances that AddService and RemoveService change, so the
            // exposed list always reflects the current services.
            NetworkNodeServices = new List<INetworkNodeService>() { MainService, SysConfigTcpService, SysConfigUdpService };

            // The first service gets the same type check, identifier update and event as any later
            // service; a service of the wrong class makes construction throw.
            AddService(service);
        }

        /// <summary>
        /// Provides the node's services that are discovered via network/Bonjour protocol.
        /// </summary>
        public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        /// <summary>
        /// Adds the specified service to this <see cref="XmvsDeviceNetworkNode"/> instance.
        /// </summary>
        /// <param name="service">A service to add.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="service"/> is null.</exception>
        /// <exception cref="ArgumentException">The parameter <paramref name="service"/> is not of type <see cref="XmvsDeviceMainXnpBonjourNetworkNetworkService"/>, <see cref="XmvsDeviceSysConfigTcpXnpBonjourNetworkNetworkService"/> or <see cref="XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService"/>.</exception>
        public override void AddService(INetworkService service)
        {
            if (service is null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            // Routing is by concrete XMVS service class; services of the XMC family land in the
            // else branch and are rejected.
            if (service is XmvsDeviceMainXnpBonjourNetworkNetworkService)
            {
                MainService.AddService(service);
            }
            else if (service is XmvsDeviceSysConfigTcpXnpBonjourNetworkNetworkService)
            {
                SysConfigTcpService.AddService(service);
            }
            else if (service is XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService)
            {
                SysConfigUdpService.AddService(service);
            }
            else
            {
                // Thrown before the identifier update and the event, so a rejected service leaves
                // the node untouched.
                throw new ArgumentException(Constants.BadNodeServiceType, nameof(service));
            }

            // The network service contains new information for the node's identifier that can be updated as needed now.
            UpdateIdentifierIfNeeded(service);

            // Raised last, so handlers already see the updated slot and identifier.
            InvokeServiceAvailabilityChanged();
        }

        /// <summary>
        /// Removes the specified service from this <see cref="XmvsDeviceNetworkNode"/> instance.
        /// </summary>
        /// <param name="service">A service to remove.</param>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="service"/> is null.</exception>
        /// <exception cref="ArgumentException">The parameter <paramref name="service"/> is not of type <see cref="XmvsDeviceMainXnpBonjourNetworkNetworkService"/>, <see cref="XmvsDeviceSysConfigTcpXnpBonjourNetworkNetworkService"/> or <see cref="XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService"/>.</exception>
        public override void RemoveService(INetworkService service)
        {
            if (service is null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            // Removal mirrors the routing in AddService so a service leaves the slot it was added
            // to.
            if (service is XmvsDeviceMainXnpBonjourNetworkNetworkService)
            {
                MainService.RemoveService(service);
            }
            else if (service is XmvsDeviceSysConfigTcpXnpBonjourNetworkNetworkService)
            {
                SysConfigTcpService.RemoveService(service);
            }
            else if (service is XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService)
            {
                SysConfigUdpService.RemoveService(service);
            }
            else
            {
                throw new ArgumentException(Constants.BadNodeServiceType, nameof(service));
            }

            // Removal does not reset the identifier; only adding a service updates it.
            InvokeServiceAvailabilityChanged();
        }
    }
}
