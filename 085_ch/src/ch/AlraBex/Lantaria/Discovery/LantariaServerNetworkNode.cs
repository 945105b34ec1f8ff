/*
 * Represents one discovered server as a node with a single LantariaServerNetworkNodeService,
 * following the same pattern as the host node but keyed by a server identifier. The constructor
 * registers that service object in the exposed list, then adds the first Bonjour service, which
 * fixes the identifier, instance name and install number. Later Bonjour services are forwarded to
 * the same object and must carry an equal identifier, and non-Bonjour services are rejected. Each
 * accepted add or remove ends with an availability-changed notification.
 */
using System;

using System.Collections.Generic;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Discovery
{
	public class LantariaServerNetworkNode : NetworkNode
	{
		#region Fields

		readonly List<INetworkNodeService> _networkNodeServices = new List<INetworkNodeService>();

		private INetworkNodeIdentifier _identifier;

		#endregion

		#region Properties

		/// <summary>
		/// Always throws, as does SerialNumber below.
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
		/// The only entry in _networkNodeServices and the target of every forwarded add and remove.
		/// </summary>
		public LantariaServerNetworkNodeService Service { get; } = new LantariaServerNetworkNodeService();

		public override INetworkNodeIdentifier Identifier { get { return _identifier; } }

        /// <summary>
        /// Static and distinct from the host node's service type, so the two node kinds can be told
        /// apart by it.
        /// </summary>
        public static NetworkNodeServiceType ServiceType { get; } = new NetworkNodeServiceType(new Guid("6C15E7E1-D066-47C7-BD98-5AA07C7CB0E3"));

		public override IEnumerable<INetworkNodeService> NetworkNodeServices
		{
			get { return _networkNodeServices; }
		}
		
		/// <summary>
		/// Both this and InstallNumber stay null until the first service is accepted, and they are
		/// not reassigned afterwards.
		/// </summary>
		public string InstanceName { get; private set; }

		public string InstallNumber { get; private set; }
		#endregion

		#region Constructors

        internal LantariaServerNetworkNode(INetworkService service)
		{
            // Added first so the list is already filled when AddService raises the availability
            // notification.
            _networkNodeServices.Add(Service);
			
			AddService(service);
		}
		#endregion

		#region Methods

		public override void AddService(INetworkService service)
		{
			if (service == null)
				throw new ArgumentNullException("service");

			if (service is global::Lantaria.Discovery.Bonjour.Discover.BonjourService)
			{
				Service.AddService(service);
			}
			else
			{
				throw new ArgumentException("Service type must be of" + typeof(global::Lantaria.Discovery.Bonjour.Discover.BonjourService).FullName, "service");
			}
			
			// Follows Service.AddService, so a rejected identifier leaves the service already
			// added to Service.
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

			// Removal never clears the identifier, instance name or install number.
			InvokeServiceAvailabilityChanged();
		}
		
		protected void UpdateIdentifierIfNeeded(INetworkService service)
		{
			if (Identifier == null)
			{
				// Only a server identifier is accepted here; a host identifier, as used by
				// LanneNoNetworkNode, is rejected.
				if (service.NodeIdentifier is Discovery.CustomBonjour.CustomBonjourServerServiceNodeIdentifier)
				{
					Discovery.CustomBonjour.CustomBonjourServerServiceNodeIdentifier identifier = (Discovery.CustomBonjour.CustomBonjourServerServiceNodeIdentifier)service.NodeIdentifier;

					_identifier = identifier;

					InstanceName = identifier.InstanceName;

					InstallNumber = identifier.InstallNumber;
				}
				else
				{
					throw new ArgumentException("Identifier is not from type " + typeof(Discovery.CustomBonjour.CustomBonjourServerServiceNodeIdentifier).FullName, "service");
				}

			}
			else if (!Identifier.Equals(service.NodeIdentifier))
			{
				// Any later service whose identifier is not equal by the identifier's Equals is
				// refused.
				throw new ArgumentException("Identifier mismatch", "service");
			}
		}

		#endregion
	}
}
