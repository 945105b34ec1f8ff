/*
 * Discovers hosts through a Bonjour service browser and turns each discovered Bonjour service into
 * a LanneNoNetworkNode. Starting and stopping discovery start and stop the browser with the custom
 * host-service factory, and TryCreateNode is where discovered services become nodes. The resolving
 * methods skip the node layer. They check that the caller asks for LanneNoNetworkNodeService,
 * passes host identifiers and the node's service type, then resolve by the identifier's service
 * name and wrap each result in a fresh LanneNoNetworkNodeService. The provider owns the browser
 * and releases it in Dispose.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;


namespace ch.AlraBex.Lantaria.Discovery
{
	public class LanneNoNetworkNodeProvider : NetworkNodeProvider<LanneNoNetworkNode>
	{
		#region Fields	

		/// <summary>
		/// Created in the constructor and used for discovery and for every resolve call; it is also
		/// what ServiceBrowser returns.
		/// </summary>
		private readonly global::Lantaria.Discovery.Bonjour.Discover.BonjourServiceBrowser _networkNodeBrowser;
		#endregion

		#region Properties

        /// <summary>
        /// Returned as CompatibleNetworkNodeType.
        /// </summary>
        public static Guid HostServiceNetworkNodeType { get; } = new Guid ("f8abb170-5553-419e-b785-c6c31f28aa69");
        /// <summary>
        /// Returned as NetworkNodeProviderIdentifier.
        /// </summary>
        public static Guid Identifier { get; } = new Guid ("72d31601-9c26-446d-9c0d-02b07126c7f6");

		protected override INetworkServiceBrowser ServiceBrowser
		{
			get
			{
				return _networkNodeBrowser;
			}
		}

		/// <summary>
		/// Shared with LanneNoNetworkNode, so the provider and its nodes name the same service
		/// type.
		/// </summary>
		protected override NetworkNodeServiceType MainServiceType
		{
			get
			{
				return LanneNoNetworkNode.ServiceType;
			}
		}
		public override Guid CompatibleNetworkNodeType
		{
			get
			{
                return HostServiceNetworkNodeType;
			}
		}
		#endregion

		#region Constructors

		public LanneNoNetworkNodeProvider()
		{
			_networkNodeBrowser = new global::Lantaria.Discovery.Bonjour.Discover.BonjourServiceBrowser();
		}
		#endregion

		#region Methods




		public override Guid NetworkNodeProviderIdentifier
		{
			get 
			{ 
				return Identifier; 
			}
		}
		public override bool TryResolveService<TNetworkNodeService>
			(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service)
		{
            // Only LanneNoNetworkNodeService can be produced, so the cast through object
            // further down cannot fail.
            if (typeof(TNetworkNodeService) != typeof(LanneNoNetworkNodeService))
				throw new ArgumentException ("Only " + typeof(LanneNoNetworkNodeService).FullName + " is supported");

			// Needed before the cast below, which reads the service name from the host identifier.
			if (!(nodeServiceIdentifier is Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier))
				throw new ArgumentException("Identifier must be of type " + typeof(Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier).FullName, "nodeServiceIdentifier");

            // Any other service type cannot be resolved by this provider.
            if (!nodeServiceType.Equals(LanneNoNetworkNode.ServiceType))
				throw new NotSupportedException();

			global::Lantaria.Discovery.Bonjour.Discover.BonjourService upcastedService;

			// Resolution is by service name only and gives up after cardResolvingTimeout; a false
			// result leaves the out parameter at its default.
			if (_networkNodeBrowser.TryResolveService(Discovery.CustomBonjour.CustomBonjourHostServiceFactory.Instance,
				((Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier)nodeServiceIdentifier).ServiceName,
				cardResolvingTimeout, out upcastedService))
			{
				// A new wrapper is made on each call, separate from the Service object of any
				// discovered node, so its versions come only from the resolved Bonjour service.
				LanneNoNetworkNodeService devicenetworknodeservice = new LanneNoNetworkNodeService();

				devicenetworknodeservice.AddService(upcastedService);
                service = (TNetworkNodeService)(object)devicenetworknodeservice;
				return true;
			}
			else
			{
				// For this reference type the default is null.
				service = default(TNetworkNodeService);
				return false;
			}
		}

        /// <summary>
        /// Same checks and wrapping as the timeout overload; only the way the browser stops waiting
        /// differs, through the cancellation token.
        /// </summary>
        public override bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service)
        {
            if (typeof(TNetworkNodeService) != typeof(LanneNoNetworkNodeService))
				throw new ArgumentException ("Only " + typeof(LanneNoNetworkNodeService).FullName + " is supported");

			if (!(nodeServiceIdentifier is Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier))
				throw new ArgumentException("Identifier must be of type " + typeof(Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier).FullName, "nodeServiceIdentifier");

            if (!nodeServiceType.Equals(LanneNoNetworkNode.ServiceType))
				throw new NotSupportedException();

			global::Lantaria.Discovery.Bonjour.Discover.BonjourService upcastedService;

			if (_networkNodeBrowser.TryResolveService(Discovery.CustomBonjour.CustomBonjourHostServiceFactory.Instance,
				((Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier)nodeServiceIdentifier).ServiceName,
				cancellationToken, out upcastedService))
			{
				LanneNoNetworkNodeService devicenetworknodeservice = new LanneNoNetworkNodeService();

				devicenetworknodeservice.AddService(upcastedService);
                service = (TNetworkNodeService)(object)devicenetworknodeservice;
				return true;
			}
			else
			{
				service = default(TNetworkNodeService);
				return false;
			}
		}

		public override Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>
			(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken)
		{
            if (typeof(TNetworkNodeService) != typeof(LanneNoNetworkNodeService))
				throw new ArgumentException ("Only " + typeof(LanneNoNetworkNodeService).FullName + " is supported");

			// Every identifier is checked before any resolving starts, so one identifier of the
			// wrong type rejects the whole batch.
			if (nodeServiceIdentifiers.Any(n => !(n is Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier)))
				throw new ArgumentException("Identifier must be of type " + typeof(Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier).FullName, "nodeServiceIdentifier");

            if (!nodeServiceType.Equals(LanneNoNetworkNode.ServiceType))
				throw new NotSupportedException();

			// Duplicate identifiers make ToDictionary throw, while two different identifiers with
			// the same service name are both kept.
			Dictionary<INetworkNodeIdentifier, string> serviceIdentifierNames = nodeServiceIdentifiers.ToDictionary(n => n, n => ((Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier)n).ServiceName);
			
			// The browser's result is keyed by service name, so identifiers that share a name
			// share one resolved Bonjour service.
			Dictionary<string, global::Lantaria.Discovery.Bonjour.Discover.BonjourService> cardServices = _networkNodeBrowser.ResolveServices(Discovery.CustomBonjour.CustomBonjourHostServiceFactory.Instance, serviceIdentifierNames.Values, cancellationToken);
			
			Dictionary<INetworkNodeIdentifier, TNetworkNodeService> returnedServices = new Dictionary<INetworkNodeIdentifier, TNetworkNodeService>();
			
			// Each requested identifier gets an entry; for example, with identifiers A and B where
			// only A's name resolves, the result is A mapped to a wrapper and B mapped to null.
			foreach (KeyValuePair<INetworkNodeIdentifier, string> serviceIdentifierNamePair in serviceIdentifierNames)
			{
				// A name that is missing from the result or mapped to null counts as unresolved.
				if (cardServices.ContainsKey(serviceIdentifierNamePair.Value) && cardServices[serviceIdentifierNamePair.Value] != null)
				{
					LanneNoNetworkNodeService cardService = new LanneNoNetworkNodeService();

					// Each identifier gets its own wrapper, even when several share one Bonjour
					// service.
					cardService.AddService(cardServices[serviceIdentifierNamePair.Value]);

					returnedServices[serviceIdentifierNamePair.Key] = (TNetworkNodeService)(object)cardService;
				}
				else
				{
					returnedServices[serviceIdentifierNamePair.Key] = default (TNetworkNodeService);
				}
			}

			return returnedServices;
		}

		/// <summary>
		/// Disposes only the browser; nodes created earlier are not touched here.
		/// </summary>
		public override void Dispose()
		{
			_networkNodeBrowser.Dispose();
		}
		#endregion

		#region VirtualMethods

		#region Overrides
		
		/// <summary>
		/// Called for discovered services; non-Bonjour services yield no node, and the node
		/// constructor then applies its own identifier checks.
		/// </summary>
		protected override bool TryCreateNode(INetworkService service, out LanneNoNetworkNode networkNode)
		{
			if (service is global::Lantaria.Discovery.Bonjour.Discover.BonjourService)
			{
				networkNode = new LanneNoNetworkNode(service);
				return true;
			}
			else
			{
				networkNode = null;
				return false;
			}
		}
		
		/// <summary>
		/// Start and stop pass the same factory instance that the resolve calls use.
		/// </summary>
		protected override void OnStartingDiscovery()
		{
			_networkNodeBrowser.Start(Discovery.CustomBonjour.CustomBonjourHostServiceFactory.Instance);
		}

		protected override void OnStoppingDiscovery()
		{
			_networkNodeBrowser.Stop(Discovery.CustomBonjour.CustomBonjourHostServiceFactory.Instance);
		}
		#endregion
		#endregion
	}
}
