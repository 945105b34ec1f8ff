using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    public class TelvodexCardNetworkNode : NetworkNode
    {
        public static NetworkNodeServiceType MainServiceType { get; } = new NetworkNodeServiceType(new Guid("{d59dca31-d470-4e01-8284-805bf07abd12}"));

        public static NetworkNodeServiceType SysConfigTcpServiceType { get; } = new NetworkNodeServiceType(new Guid("{42866953-3e26-494d-9a3b-1a565606f2a2}"));

        public static NetworkNodeServiceType SysConfigUdpServiceType { get; } = new NetworkNodeServiceType(new Guid("{cd25246b-d780-43eb-abf8-69ffd11cbc99}"));

        public override string NodeName => "Telvodex card";

        public override INetworkNodeIdentifier Identifier => _identifier;
        public TelvodexCardNetworkNodeService MainService { get; protected set; }
        public TelvodexCardNetworkNodeService SysConfigTcpService { get; protected set; }
        public TelvodexCardNetworkNodeService SysConfigUdpService { get; protected set; }
        public override IEnumerable<INetworkNodeService> NetworkNodeServices { get; }

        public override string SerialNumber => _serialNumber;

        internal TelvodexCardNetworkNode(TelvodexCardXnpBonjourService service)
        {
            MainService = new TelvodexCardNetworkNodeService();
            SysConfigTcpService = new TelvodexCardNetworkNodeService();
            SysConfigUdpService = new TelvodexCardNetworkNodeService();
            NetworkNodeServices = new List<INetworkNodeService> { MainService, SysConfigTcpService, SysConfigUdpService };
            AddService(service);
        }

        public override void AddService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            switch (service)
            {
                case TelvodexCardXnpSysConfigTcpBonjourService _:
                    SysConfigTcpService.AddService(service);
                    break;
                case TelvodexCardXnpSysConfigUdpBonjourService _:
                    SysConfigUdpService.AddService(service);
                    break;
                case TelvodexCardXnpMainBonjourService _:
                    MainService.AddService(service);
                    break;
                default:
                    throw new ArgumentException("Service type is not supported", nameof(service));
            }

            UpdateIdentifierIfNeeded(service);

            InvokeServiceAvailabilityChanged();
        }

        public override void RemoveService(INetworkService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            switch (service)
            {
                case TelvodexCardXnpSysConfigTcpBonjourService _:
                    SysConfigTcpService.RemoveService(service);
                    break;
                case TelvodexCardXnpSysConfigUdpBonjourService _:
                    SysConfigUdpService.RemoveService(service);
                    break;
                case TelvodexCardXnpMainBonjourService _:
                    MainService.RemoveService(service);
                    break;
                default:
                    throw new ArgumentException("Service type is not supported", nameof(service));
            }

            InvokeServiceAvailabilityChanged();
        }

        protected void UpdateIdentifierIfNeeded(INetworkService service)
        {
            if (Identifier == null)
            {
                if (service.NodeIdentifier is TelvodexCardNetworkNodeIdentifier)
                {
                    _identifier = service.NodeIdentifier;
                    _serialNumber = ((TelvodexCardNetworkNodeIdentifier)service.NodeIdentifier).SerialNumber;
                }
                else
                {
                    throw new ArgumentException("Network node identifier type is not supported", nameof(service));
                }
            }
            else if (!Identifier.Equals(service.NodeIdentifier))
            {
                throw new ArgumentException($"Adding a service with a network node identifier that is does not match the current node will corrupt the network node", nameof(service));
            }
        }

        private INetworkNodeIdentifier _identifier;
        private string _serialNumber;
    }
}
