/*
 * Collects the Bonjour services found for one Redbox DMS module into a single network node with
 * three slots: main, auxiliary TCP and sys-config UDP. The constructor creates the slots and
 * places the first service. AddService and RemoveService then place later services by their
 * runtime type. After each change they raise the availability event.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox
{
    public sealed class RedboxDmsModuleNetworkNode : DmsModuleNetworkNode
    {
        /// <summary>
        /// Set once in the constructor to the three slot objects, in main, auxiliary, sys-config
        /// order. The slots' contents change, but this list never gains or loses entries.
        /// </summary>
        public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        internal RedboxDmsModuleNetworkNode(INetworkService service) : base()
        {
            MainService = new DmsModuleNetworkNodeService();
            AuxilaryTcpService = new DmsModuleNetworkNodeService();
            SysConfigUdpService = new DmsModuleNetworkNodeService();

            NetworkNodeServices = new List<INetworkNodeService> { MainService, AuxilaryTcpService, SysConfigUdpService };

            // Must run after the slots exist, because AddService writes into them. A null service
            // or one of an unknown type makes the constructor throw, so no node is created.
            AddService(service);
        }

        public override void AddService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            // Dispatch tests the runtime type, so a subclass of any of the three service classes
            // goes into that class's slot.
            if (service is RedboxDmsModuleMainBonjourService)
            {
                MainService.AddService(service);
            }
            else if (service is RedboxDmsModuleAuxiliaryBonjourService)
            {
                AuxilaryTcpService.AddService(service);
            }
            else if (service is RedboxDmsModuleSysConfigBonjourService)
            {
                SysConfigUdpService.AddService(service);
            }
            else
            {
                throw new ArgumentException($"{service.GetType().Name} type of service is not compatible.", nameof(service));
            }

            // The identifier is updated only on add, never on remove, and always before the
            // availability event is raised.
            this.UpdateIdentifierIfNeeded(service);
            InvokeServiceAvailabilityChanged();
        }

        public override void RemoveService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            if (service is RedboxDmsModuleMainBonjourService)
            {
                MainService.RemoveService(service);
            }
            else if (service is RedboxDmsModuleAuxiliaryBonjourService)
            {
                AuxilaryTcpService.RemoveService(service);
            }
            else if (service is RedboxDmsModuleSysConfigBonjourService)
            {
                SysConfigUdpService.RemoveService(service);
            }
            else
            {
                throw new ArgumentException($"{service.GetType().Name} type of service is not compatible.", nameof(service));
            }

            InvokeServiceAvailabilityChanged();
        }
    }
}
