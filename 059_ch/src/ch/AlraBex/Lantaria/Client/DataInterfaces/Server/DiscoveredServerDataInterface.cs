/*
 * Represents a server found by network discovery, which is persisted only by its install-number
 * and instance-name identifier and is resolved into a live discovery service when needed.
 * Resolution happens in one of two ways: at construction from a service passed in, or later
 * through ResolveInternally, which searches by identifier. Both routes end in
 * HandleServerResolved, which caches the version, endpoints, host and locality and subscribes to
 * endpoint changes. TryConnect then asks the endpoints for a responding one and either creates a
 * client connection or redirects the existing one. Endpoint changes from the service repeat that
 * choice while the service is reachable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery;
using ch.AlraBex.Lantaria.Discovery.CustomBonjour;

#pragma warning disable S4487 // Unread "private" fields should be removed

// ReSharper disable InconsistentNaming

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server
{
	public class DiscoveredServerDataInterface : ServerDataInterface
	{
		private bool _isLocal;
		private DiscoveredServerIdentifier _identifier;
		private LantariaServerNetworkNodeService _service;
		private IEnumerable<IPEndPoint> _endPoints;
		private Version _remoteDiscoveryVersion;
		private IPEndPoint _chosenEndpoint;

		/// <inheritdoc />
		public override event EventHandler<DataInterfaceIdentifierChangedEventArgs> DataInterfaceIdentifierChanged;

		/// <inheritdoc />
		public override bool IsLocal => _isLocal;

		/// <inheritdoc />
		public override ServerIdentifier Identifier => _identifier;

		/// <inheritdoc />
		public override Host Host => _host;

		/// <inheritdoc />
		public override IEnumerable<EndPoint> EndPoints => _endPoints;

		/// <inheritdoc />
		public override string Version
		{
			get
			{
				// The version advertised by the discovery service wins. Otherwise the server
				// information service is asked, and the resource text is the last resort, as
				// before resolution when _service is null.
				if(!string.IsNullOrEmpty(_service?.SoftwareVersion))
				{
					return _service.SoftwareVersion;
				}

				return _serverInformationService?.GetInformalVersion() ?? Properties.Resources.UnknownVersion;
			}
		}

		/// <inheritdoc />
		public override bool IsVersionCompatible
		{
			get
			{
				// Without a discovery version, which is the case before resolution, the server
				// counts as incompatible.
				if(_remoteDiscoveryVersion == null)
				{
					return false;
				}
				// The major versions must match and the remote minor must not be lower. With a
				// local 2.3, a remote 2.5 passes, while 2.1 and 3.0 fail.
				return _remoteDiscoveryVersion.Major == InterfaceCurrentVersion.Major && !(_remoteDiscoveryVersion.Minor < InterfaceCurrentVersion.Minor);
			}
		}

		/// <summary>
		/// Stays the unknown host until resolution or an endpoint change sets it.
		/// </summary>
		private Host _host = Host.UnknownHost;

		private DiscoveredServerDataInterface ()
		{
		}

		/// <summary>
		/// Resolves at once from the given service, so endpoints and IsResolved are set without a
		/// network search.
		/// </summary>
		public DiscoveredServerDataInterface (DiscoveredServerIdentifier identifier, LantariaServerNetworkNodeService service)
			: this()
		{
			_identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
			_service = service ?? throw new ArgumentNullException(nameof(service));

			HandleServerResolved(service);
		}

		/// <summary>
		/// The instance stays unresolved until ResolveInternally finds a service for this
		/// identifier.
		/// </summary>
		public DiscoveredServerDataInterface (DiscoveredServerIdentifier identifier)
			: this()
		{
			_identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
		}

		/// <summary>
		/// Restores only the identifier from persisted XML. Endpoints, host and version need a
		/// later resolution.
		/// </summary>
		public DiscoveredServerDataInterface (XmlReader reader)
			: this()
		{
			ReadXml(reader);
		}

		/// <inheritdoc />
		public override sealed void ReadXml (XmlReader reader)
		{
			// The reader must already be positioned on the discovered-interface element; any other
			// element is rejected.
			if(reader.LocalName != XmlServerDataInterfaceConstants.DISCOVERED_DATA_INTERFACE_ELEMENT_NAME)
			{
				throw new ArgumentException("The current element was unexpected.", nameof(reader));
			}

			_identifier = DiscoveredServerIdentifier.FromString(reader.GetAttribute("Identifier"));
		}

		/// <inheritdoc />
		public override void WriteXml (XmlWriter writer, string projectPath)
		{
			writer.WriteStartElement(XmlServerDataInterfaceConstants.DISCOVERED_DATA_INTERFACE_ELEMENT_NAME, XmlServerDataInterfaceConstants.NAMESPACE);

			writer.WriteAttributeString("Identifier", _identifier.ToString());

			writer.WriteEndElement();
		}

		protected override void HandleServerRestart (string instanceName)
		{
			var prevIdentifier = _identifier;
			// Keeps the install number and swaps in the new instance name. Listeners receive both
			// the old and the new identifier so they can re-key whatever they store under it.
			_identifier = new DiscoveredServerIdentifier(_identifier.InstallNumber, instanceName);

			DataInterfaceIdentifierChanged?.Invoke(this, new DataInterfaceIdentifierChangedEventArgs(prevIdentifier, _identifier));
		}

		protected override bool TryConnect ()
		{
			// An unresolved instance has no endpoints, so the attempt fails without probing the
			// network.
			if(_endPoints == null)
			{
				_logger.Debug("Cannot connect because endpoints null at {identifier}", DisplayName);
				return false;
			}

			var bestEndpoint = _endPoints?.GetFirstRespondingEndPoint(_chosenEndpoint);
			if(bestEndpoint == null)
			{
				_logger.Debug("Cannot connect due to lacking successful connection endpoints: available {0}, at {1}", string.Join(", ", _endPoints), DisplayName);
				return false;
			}

			// There are three cases. A new endpoint with an existing connection redirects that
			// connection. A new endpoint with no connection creates one. The same endpoint creates
			// a connection only if none exists and otherwise leaves it untouched.
			if(!Equals(bestEndpoint, _chosenEndpoint))
			{
				_chosenEndpoint = bestEndpoint;

				if(_clientConnection != null)
				{
					_logger.Information("Will connect to {selectedEndPoint};  available: {availableEndPoints}", _chosenEndpoint, string.Join(", ", _endPoints));
					InformClientConnectionEndpointChange(_chosenEndpoint);
				}
				else
				{
					_logger.Information("Will connect to {selectedEndPoint};  available: {availableEndPoints}", _chosenEndpoint, string.Join(", ", _endPoints));
					CreateNewClientConnection(_identifier, _chosenEndpoint);
				}
			}
			else
			{
				if(_clientConnection == null)
				{
					_logger.Information("Will connect to {selectedEndPoint};  available: {availableEndPoints}", _chosenEndpoint, string.Join(", ", _endPoints));
					CreateNewClientConnection(_identifier, _chosenEndpoint);
				}
			}

			// Reached only when an endpoint responded and a connection exists or was created or
			// redirected for it.
			return true;
		}

		protected override bool ResolveInternally ()
		{
			_logger.Debug("Search service from identifier {identifier}", _identifier);
			if(TrySearchServer(_identifier, out var service))
			{
				// Caches the found service's state and marks this instance resolved.
				HandleServerResolved(service);

				return true;
			}

			return false;
		}

		private void OnEndPointsChanged (INetworkNodeService sender, EventArgs args)
		{
			// Host and endpoints are refreshed from the service on every change. An empty list
			// leaves the chosen endpoint and the connection as they were.
			_host = Host.GetHost(_service);

			_endPoints = _service.EndPoints;

			if(!_endPoints.Any())
			{
				_logger.Debug("No enpoint specified");
				return;
			}

			_logger.Debug("New endPoints {endpoints}", string.Join(",", _endPoints.Select(e => e?.Address?.ToString())));

			// Probing happens only when the service reports itself reachable. Redirecting and
			// NotifyUpdated follow only when a responding endpoint differs from the current
			// choice.
			if(_service.IsReachable())
			{
				var bestEndpoint = _endPoints.GetFirstRespondingEndPoint();
				if(bestEndpoint != null && !Equals(bestEndpoint, _chosenEndpoint))
				{
					_chosenEndpoint = bestEndpoint;

					_logger.Debug("Service updated. Connect to {bestEndpoint}", bestEndpoint.Address);

					InformClientConnectionEndpointChange(bestEndpoint);

					NotifyUpdated();
				}
			}
		}

		private void HandleServerResolved (LantariaServerNetworkNodeService service)
		{
			_service = service;

			// Captured here for IsVersionCompatible.
			_remoteDiscoveryVersion = _service.InterfaceVersion;

			_endPoints = _service.EndPoints;
			// Subscribing keeps this instance current when the service's endpoint list changes
			// later.
			_service.EndPointsChanged += OnEndPointsChanged;

			_host = Host.GetHost(_service);

			_logger.Debug("Node resolved with identifier {identifier} and endpoints: {endpoints}", _identifier, string.Join(";", _endPoints));

			// The server counts as local when any of its endpoint addresses is a local IP.
			_isLocal = _endPoints.Any(ep => NetworkUtility.IsLocalIP(ep.Address));

			// Set last, after every cached value is in place.
			IsResolved = true;
		}

		private bool TrySearchServer (DiscoveredServerIdentifier identifier, out LantariaServerNetworkNodeService lantariaServerNetworkNodeService)
		{
			var discoveryServiceIdentifier = new CustomBonjourServerServiceNodeIdentifier(identifier.InstallNumber, identifier.InstanceName);
			// A provider is created for each search and disposed afterwards, whether or not the
			// service was found.
			using(var nodeProvider = new LantariaServerNetworkNodeProvider())
			{
				if(nodeProvider.TryResolveService(discoveryServiceIdentifier, LantariaServerNetworkNode.ServiceType, _readDiscoveryTimeout, out lantariaServerNetworkNodeService))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Limits each TrySearchServer resolution to 15 seconds.
		/// </summary>
		private static readonly TimeSpan _readDiscoveryTimeout = TimeSpan.FromSeconds(15);
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DiscoveredServerDataInterface));
	}
}
