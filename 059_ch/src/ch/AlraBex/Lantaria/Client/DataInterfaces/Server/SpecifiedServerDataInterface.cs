using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server
{
    /// <summary>   Enumerates specified servers. This class cannot be inherited.  </summary>
    public static class SpecifiedServer
    {
        /// <summary>
        ///     Gets a data interface to a specified LANTARIA API Data Provider.
        /// </summary>
        /// <param name="identifier"> The identifier for the specified LANTARIA API Data Provider (i.e. its address and
        /// port). </param>
        ///
        /// <returns>   The remote present external LANTARIA API Data Provider. </returns>
        public static IServerDataInterface DataInterface(SpecifiedServerIdentifier identifier)
        {
            // The returned interface is unresolved; ResolveInternally runs later and fails for
            // host names.
            return new SpecifiedServerDataInterface(identifier);
        }
    }

    /// <summary>   A specified server data interface. This class cannot be inherited. </summary>
    public sealed class SpecifiedServerDataInterface : ServerDataInterface
    {
        /******** Fields ********/

        private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();

        // Config
        private bool _isLocal;

        /// <summary>
        /// Stays UnknownHost until ResolveInternally succeeds.
        /// </summary>
        private Host _host = Host.UnknownHost;

        // Comm
        private SpecifiedServerIdentifier _identifier;
        /// <summary>
        /// Null until resolved, so EndPoints yields a single null entry before resolution.
        /// </summary>
        private IPEndPoint _endPoint;

        /******** Properties ********/

        /// <summary>
        ///     Gets a value indicating whether this data interface connects to a local server (i.e. started by the
        ///     same service connector).
        /// </summary>
        ///
        /// <value> True if this object is local, false if not. </value>
        public override bool IsLocal
        {
            get { return _isLocal; }
        }

        /// <summary>
        ///     Gets the identifier (i.e. the address and port) of the specified LANTARIA API Data Provider. The identifier
        ///     remains identical until the specified server is restarted.
        /// </summary>
        ///
        /// <value> The identifier. </value>
        public override ServerIdentifier Identifier
        {
            get { return _identifier; }
        }

        /// <summary>   Gets information describing the host. </summary>
        /// <value> Information describing the host. </value>
        public override Host Host
        {
            get { return _host; }
        }

        /// <summary>   Gets the end points. </summary>
        /// <value> The end points. </value>
        public override IEnumerable<EndPoint> EndPoints
        {
            // Always exactly one endpoint, built from the identifier's address and port.
            get { return new[] {_endPoint}; }
        }


        /// <summary>
        ///     Gets the version of the specified LANTARIA API Data Provider.
        /// </summary>
        ///
        /// <value> The version as text. Version names can include 2 or 3 numbers. </value>
        public override string Version
        {
            // Falls back to the localized unknown text while no information service is attached.
            get { return _serverInformationService?.GetInformalVersion() ?? Properties.Resources.UnknownVersion; }
        }

        /// <summary>
        ///     Gets a value indicating whether this remote interface is compatible.
        /// </summary>
        ///
        /// <value> True if this object is compatible, false if not. </value>
        public override bool IsVersionCompatible
        {
            // No interlock needed : reference assignation is atomic
            get
            {
                // No information service means no version can be checked, so the interface counts
                // as incompatible.
                if (_serverInformationService == null)
                    return false;

                try
                {
                    // This is a remote call; any failure, including a dropped connection, is
                    // reported as incompatible.
                    var rpcInterfaceVersion = _serverInformationService.GetInterfaceVersion();
                    // Same major and a server minor at or above ours: a 2.3 server accepts a 2.1
                    // client but rejects 3.0 or 2.0.
                    return (rpcInterfaceVersion.Major == InterfaceCurrentVersion.Major)
                           && (rpcInterfaceVersion.Minor >= InterfaceCurrentVersion.Minor);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///     An <see cref="EventHandler" /> event that occurs if the identifier (i.e. port) of the specified LANTARIA API
        ///     Data Provider's has changed because the LANTARIA API Data Provider restarted.
        /// </summary>
        public override event EventHandler<DataInterfaceIdentifierChangedEventArgs> DataInterfaceIdentifierChanged;

        /// <summary>   Initializes a new instance of the <see cref="SpecifiedServerDataInterface"/> class. </summary>
        /// <param name="identifier">   The identifier. </param>
        public SpecifiedServerDataInterface(SpecifiedServerIdentifier identifier)
        {
            _identifier = identifier;
        }

        /// <summary>   Initializes a new instance of the <see cref="SpecifiedServerDataInterface"/> class. </summary>
        /// <param name="reader">   The reader. </param>
        public SpecifiedServerDataInterface(XmlReader reader)
        {
            // Only the identifier is restored; host, endpoint and locality wait for resolution.
            ReadXml(reader);
        }

        /// <summary>
        ///     Sets the internal state using an XML element representing this data interface.
        /// </summary>
        ///
        /// <param name="reader">   An <see cref="XmlReader"/> positioned at the element representing this
        /// data interface. </param>
        public override void ReadXml(XmlReader reader)
        {
            // Only the element name is checked; the namespace written by WriteXml is not compared.
            if (reader.LocalName != XmlServerDataInterfaceConstants.SPECIFIED_DATA_INTERFACE_ELEMENT_NAME)
                throw new ArgumentException(Properties.Resources.WrongXmlExceptionMessage,
                    nameof(reader));

            // Only the identifier attribute is stored, so ReadXml must mirror WriteXml.
            _identifier = SpecifiedServerIdentifier.FromString(reader.GetAttribute("identifier"));
        }

        /// <summary>
        ///     Writes an internal state as an XML element representing this data interface.
        /// </summary>
        ///
        /// <param name="writer">   A <see cref="XmlWriter"/> positioned at the element representing this
        /// data provider. </param>
        public override void WriteXml(XmlWriter writer, string projectPath)
        {
            // Data interface
            writer.WriteStartElement(
                XmlServerDataInterfaceConstants.SPECIFIED_DATA_INTERFACE_ELEMENT_NAME,
                XmlServerDataInterfaceConstants.NAMESPACE);

            // Identifier
            writer.WriteAttributeString("identifier", _identifier.ToString());

            // End of data interface
            writer.WriteEndElement();
        }

        /// <summary>
        ///     Create the connection to this data interface's server.
        /// </summary>
        ///
        /// <returns>   True if it succeeds, false if it fails. </returns>
        protected override bool TryConnect()
        {
            try
            {
                // An existing connection is retargeted instead of replaced, so subscribers on it
                // keep working.
                if (_clientConnection != null)
                {
                    _logger.Information($"Updating connection for {_endPoint}.");
                    InformClientConnectionEndpointChange(_endPoint);
                }
                else
                {
                    _logger.Information($"Creating new connection for {_endPoint}.");
                    CreateNewClientConnection(_identifier, _endPoint);
                }
            }
            catch (Exception)
            {
                // The exception itself is not logged; callers only see false.
                _logger.Error($"Failed creating connection for {_endPoint}.");
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Resolve the connection data needed to communicate to this data interface's server.
        /// </summary>
        ///
        /// <returns>   True if it succeeds, false if it fails. </returns>
        protected override bool ResolveInternally()
        {
            // Resolution happens once; a later address change needs IsResolved cleared first.
            if (IsResolved)
                return true;

            // Only literal IPv4 addresses are accepted; host names throw instead of returning
            // false.
            if (!TcpUtil.IsValidIpv4Address(_identifier.AddressOrHostName))
            {
                throw new ArgumentException(Properties.Resources.HostNamesNotSupportedMessage);
            }

            _host = Host.GetHost(_identifier.AddressOrHostName);
            // Cannot fail here, because the address was validated as IPv4 just above.
            var ipAddress = IPAddress.Parse(_identifier.AddressOrHostName);
            _endPoint = new IPEndPoint(ipAddress, _identifier.Port);
            // Locality is decided by the IP address alone.
            _isLocal = NetworkUtility.IsLocalIP(ipAddress);
            IsResolved = true;

            return true;
        }

        /// <summary>
        /// The base handling runs first so connection state is reset before listeners hear of the
        /// new identifier.
        /// </summary>
        protected override void HandleServerRestart(string instanceName)
        {
            base.HandleServerRestart(instanceName);

            var previous = _identifier;
            // A new instance with the same address and port, so listeners can tell the two apart
            // by reference while values match.
            _identifier = new SpecifiedServerIdentifier(_identifier.AddressOrHostName, _identifier.Port);
            DataInterfaceIdentifierChanged?.Invoke(
                this,
                new DataInterfaceIdentifierChangedEventArgs(previous, _identifier));
        }
    }
}
