/*
 * Collects the Bonjour services of one XMV device into a single network node with three fixed
 * holders: main, system configuration over TCP, and system configuration over UDP. The constructor
 * creates the holders, fixes the list that NetworkNodeServices returns, and then adds the first
 * service. AddService and RemoveService route a service to its holder by its concrete type and
 * then raise the availability event. AddService also binds the node's identifier to the first
 * service and checks each later service against it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
	public class XmvDeviceNetworkNode : XmxDeviceNetworkNode
	{
		/// <summary>
		/// Built once in the constructor from the three holder objects, and returned as is by
		/// NetworkNodeServices.
		/// </summary>
		private IEnumerable<INetworkNodeService> _services;

        #region Public methods

        public override IEnumerable<INetworkNodeService> NetworkNodeServices
        {
            get { return _services; }
        }

	    #endregion Public methods

        #region Internal methods

        /// <summary>
        /// Initializes a new instance of the <see cref="XmvDeviceNetworkNode"/> class.
        /// </summary>
        internal XmvDeviceNetworkNode(INetworkService service) : base()
        {
            // The holders must exist before the AddService call below, because it routes the
            // service into one of them.
            MainService = new XmxDeviceNetworkNodeService();
            SysConfigTcpService = new XmxDeviceNetworkNodeService();
            SysConfigUdpService = new XmxDeviceNetworkNodeService();

            _services = new List<INetworkNodeService> { MainService, SysConfigTcpService, SysConfigUdpService };

            AddService(service);
        }

        public override void AddService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            if (service is XmvDeviceMainXnpBonjourNetworkNetworkService)
            {
                MainService.AddService(service);
            }
            else if (service is XmvDeviceSysConfigTcpXnpBonjourNetworkNetworkService)
            {
                SysConfigTcpService.AddService(service);
            }
            else if (service is XmvDeviceSysConfigUdpXnpBonjourNetworkNetworkService)
            {
                SysConfigUdpService.AddService(service);
            }
            else
            {
                // Any other service type is rejected, including other subclasses of
                // XmvDeviceXnpBonjourNetworkService.
                throw new ArgumentException("Service is not supported for XMV Nodes", "service");
            }

            // The first service sets the node's identifier and serial number. A later service with
            // a different identifier makes this throw ArgumentException.
            UpdateIdentifierIfNeeded(service);

            // Raised only after the service was routed and its identifier accepted.
            InvokeServiceAvailabilityChanged();
        }

        public override void RemoveService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            if (service is XmvDeviceMainXnpBonjourNetworkNetworkService)
            {
                MainService.RemoveService(service);
            }
            else if (service is XmvDeviceSysConfigTcpXnpBonjourNetworkNetworkService)
            {
                SysConfigTcpService.RemoveService(service);
            }
            else if (service is XmvDeviceSysConfigUdpXnpBonjourNetworkNetworkService)
            {
                SysConfigUdpService.RemoveService(service);
            }
            else
            {
                throw new ArgumentException("Service is not supported for XMV Nodes", "service");
            }

            // Removal does not touch the identifier bound by AddService.
            InvokeServiceAvailabilityChanged();
        }

        #endregion Internal methods
    }
}
