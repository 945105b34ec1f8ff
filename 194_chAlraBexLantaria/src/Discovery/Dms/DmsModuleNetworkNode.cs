using System;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms
{
    /// <summary>
    ///     <see cref="INetworkNode" /> related to a DMS Module embedded in a device.
    /// </summary>
    public abstract class DmsModuleNetworkNode : NetworkNode
    {
        /// <summary>Identifier of the main service supported by this DMS Module.</summary>
        public static NetworkNodeServiceType MainServiceType { get; } = new NetworkNodeServiceType(new Guid("36DC2D62-A16F-4EE6-B6E9-E7522E2672B4"));

        /// <summary>Identifier of the UDP service used to configure the system of the DMS Module.</summary>
        public static NetworkNodeServiceType SysConfigUdpServiceType { get; } = new NetworkNodeServiceType(new Guid("8C078978-5B95-4142-A602-AEC92F691504"));

        /// <summary>Identifier of the TCP auxilary service of the DMS Module.</summary>
        public static NetworkNodeServiceType AuxiliaryTcpServiceType { get; } = new NetworkNodeServiceType(new Guid("BEDEC072-2775-4ADE-928C-179298F59F45"));

        /// <summary>
        /// Both fields are set together, once, by UpdateIdentifierIfNeeded, and stay null until a
        /// first service is added.
        /// </summary>
        private INetworkNodeIdentifier _identifier;
        private string _serialNumber;


        /// <summary>Name of the node.</summary>
        public sealed override string NodeName => throw new NotSupportedException();


        /// <summary>Identifier not shared by any other <see cref="INetworkNode" />.</summary>
        public sealed override INetworkNodeIdentifier Identifier => _identifier;


        /// <summary>Main <see cref="INetworkService" /> this node can provide.</summary>
        public DmsModuleNetworkNodeService MainService { get; protected set; }
        
        /// <summary>Auxilary TCP <see cref="INetworkService" /> this node can provide.</summary>
        public DmsModuleNetworkNodeService AuxilaryTcpService { get; protected set; }

        /// <summary>UDP <see cref="INetworkService" /> this node can provide for the configuration.</summary>
        public DmsModuleNetworkNodeService SysConfigUdpService { get; protected set; }


        /// <summary>Serial number of the device hosting the node.</summary>
        public override string SerialNumber => _serialNumber;


        /// <summary>
        /// The first accepted service fixes the node's identity; every later service must carry an
        /// equal identifier or it is rejected.
        /// </summary>
        protected void UpdateIdentifierIfNeeded(INetworkService service)
        {
            if (Identifier == null)
            {
                // Only module identifiers carry a serial number, so any other identifier kind
                // cannot start a node.
                if (service.NodeIdentifier is DmsModuleNetworkNodeIdentifier)
                {
                    _identifier   = service.NodeIdentifier;
                    _serialNumber = ((DmsModuleNetworkNodeIdentifier)service.NodeIdentifier).SerialNumber;
                }
                else
                {
                    throw new ArgumentException("The service is not a LANTARIA.", nameof(service));
                }
            }
            else if (!Identifier.Equals(service.NodeIdentifier))
            {
                throw new ArgumentException("The service does not correspond to that DMS Module.", nameof(service));
            }
        }

        #region Constructor

        protected DmsModuleNetworkNode()
        { }

        #endregion
    }
}
