using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Belrevia.Bonjour;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Belrevia
{
	public class Telvodex2CardNetworkNode : NetworkNode
	{
		private readonly List<INetworkNodeService> _networkNodeServices = new List<INetworkNodeService>();

		private Telvodex2CardNetworkNodeIdentifier _identifier;

		public static NetworkNodeServiceType MainServiceType { get; } = new NetworkNodeServiceType(new Guid("2D96C584-B31E-43D6-8D79-C8CB348E58DD"));

		public static NetworkNodeServiceType SysConfigTcpServiceType { get; } = new NetworkNodeServiceType(new Guid("86DDB4CF-82E9-44B2-A021-65C3167A581A"));

		public static NetworkNodeServiceType SysConfigUdpServiceType { get; } = new NetworkNodeServiceType(new Guid("F92A7119-B801-4572-8E7B-04B5DEA08272"));

		public override string NodeName => _identifier?.NodeName;

		public override string SerialNumber => _identifier?.SerialNumber;

		public override INetworkNodeIdentifier Identifier => _identifier;

		public override IEnumerable<INetworkNodeService> NetworkNodeServices => _networkNodeServices;

		public Telvodex2CardNetworkNodeService MainService { get; } = new Telvodex2CardNetworkNodeService(MainServiceType);

		public Telvodex2CardNetworkNodeService SysConfigTcpService { get; } = new Telvodex2CardNetworkNodeService(SysConfigTcpServiceType);

		public Telvodex2CardNetworkNodeService SysConfigUdpService { get; } = new Telvodex2CardNetworkNodeService(SysConfigUdpServiceType);

		internal Telvodex2CardNetworkNode(INetworkService service)
		{
			_networkNodeServices.Add(MainService);
			_networkNodeServices.Add(SysConfigTcpService);
			_networkNodeServices.Add(SysConfigUdpService);
			AddService(service);
		}

		public override void AddService(INetworkService service)
		{
			if (service == null)
				throw new ArgumentNullException("service");

			UpdateIdentifierIfNeeded(service);
			GetNodeService(service).AddService(service);
			InvokeServiceAvailabilityChanged();
		}

		public override void RemoveService(INetworkService service)
		{
			if (service == null)
				throw new ArgumentNullException("service");

			GetNodeService(service).RemoveService(service);
			InvokeServiceAvailabilityChanged();
		}

		private Telvodex2CardNetworkNodeService GetNodeService(INetworkService service)
		{
			if (!(service is BonjourService bonjourService))
			{
				throw new ArgumentException("Service type must be of" + typeof(BonjourService).FullName, "service");
			}
			switch (bonjourService.ServiceType)
			{
				case Telvodex2CardXnpBonjourServiceFactory.MAIN_SERVICE_TYPE:
					return MainService;
				case Telvodex2CardXnpBonjourServiceFactory.SYS_CONFIG_TCP_SERVICE_TYPE:
					return SysConfigTcpService;
				case Telvodex2CardXnpBonjourServiceFactory.SYS_CONFIG_UDP_SERVICE_TYPE:
					return SysConfigUdpService;
				default:
					throw new ArgumentException("Unknown service type " + bonjourService.ServiceType, "service");
			}
		}

		private void UpdateIdentifierIfNeeded(INetworkService service)
		{
			if (_identifier == null)
			{
				_identifier = service.NodeIdentifier as Telvodex2CardNetworkNodeIdentifier ?? throw new ArgumentException("Identifier is not from type " + typeof(Telvodex2CardNetworkNodeIdentifier).FullName, "service");
			}
			else if (!_identifier.Equals(service.NodeIdentifier))
			{
				throw new ArgumentException("Identifier mismatch", "service");
			}
		}
	}
}
