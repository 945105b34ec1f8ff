/*
 * Collects the Bonjour services found for one XMSI module into a node with main, auxiliary TCP and
 * sys-config UDP slots. The constructor creates the slots and then places the service it was
 * given. AddService and RemoveService place each service by its runtime type and rebuild nothing.
 * Both raise the availability event once the slot has changed.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    public sealed class XmsiDmsModuleNetworkNode : DmsModuleNetworkNode
    {
        /// <summary>
        /// Holds the three slot objects, created once. Callers see slot contents change but never
        /// the list itself.
        /// </summary>
        public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        internal XmsiDmsModuleNetworkNode(INetworkService service) : base()
        {
            MainService = new DmsModuleNetworkNodeService();
            AuxilaryTcpService = new DmsModuleNetworkNodeService();
            SysConfigUdpService = new DmsModuleNetworkNodeService();

            NetworkNodeServices = new List<INetworkNodeService> { MainService, AuxilaryTcpService, SysConfigUdpService };

            // Comes after the slots are created, since AddService fills one of them. Null or an
            // unrecognised service type throws here and aborts construction.
            AddService(service);
        }

        public override void AddService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            // A service type outside these three branches, including any other subclass of the
            // shared XMSI base, ends in the ArgumentException below.
            if (service is XmsiDmsModuleMainBonjourService)
            {
                MainService.AddService(service);
            }
            else if (service is XmsiDmsModuleAuxiliaryBonjourService)
            {
                AuxilaryTcpService.AddService(service);
            }
            else if (service is XmsiDmsModuleSysConfigBonjourService)
            {
                SysConfigUdpService.AddService(service);
            }
            else
            {
                throw new ArgumentException($"{service.GetType().Name} type of service is not compatible.", nameof(service));
            }

            // Additions may update the node identifier before the event fires; removals skip this
            // step and only raise the event.
            this.UpdateIdentifierIfNeeded(service);
            InvokeServiceAvailabilityChanged();
        }

        public override void RemoveService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            if (service is XmsiDmsModuleMainBonjourService)
            {
                MainService.RemoveService(service);
            }
            else if (service is XmsiDmsModuleAuxiliaryBonjourService)
            {
                AuxilaryTcpService.RemoveService(service);
            }
            else if (service is XmsiDmsModuleSysConfigBonjourService)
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
