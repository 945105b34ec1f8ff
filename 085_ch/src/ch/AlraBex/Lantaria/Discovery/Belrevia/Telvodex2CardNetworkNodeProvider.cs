using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Belrevia.Bonjour;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Belrevia
{
	public class Telvodex2CardNetworkNodeProvider : NetworkNodeProvider<Telvodex2CardNetworkNode>
	{
		private readonly BonjourServiceBrowser _networkNodeBrowser;

		public static Guid Identifier { get; } = new Guid("10D3D6FB-BD6E-46F0-8B10-B625911DFB3E");

		protected override INetworkServiceBrowser ServiceBrowser => _networkNodeBrowser;

		protected override NetworkNodeServiceType MainServiceType => Telvodex2CardNetworkNode.MainServiceType;

		public override Guid CompatibleNetworkNodeType => Telvodex2CardNetworkNodeIdentifier.Telvodex2CardNetworkNodeType;

		public override Guid NetworkNodeProviderIdentifier => Identifier;

		public Telvodex2CardNetworkNodeProvider()
		{
			_networkNodeBrowser = new BonjourServiceBrowser();
		}

		public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service)
		{
			BonjourServiceFactory factory = CheckArguments<TNetworkNodeService>(new[] { nodeServiceIdentifier }, nodeServiceType);
			if (_networkNodeBrowser.TryResolveService(factory, GetServiceName(nodeServiceIdentifier), cardResolvingTimeout, out BonjourService bonjourService))
			{
				service = CreateNodeService<TNetworkNodeService>(nodeServiceType, bonjourService);
				return true;
			}
			service = default(TNetworkNodeService);
			return false;
		}

		public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
		{
			BonjourServiceFactory factory = CheckArguments<TNetworkNodeService>(new[] { nodeServiceIdentifier }, nodeServiceType);
			if (_networkNodeBrowser.TryResolveService(factory, GetServiceName(nodeServiceIdentifier), cancellationToken, out BonjourService bonjourService))
			{
				service = CreateNodeService<TNetworkNodeService>(nodeServiceType, bonjourService);
				return true;
			}
			service = default(TNetworkNodeService);
			return false;
		}

		public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
		{
			BonjourServiceFactory factory = CheckArguments<TNetworkNodeService>(nodeServiceIdentifiers, nodeServiceType);
			Dictionary<INetworkNodeIdentifier, string> serviceIdentifierNames = nodeServiceIdentifiers.ToDictionary(n => n, GetServiceName);
			Dictionary<string, BonjourService> cardServices = _networkNodeBrowser.ResolveServices(factory, serviceIdentifierNames.Values, cancellationToken);
			Dictionary<INetworkNodeIdentifier, TNetworkNodeService> returnedServices = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();
			foreach (KeyValuePair<INetworkNodeIdentifier, string> serviceIdentifierNamePair in serviceIdentifierNames)
			{
				if (cardServices.TryGetValue(serviceIdentifierNamePair.Value, out BonjourService bonjourService) && bonjourService != null)
				{
					returnedServices[serviceIdentifierNamePair.Key] = CreateNodeService<TNetworkNodeService>(nodeServiceType, bonjourService);
				}
				else
				{
					returnedServices[serviceIdentifierNamePair.Key] = default(TNetworkNodeService);
				}
			}
			return returnedServices;
		}

		public override void Dispose()
		{
			base.Dispose();
			_networkNodeBrowser.Dispose();
		}

		protected override bool TryCreateNode(INetworkService service, out Telvodex2CardNetworkNode networkNode)
		{
			if (service is BonjourService && service.NodeIdentifier is Telvodex2CardNetworkNodeIdentifier)
			{
				networkNode = new Telvodex2CardNetworkNode(service);
				return true;
			}
			networkNode = null;
			return false;
		}

		protected override void OnStartingDiscovery()
		{
			_networkNodeBrowser.Start(Telvodex2CardXnpBonjourServiceFactory.Main);
			_networkNodeBrowser.Start(Telvodex2CardXnpBonjourServiceFactory.SysConfigTcp);
			_networkNodeBrowser.Start(Telvodex2CardXnpBonjourServiceFactory.SysConfigUdp);
		}

		protected override void OnStoppingDiscovery()
		{
			_networkNodeBrowser.Stop(Telvodex2CardXnpBonjourServiceFactory.Main);
			_networkNodeBrowser.Stop(Telvodex2CardXnpBonjourServiceFactory.SysConfigTcp);
			_networkNodeBrowser.Stop(Telvodex2CardXnpBonjourServiceFactory.SysConfigUdp);
		}

		private static string GetServiceName(INetworkNodeIdentifier nodeServiceIdentifier)
		{
			return Telvodex2CardXnpBonjourServiceFactory.GetServiceName(((Telvodex2CardNetworkNodeIdentifier)nodeServiceIdentifier).SerialNumber);
		}

		private static BonjourServiceFactory CheckArguments<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType)
		{
			if (typeof(TNetworkNodeService) != typeof(Telvodex2CardNetworkNodeService))
				throw new ArgumentException("Only " + typeof(Telvodex2CardNetworkNodeService).FullName + " is supported");

			if (nodeServiceIdentifiers.Any(n => !(n is Telvodex2CardNetworkNodeIdentifier)))
				throw new ArgumentException("Identifier must be of type " + typeof(Telvodex2CardNetworkNodeIdentifier).FullName, "nodeServiceIdentifier");

			if (Telvodex2CardNetworkNode.MainServiceType.Equals(nodeServiceType))
				return Telvodex2CardXnpBonjourServiceFactory.Main;
			if (Telvodex2CardNetworkNode.SysConfigTcpServiceType.Equals(nodeServiceType))
				return Telvodex2CardXnpBonjourServiceFactory.SysConfigTcp;
			if (Telvodex2CardNetworkNode.SysConfigUdpServiceType.Equals(nodeServiceType))
				return Telvodex2CardXnpBonjourServiceFactory.SysConfigUdp;
			throw new NotSupportedException();
		}

		private static TNetworkNodeService CreateNodeService<TNetworkNodeService>(NetworkNodeServiceType nodeServiceType, BonjourService bonjourService)
		{
			Telvodex2CardNetworkNodeService cardService = new Telvodex2CardNetworkNodeService(nodeServiceType);
			cardService.AddService(bonjourService);
			return (TNetworkNodeService)(object)cardService;
		}
	}
}
