/*
 * Groups the Bonjour services that one Xstat module announces into a single network node with
 * three slots: main, auxiliary TCP and system configuration UDP. Each service passed to AddService
 * or RemoveService is routed by its concrete type into the matching slot. After an add, the node
 * identifier may be updated from that service. Both add and remove then raise the
 * availability-changed notification. The constructor seeds the node with the service that was
 * first discovered.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat
{
    public sealed class XstatDmsModuleNetworkNode : DmsModuleNetworkNode
    {
        public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        /// <summary>
        /// The three slots must be created and listed before AddService runs, because AddService
        /// writes into them. A null or unsupported first service makes the constructor throw.
        /// </summary>
        internal XstatDmsModuleNetworkNode(INetworkService service)
        {
            MainService = new DmsModuleNetworkNodeService();
            AuxilaryTcpService = new DmsModuleNetworkNodeService();
            SysConfigUdpService = new DmsModuleNetworkNodeService();

            NetworkNodeServices = new List<INetworkNodeService> {
                MainService,
                AuxilaryTcpService,
                SysConfigUdpService
            };

            AddService(service);
        }

        /// <summary>
        /// Dispatches on concrete type. An unsupported type throws before any slot, identifier or
        /// event is touched, so a failed call leaves the node unchanged.
        /// </summary>
        public override void AddService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            if (service is XstatDmsModuleXnpMainBonjourService)
            {
                MainService.AddService(service);
            }
            else if (service is XstatDmsModuleXnpAuxiliaryTcpBonjourService)
            {
                AuxilaryTcpService.AddService(service);
            }
            else if (service is XstatDmsModuleXnpSysConfigUdpBonjourService)
            {
                SysConfigUdpService.AddService(service);
            }
            else
            {
                throw new ArgumentException(@"Added service >> type: ", nameof(service));
            }

            // Only adds can change the identifier; RemoveService skips this step.
            UpdateIdentifierIfNeeded(service);

            InvokeServiceAvailabilityChanged();
        }

        /// <summary>
        /// Mirrors AddService: it removes the service from the slot matching its type, then raises
        /// the availability event even if that slot becomes empty.
        /// </summary>
        public override void RemoveService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            if (service is XstatDmsModuleXnpMainBonjourService)
            {
                MainService.RemoveService(service);
            }
            else if (service is XstatDmsModuleXnpAuxiliaryTcpBonjourService)
            {
                AuxilaryTcpService.RemoveService(service);
            }
            else if (service is XstatDmsModuleXnpSysConfigUdpBonjourService)
            {
                SysConfigUdpService.RemoveService(service);
            }
            else
            {
                throw new ArgumentException(@"Removed service >> type: ", nameof(service));
            }

            InvokeServiceAvailabilityChanged();
        }
    }
}
