/*
 * Groups the Bonjour services that one XTRAN module advertises into a single node. Each incoming
 * service is routed by its runtime type to one of three per-role service holders. The node's
 * identity is taken from the first service and checked against later ones. Listeners are told of
 * every change in availability. The node is built from its first discovered service, so it never
 * exists without one.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran
{
    /// <summary>A <see cref="INetworkNode" /> implementation for XTRAN DMS module.</summary>
    /// <remarks>
    ///     <para>An XTRAN Module node can offer several services:</para>
    ///     <list type="bullet">
    ///         <item>
    ///             <description>Main service (provided in all cases)</description>
    ///         </item>
    ///         <item>
    ///             <description>Auxiliary TCP service</description>
    ///         </item>
    ///         <item>
    ///             <description>System configuration service</description>
    ///         </item>
    ///     </list>
    /// </remarks>
    public sealed class XtranDmsModuleNetworkNode : DmsModuleNetworkNode
    {
        /// <summary>Services provided by the node.</summary>
        public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        #region Constructor

        internal XtranDmsModuleNetworkNode(INetworkService service)
        {
            // The three holders are created empty before any service is routed, because AddService
            // writes into them; NetworkNodeServices lists them in this same fixed order.
            MainService          = new DmsModuleNetworkNodeService();
            AuxilaryTcpService   = new DmsModuleNetworkNodeService();
            SysConfigUdpService  = new DmsModuleNetworkNodeService();
            NetworkNodeServices = new List<INetworkNodeService> { MainService, AuxilaryTcpService, SysConfigUdpService };

            AddService(service);
        }

        #endregion

        public sealed override void AddService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            // The branch is chosen by the service's runtime type; a service of any other type
            // throws before the identifier is touched, so an unknown service cannot set this
            // node's identity.
            if (service is XtranDmsModuleXnpMainBonjourService)
            {
                MainService.AddService(service);
            }
            else if (service is XtranDmsModuleXnpAuxiliaryTcpBonjourService)
            {
                AuxilaryTcpService.AddService(service);
            }
            else if (service is XtranDmsModuleXnpSysConfigUdpBonjourService)
            {
                SysConfigUdpService.AddService(service);
            }
            else
            {
                throw new ArgumentException("Unknown service type.", nameof(service));
            }

            // Runs only after routing: for the first service it stores that service's identifier
            // and serial number, and for a later service it throws if the service belongs to
            // another module.
            UpdateIdentifierIfNeeded(service);
            InvokeServiceAvailabilityChanged();
        }

        /// <summary>
        /// Removal routes by type the same way but does not check the identifier, and availability
        /// listeners are notified after each removal.
        /// </summary>
        public sealed override void RemoveService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            if (service is XtranDmsModuleXnpMainBonjourService)
            {
                MainService.RemoveService(service);
            }
            else if (service is XtranDmsModuleXnpAuxiliaryTcpBonjourService)
            {
                AuxilaryTcpService.RemoveService(service);
            }
            else if (service is XtranDmsModuleXnpSysConfigUdpBonjourService)
            {
                SysConfigUdpService.RemoveService(service);
            }
            else
            {
                throw new ArgumentException("Unknown service type.", nameof(service));
            }

            InvokeServiceAvailabilityChanged();
        }
    }
}
