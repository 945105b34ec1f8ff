using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.CustomBonjour;
using System;


namespace ch.AlraBex.Lantaria.Discovery
{
	public class LantariaServerNetworkNodeProvider : NetworkNodeProvider<LantariaServerNetworkNode>
	{
		#region Fields

		private readonly global::Lantaria.Discovery.Bonjour.Discover.BonjourServiceBrowser _networkNodeBrowser;
		#endregion

		#region Properties

		public static Guid Identifier { get; } = new Guid("5f0b8d3e-2a71-4c96-9e4b-1d7a3c58e602");

		protected override INetworkServiceBrowser ServiceBrowser
		{
			get
			{
				return _networkNodeBrowser;
			}
		}

		protected override NetworkNodeServiceType MainServiceType
		{
			get
			{
				return LantariaServerNetworkNode.ServiceType;
			}
		}

		public override Guid CompatibleNetworkNodeType
		{
			get
			{
				return CustomBonjourServerServiceNodeIdentifier.ServerNetworkNodeType;
			}
		}

		public override Guid NetworkNodeProviderIdentifier
		{
			get
			{
				return Identifier;
			}
		}
		#endregion

		#region Constructors

		public LantariaServerNetworkNodeProvider()
		{
			_networkNodeBrowser = new global::Lantaria.Discovery.Bonjour.Discover.BonjourServiceBrowser();
		}
		#endregion

		#region Methods

		public override bool TryResolveService<TNetworkNodeService>
			(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan resolvingTimeout, out TNetworkNodeService service)
		{
			CheckArguments<TNetworkNodeService>(new[] { nodeServiceIdentifier }, nodeServiceType);

			global::Lantaria.Discovery.Bonjour.Discover.BonjourService upcastedService;

			if (_networkNodeBrowser.TryResolveService(CustomBonjourServerServiceFactory.Instance,
				((CustomBonjourServerServiceNodeIdentifier)nodeServiceIdentifier).ServiceName,
				resolvingTimeout, out upcastedService))
			{
				service = (TNetworkNodeService)(object)CreateService(upcastedService);
				return true;
			}
			service = default(TNetworkNodeService);
			return false;
		}

		public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
		{
			CheckArguments<TNetworkNodeService>(new[] { nodeServiceIdentifier }, nodeServiceType);

			global::Lantaria.Discovery.Bonjour.Discover.BonjourService upcastedService;

			if (_networkNodeBrowser.TryResolveService(CustomBonjourServerServiceFactory.Instance,
				((CustomBonjourServerServiceNodeIdentifier)nodeServiceIdentifier).ServiceName,
				cancellationToken, out upcastedService))
			{
				service = (TNetworkNodeService)(object)CreateService(upcastedService);
				return true;
			}
			service = default(TNetworkNodeService);
			return false;
		}

		public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>
			(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
		{
			CheckArguments<TNetworkNodeService>(nodeServiceIdentifiers, nodeServiceType);

			Dictionary<INetworkNodeIdentifier, string> serviceIdentifierNames = nodeServiceIdentifiers.ToDictionary(n => n, n => ((CustomBonjourServerServiceNodeIdentifier)n).ServiceName);

			Dictionary<string, global::Lantaria.Discovery.Bonjour.Discover.BonjourService> serverServices = _networkNodeBrowser.ResolveServices(CustomBonjourServerServiceFactory.Instance, serviceIdentifierNames.Values, cancellationToken);

			Dictionary<INetworkNodeIdentifier, TNetworkNodeService> returnedServices = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();

			foreach (KeyValuePair<INetworkNodeIdentifier, string> serviceIdentifierNamePair in serviceIdentifierNames)
			{
				if (serverServices.TryGetValue(serviceIdentifierNamePair.Value, out global::Lantaria.Discovery.Bonjour.Discover.BonjourService serverService) && serverService != null)
				{
					returnedServices[serviceIdentifierNamePair.Key] = (TNetworkNodeService)(object)CreateService(serverService);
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
			_networkNodeBrowser.Dispose();
		}

		private static void CheckArguments<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType)
		{
			if (typeof(TNetworkNodeService) != typeof(LantariaServerNetworkNodeService))
				throw new ArgumentException("Only " + typeof(LantariaServerNetworkNodeService).FullName + " is supported");

			if (nodeServiceIdentifiers.Any(n => !(n is CustomBonjourServerServiceNodeIdentifier)))
				throw new ArgumentException("Identifier must be of type " + typeof(CustomBonjourServerServiceNodeIdentifier).FullName, "nodeServiceIdentifier");

			if (!nodeServiceType.Equals(LantariaServerNetworkNode.ServiceType))
				throw new NotSupportedException();
		}

		private static LantariaServerNetworkNodeService CreateService(global::Lantaria.Discovery.Bonjour.Discover.BonjourService bonjourService)
		{
			LantariaServerNetworkNodeService serverNetworkNodeService = new LantariaServerNetworkNodeService();
			serverNetworkNodeService.AddService(bonjourService);
			return serverNetworkNodeService;
		}
		#endregion

		#region Overrides

		protected override bool TryCreateNode(INetworkService service, out LantariaServerNetworkNode networkNode)
		{
			if (service is global::Lantaria.Discovery.Bonjour.Discover.BonjourService)
			{
				networkNode = new LantariaServerNetworkNode(service);
				return true;
			}
			networkNode = null;
			return false;
		}

		protected override void OnStartingDiscovery()
		{
			_networkNodeBrowser.Start(CustomBonjourServerServiceFactory.Instance);
		}

		protected override void OnStoppingDiscovery()
		{
			_networkNodeBrowser.Stop(CustomBonjourServerServiceFactory.Instance);
		}
		#endregion
	}
}
