/*
 * Represents one discovered host as a node whose only node service is a single
 * LanneNoNetworkNodeService. The internal constructor registers that service object in the exposed
 * list and then passes it the first Bonjour service. Later calls to AddService and RemoveService
 * forward further Bonjour services to the same object. The first service fixes the node identifier
 * and install number, and every later service must carry an equal identifier. Each successful add
 * or remove ends with an availability-changed notification through the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;


namespace ch.AlraBex.Lantaria.Discovery
{
    /// <summary>
    /// LANTARIAHost specific class
    /// </summary>
	public class LanneNoNetworkNode : NetworkNode
	{

		#region Fields

		readonly List<INetworkNodeService> _networkNodeServices = new List<INetworkNodeService>();

		private INetworkNodeIdentifier _identifier;

		#endregion

		#region Properties

		/// <summary>
		/// Always throws, so callers must not read this for a node of this type; SerialNumber below
		/// behaves the same.
		/// </summary>
		public override string NodeName
		{
			get
			{
				throw new NotSupportedException();
			}
		}
		
		public override string SerialNumber
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Created once per node; it is the single entry in _networkNodeServices and the target of
		/// every forwarded add and remove.
		/// </summary>
		public LanneNoNetworkNodeService Service { get; } = new LanneNoNetworkNodeService();

		public override INetworkNodeIdentifier Identifier { get { return _identifier; } }
		
		/// <summary>
		/// Static, so every node of this class shares the same service type, and the provider
		/// compares requested service types against it.
		/// </summary>
		public static  NetworkNodeServiceType ServiceType{ get;} = new NetworkNodeServiceType(new Guid("50611206-D212-436F-A213-9F2B761703D5"));
		
		public override IEnumerable<INetworkNodeService> NetworkNodeServices
		{
			get { return _networkNodeServices; }
		}

		/// <summary>
		/// Null until the first accepted service supplies a host identifier.
		/// </summary>
		public string InstallNumber { get; private set; }
		#endregion

		#region Constructors

		internal LanneNoNetworkNode(INetworkService service)
		{
			// Registered before AddService runs, so the list already holds the service when the
			// availability notification is raised.
			_networkNodeServices.Add(Service);
			
			AddService(service);
		}
		#endregion

		#region Methods

		#region Overrides

		public override void AddService(INetworkService service)
		{
			if (service == null)
				throw new ArgumentNullException("service");

			// Only Bonjour services are accepted; any other type is rejected with no change to
			// Service or to the identifier.
			if (service is global::Lantaria.Discovery.Bonjour.Discover.BonjourService)
			{
				Service.AddService(service);
			}
			else
			{
				throw new ArgumentException("Service type must be of" + typeof(global::Lantaria.Discovery.Bonjour.Discover.BonjourService).FullName, "service");
			}

			// Runs after the service was handed to Service, so an identifier exception here leaves
			// that service added there.
			UpdateIdentifierIfNeeded(service);
			
			InvokeServiceAvailabilityChanged();
		}

		public override void RemoveService(INetworkService service)
		{
			if (service == null)
				throw new ArgumentNullException("service");

			if (service is global::Lantaria.Discovery.Bonjour.Discover.BonjourService)
			{
				Service.RemoveService(service);
			}
			else
			{
				throw new ArgumentException("Service type must be of" + typeof(global::Lantaria.Discovery.Bonjour.Discover.BonjourService).FullName, "service");
			}

			// Removal leaves the identifier and install number in place, even when the last
			// service is removed.
			InvokeServiceAvailabilityChanged();
		}
		#endregion

        /// <summary>
        /// Updates the node identifier if not yet known
        /// </summary>
		protected void UpdateIdentifierIfNeeded(INetworkService service)
		{
			// The first service decides the identifier; for example, a host identifier carrying
			// install number "7" sets both fields once, and they are not reassigned afterwards.
			if (Identifier == null)
			{
				if (service.NodeIdentifier is Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier)
				{
					Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier identifier = (Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier)service.NodeIdentifier;
					
					_identifier = identifier;

					InstallNumber = identifier.InstallNumber;
				}
				else
				{
					// here we discovered a service but the node identifier is not compatible with the expected type!
					throw new ArgumentException("Identifier is not from type " + typeof(Discovery.CustomBonjour.CustomBonjourHostServiceNodeIdentifier).FullName, "service");
				}

			}
			else if (!Identifier.Equals(service.NodeIdentifier))
			{
				// Equality is decided by the identifier's own Equals, so a service that reports a
				// different node identifier is refused here.
				throw new ArgumentException("Identifier mismatch", "service");
			}
		}
		#endregion
	}

	

}
