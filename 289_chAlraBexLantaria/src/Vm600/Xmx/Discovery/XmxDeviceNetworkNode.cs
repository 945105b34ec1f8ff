/*
 * Abstract base for XMX device nodes. It exposes holders for the main service and the two system
 * configuration services. It also declares the static service types that providers use to pick a
 * Bonjour factory. The node's identifier and serial number are bound lazily from the first service
 * a subclass adds.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
	public abstract class XmxDeviceNetworkNode : NetworkNode
	{
        /// <summary>
        /// Both fields stay null until UpdateIdentifierIfNeeded accepts the first service, and they
        /// are set together there.
        /// </summary>
        private string m_serialNumber;
        private INetworkNodeIdentifier m_identifier;

        #region Public methods

        public abstract override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

		public override string NodeName
		{
		    // Reading the node name always throws NotSupportedException.
		    get { throw new NotSupportedException(); }
		}

        public override INetworkNodeIdentifier Identifier => m_identifier;

        public abstract override void AddService(INetworkService service);

		public abstract override void RemoveService(INetworkService service);

        public static NetworkNodeServiceType MainServiceType { get; } =
            new NetworkNodeServiceType(new Guid("A404A447-4B31-4c13-A2B4-D1A335B8CF06"));

        public static NetworkNodeServiceType SysConfigTcpServiceType { get; } =
            new NetworkNodeServiceType(new Guid("2DFF7104-AC5F-48b9-AF86-F68DB965F939"));

        public static NetworkNodeServiceType SysConfigUdpServiceType { get; } =
            new NetworkNodeServiceType(new Guid("D9E05C69-D668-414d-8A7C-E7C40DBED136"));

        #endregion Public methods

        #region Public properties

        public XmxDeviceNetworkNodeService MainService { get; protected set; }

	    public XmxDeviceNetworkNodeService SysConfigTcpService { get; protected set; }

        public XmxDeviceNetworkNodeService SysConfigUdpService { get; protected set; }

        public override string SerialNumber => m_serialNumber;

        #endregion Public properties

        #region Internal methods

        protected XmxDeviceNetworkNode() : base()
        {
        }

        /// <summary>
        /// Update the node identifier if needed.
        /// </summary>
        protected void UpdateIdentifierIfNeeded(INetworkService service)
        {
            // The first call stores the service's identifier. The service must not be null, which
            // the shown callers check before calling.
            if (Identifier == null)
            {
                if (service.NodeIdentifier is XmxDeviceNetworkNodeIdentifier)
                {
                    m_identifier = service.NodeIdentifier;
                    m_serialNumber = ((XmxDeviceNetworkNodeIdentifier) service.NodeIdentifier).SerialNumber;
                }
                else
                {
                    // Identifiers of any other type are rejected, and the node stays unbound.
                    throw new ArgumentException("Network node identifier is not supported", "service");
                }
            }
            else if (!Identifier.Equals(service.NodeIdentifier))
            {
                // Equality follows XmxDeviceNetworkNodeIdentifier.Equals: serial and device GUID
                // must both match, so a service from another device is refused.
                throw new ArgumentException("Network node identifiers are different", "service");
            }
        }

        #endregion Internal methods
    }
}
