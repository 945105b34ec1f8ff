/*
 * Connects to a networked card over TCP and reads its configuration, either through a driver
 * instance or through static helpers that take a host name or IP address, a network node or a node
 * identifier. The instance resolves three end points on first use and caches them: the system
 * configuration end point it connects to, plus the acquisition and fieldbus server end points. A
 * failed connection clears that cache, so the next connection resolves the end points again. The
 * static helpers resolve the end points afresh through the shared communicator on every call, and
 * each one runs the caller's function on its own short-lived socket. Starting and stopping the
 * driver are not supported.
 */
using System.Net;
using System.Net.Sockets;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Belrevia.Protocol;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Xmc.Xnp;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService;
using TcpSysConfigService = ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService;
using ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService.GetDeviceInfo;

namespace ch.AlraBex.Lantaria.Belrevia.Driver
{
    /// <summary>
    /// BELREVIA card device driver
    /// </summary>
    public sealed class Telvodex2DeviceDriver : DeviceDriver
    {
        /// <inheritdoc />
        public override event EventHandler<IDeviceDriver, EventArgs> ConfigurationChanged;

        /// <inheritdoc />
        public override TimeSpan MinimumUpdateRate
        {
            // The rate is always zero, and the setter discards any value assigned to it.
            get => TimeSpan.Zero;
            protected set { }
        }

        /// <inheritdoc />
        public override TimeSpan DefaultMinimumUpdateRate => TimeSpan.Zero;

        /// <inheritdoc />
        public override string Name => NAME;

        /// <inheritdoc />
        public override bool Started { get; protected set; }

        /// <summary>
        /// Only a Telvodex2Card device is accepted. The node and identifier are cast with "as", so
        /// arguments of other types become null and send end point resolution down a later fallback
        /// path.
        /// </summary>
        public Telvodex2DeviceDriver(
            IDevice device,
            INetworkNode networkNode,
            INetworkNodeIdentifier networkNodeIdentifier,
            string hostNameOrIpAddress)
            : base(device, AlarmEvaluatorFactoryService.Instance)
        {
            // A null device throws ArgumentNullException here, before the type check, so the
            // NotSupportedException message below can safely read device.DeviceType.
            _telvodex2Card = (device ?? throw new ArgumentNullException(nameof(device))) as Telvodex2Card;
            if (_telvodex2Card == null)
            {
                throw new NotSupportedException($"{Name} does not accept devices of type {device.DeviceType.Name}. It only accepts {nameof(Telvodex2Card)} devices.");
            }

            _logger.Debug($"{Name}.{nameof(Telvodex2DeviceDriver)}: Creating a new driver for card with serial number {_telvodex2Card.SerialNumber}...");
            _networkNode = networkNode as Telvodex2CardNetworkNode;
            _networkNodeIdentifier = networkNodeIdentifier as Telvodex2CardNetworkNodeIdentifier;
            // This is kept only as the last fallback in ResolveEndPoint, used when neither a node
            // nor an identifier is available.
            _hostNameOrIpAddress = hostNameOrIpAddress;
            _logger.Information($"{Name}.{nameof(Telvodex2DeviceDriver)}: Driver created for card with serial number {_telvodex2Card.SerialNumber}.");
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Thrown when this method is called.</exception>
        protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            // Starting the driver always throws.
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Thrown when this method is called.</exception>
        protected override void OnStop()
        {
            // Stopping the driver always throws.
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        protected override void OnDispose()
        {
            // Any exception from Stop is logged and swallowed, so disposal still completes and the
            // final message is always logged.
            try
            {
                Stop();
            }
            catch (Exception e)
            {
                _logger.Error(e, $"{Name}.{nameof(OnDispose)}: Unable to stop the driver");
            }

            _logger.Information($"{Name}.{nameof(OnDispose)}: Driver disposed of card with serial number {_telvodex2Card.SerialNumber}.");
        }

        /// <summary>
        /// Run the <paramref name="function"/> on a <see cref="IXnpSocket"/> initialized with a <see cref="ProtocolType.Tcp"/> and connected to the given TCP end point, then close the connection.
        /// </summary>
        public static T Execute<T>(Func<IXnpSocket, T> function
                                   , string hostNameOrIpAddress
                                   , CancellationToken cancellationToken)
        {
            // The using declaration disposes the socket once the function returns, or if it
            // throws.
            using var socket = Connect(hostNameOrIpAddress, cancellationToken);
            return function(socket);
        }

        /// <summary>
        /// Run the <paramref name="function"/> on a <see cref="IXnpSocket"/> initialized with a <see cref="ProtocolType.Tcp"/> and connected to the given TCP end point, then close the connection.
        /// </summary>
        /// <remarks>
        /// <paramref name="networkNode"/> is used to get an alternative IP address from the network node discovery service in case of the TCP connection on the last known IP address fails.
        /// </remarks>
        public static T Execute<T>(Func<IXnpSocket, T> function
                                   , INetworkNode networkNode
                                   , CancellationToken cancellationToken)
        {
            // Only the node's Identifier is used, so this overload resolves and connects exactly
            // like the INetworkNodeIdentifier overload.
            using var socket = Connect(networkNode.Identifier, cancellationToken);
            return function(socket);
        }

        /// <summary>
        /// Run the <paramref name="function"/> on a <see cref="IXnpSocket"/> initialized with a <see cref="ProtocolType.Tcp"/> and connected to the given TCP end point, then close the connection.
        /// </summary>
        /// <remarks>
        /// <paramref name="networkNodeIdentifier"/> is used to get an alternative IP address from the network node discovery service in case of the TCP connection on the last known IP address fails.
        /// </remarks>
        public static T Execute<T>(Func<IXnpSocket, T> function
                                   , INetworkNodeIdentifier networkNodeIdentifier
                                   , CancellationToken cancellationToken)
        {
            using var socket = Connect(networkNodeIdentifier, cancellationToken);
            return function(socket);
        }

        /// <summary>
        /// Runs the device info request on an already connected socket and returns the
        /// compatibility result it reports through its out parameter.
        /// </summary>
        public static CompatibilityResult GetCompatibilityResult(IXnpSocket socket)
        {
            GetDeviceInfo.Execute(socket, out var compatibilityResult);
            return compatibilityResult;
        }

        /// <summary>
        /// Returns true at once if the base reports a connection. Otherwise it opens and
        /// immediately disposes a probe connection, and any exception, including a failure to
        /// resolve end points, gives false.
        /// </summary>
        public override bool CheckConnection()
        {
            if (IsConnected)
            {
                return true;
            }

            try
            {
                // On failure, Connect has already cleared the cached end points, so the next check
                // resolves them again.
                Connect().Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The first resolved end point (the system configuration one) is discarded. The
        /// configuration is read from the other two end points, and the bool result of the
        /// resolution is not checked here.
        /// </summary>
        public static Telvodex2DeviceConfiguration ReadDeviceConfiguration(string hostNameOrIpAddress, CancellationToken cancellationToken)
        {
            ResolveEndPoint(hostNameOrIpAddress, out _, out var cardConfigurationServerEndPoint, out var fieldBusServerEndPoint, cancellationToken);
            return _communicator.GetConfiguration(cardConfigurationServerEndPoint, fieldBusServerEndPoint);
        }

        public static Telvodex2DeviceConfiguration ReadDeviceConfiguration(INetworkNode networkNode, CancellationToken cancellationToken)
        {
            ResolveEndPoint(networkNode.Identifier, out _, out var cardConfigurationServerEndPoint, out var fieldBusServerEndPoint, cancellationToken);
            return _communicator.GetConfiguration(cardConfigurationServerEndPoint, fieldBusServerEndPoint);
        }

        public static Telvodex2DeviceConfiguration ReadDeviceConfiguration(INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken)
        {
            ResolveEndPoint(networkNodeIdentifier, out _, out var cardConfigurationServerEndPoint, out var fieldBusServerEndPoint, cancellationToken);
            return _communicator.GetConfiguration(cardConfigurationServerEndPoint, fieldBusServerEndPoint);
        }

        /// <summary>
        /// Resolves the cached end points if needed, gets a TCP socket from the provider and
        /// connects it. NotSupportedException is thrown if the provider has no TCP socket for this
        /// response factory.
        /// </summary>
        private IXnpSocket Connect(CancellationToken cancellationToken = default)
        {
            // This throws InvalidOperationException if no end points can be resolved, so no socket
            // is requested in that case.
            ResolveEndPoint(cancellationToken);

            if (!XnpSocketsProvider.TryGetXnpSocket(ProtocolType.Tcp, TcpSysConfigService.MessageFactory.ResponseFactory, out var socket))
            {
                throw new NotSupportedException();
            }

            try
            {
                // _telvodex2Card is always set by the constructor, so in practice the serial
                // number is what gets logged.
                _logger.Debug($"{Name}.{nameof(Connect)}: {nameof(Telvodex2DeviceDriver)} of {(_telvodex2Card != null ? _telvodex2Card.SerialNumber : _sysConfigTcpEndPoint.ToString())} is connecting...");
                socket.Connect(_sysConfigTcpEndPoint, cancellationToken);
                _logger.Debug($"{Name}.{nameof(Connect)}: {nameof(Telvodex2DeviceDriver)} of {(_telvodex2Card != null ? _telvodex2Card.SerialNumber : _sysConfigTcpEndPoint.ToString())} is now connected on local port {((IPEndPoint)socket.LocalEndPoint).Port}.");
                return socket;
            }
            catch
            {
                _logger.Debug($"{Name}.{nameof(Connect)}: {nameof(Telvodex2DeviceDriver)} of {(_telvodex2Card != null ? _telvodex2Card.SerialNumber : _sysConfigTcpEndPoint.ToString())} is now disconnected.");
                // All three end points are cleared together. Because ResolveEndPoint re-resolves
                // when any one of them is null, the next Connect looks up the card's addresses
                // afresh, which may give a new IP address.
                _sysConfigTcpEndPoint = null;
                _cardAcquisitionServerEndPoint = null;
                _fieldbusServerEndPoint = null;
                // The socket is disposed before the original exception is rethrown, so the caller
                // never receives a half-open socket.
                socket.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Unlike the instance Connect, this creates an XnpTcpSocket directly instead of asking the
        /// socket provider. Any connect exception is logged and rethrown unchanged.
        /// </summary>
        private static IXnpSocket Connect(IPEndPoint ipEndPoint, CancellationToken cancellationToken)
        {
            var socket = new XnpTcpSocket(TcpSysConfigService.MessageFactory.ResponseFactory);
            try
            {
                _logger.Debug($"{nameof(Connect)}: {nameof(Telvodex2DeviceDriver)} is connecting on {ipEndPoint}...");
                socket.Connect(ipEndPoint, cancellationToken);
                _logger.Debug($"{nameof(Connect)}: {nameof(Telvodex2DeviceDriver)} is now connected on {ipEndPoint}.");
            }
            catch
            {
                _logger.Debug($"{nameof(Connect)}: {nameof(Telvodex2DeviceDriver)} is now disconnected on {ipEndPoint}.");
                throw;
            }

            return socket;
        }

        private static IXnpSocket Connect(string hostNameOrIpAddress, CancellationToken cancellationToken)
        {
            // Only the system configuration end point is needed for the connection, so the other
            // two results are discarded.
            if (!ResolveEndPoint(hostNameOrIpAddress, out var sysConfigTcpEndPoint, out _, out _, cancellationToken))
            {
                throw new InvalidOperationException("Unable to resolve the card end points from the host name or IP address.");
            }

            return Connect(sysConfigTcpEndPoint, cancellationToken);
        }

        private static IXnpSocket Connect(INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken)
        {
            if (!ResolveEndPoint(networkNodeIdentifier, out var sysConfigTcpEndPoint, out _, out _, cancellationToken))
            {
                throw new InvalidOperationException("Unable to resolve the card end points from the network node identifier.");
            }

            return Connect(sysConfigTcpEndPoint, cancellationToken);
        }

        /// <summary>
        /// Does nothing while all three cached end points are set. Otherwise it tries three sources
        /// in order: the first responding end point of the network node's main service, then the
        /// communicator using the node identifier, then the communicator using the host name or IP
        /// address.
        /// </summary>
        private void ResolveEndPoint(CancellationToken cancellationToken)
        {
            if (_sysConfigTcpEndPoint == null || _cardAcquisitionServerEndPoint == null || _fieldbusServerEndPoint == null) // It's expected to have the same IP address and different ports for all properties below
            {
                // If _networkNode is null, this gives null, so control falls through to the
                // identifier or host name branch.
                _sysConfigTcpEndPoint = _networkNode?.MainService.EndPoints.GetFirstRespondingEndPoint(cancellationToken: cancellationToken); // No need to filter IP versions nor to set alernative ports, this is customized afterwards

                if (_sysConfigTcpEndPoint != null)
                {
                    // The acquisition and fieldbus end points reuse the responding address with
                    // fixed ports. For example, a main service answering on an address A gives
                    // A:16001 and A:16002.
                    _cardAcquisitionServerEndPoint = new IPEndPoint(_sysConfigTcpEndPoint.Address, 16001);
                    _fieldbusServerEndPoint = new IPEndPoint(_sysConfigTcpEndPoint.Address, 16002);
                }
                else if (_networkNodeIdentifier != null)
                {
                    // The bool result is ignored here. Whether resolution succeeded is decided by
                    // the null check after the branches.
                    _communicator.TryResolveConnectionEndPoints(_networkNodeIdentifier, out _sysConfigTcpEndPoint, out _cardAcquisitionServerEndPoint, out _fieldbusServerEndPoint, cancellationToken);
                }
                else
                {
                    _communicator.TryGetConnectionEndPoints(_hostNameOrIpAddress, out _sysConfigTcpEndPoint, out _cardAcquisitionServerEndPoint, out _fieldbusServerEndPoint, cancellationToken);
                }

                // Any end point still null after the chosen branch makes resolution fail. Because
                // the fields may already hold partial values, the next call retries the whole
                // resolution.
                if (_sysConfigTcpEndPoint == null || _cardAcquisitionServerEndPoint == null || _fieldbusServerEndPoint == null)
                {
                    throw new InvalidOperationException("Unable to resolve the card end points.");
                }
            }
        }

        /// <summary>
        /// A thin static pass-through to the communicator. Nothing is cached, so every static
        /// helper resolves the end points again.
        /// </summary>
        private static bool ResolveEndPoint(string hostNameOrIpAddress
                                           , out IPEndPoint sysConfigTcpEndPoint
                                           , out IPEndPoint cardConfServerEndPoint
                                           , out IPEndPoint fieldBusServerEndPoint
                                           , CancellationToken cancellationToken)
        {
            return _communicator.TryResolveConnectionEndPoints(hostNameOrIpAddress, out sysConfigTcpEndPoint, out cardConfServerEndPoint, out fieldBusServerEndPoint, cancellationToken);
        }

        private static bool ResolveEndPoint(INetworkNodeIdentifier networkNodeIdentifier
                                            , out IPEndPoint sysConfigTcpEndPoint
                                            , out IPEndPoint cardConfServerEndPoint
                                            , out IPEndPoint fieldBusServerEndPoint
                                            , CancellationToken cancellationToken)
        {
            return _communicator.TryResolveConnectionEndPoints(networkNodeIdentifier, out sysConfigTcpEndPoint, out cardConfServerEndPoint, out fieldBusServerEndPoint, cancellationToken);
        }

        /// <summary>
        /// Returned by Name and used as the prefix of every instance log message.
        /// </summary>
        private const string NAME = "BELREVIA Card Driver";
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Telvodex2DeviceDriver));

        /// <summary>
        /// A single communicator is fetched once for the type and shared by all instances and
        /// static helpers.
        /// </summary>
        private static readonly Communicator _communicator = GenericServiceProvider.Instance.GetService<Communicator>();
        /// <summary>
        /// This and the next two fields form the end point cache. They are set together during
        /// resolution and cleared together when a connection fails.
        /// </summary>
        private IPEndPoint _cardAcquisitionServerEndPoint;
        private IPEndPoint _fieldbusServerEndPoint;
        private IPEndPoint _sysConfigTcpEndPoint;
        private readonly string _hostNameOrIpAddress;
        private readonly Telvodex2Card _telvodex2Card;
        private readonly Telvodex2CardNetworkNode _networkNode;
        private readonly Telvodex2CardNetworkNodeIdentifier _networkNodeIdentifier;
    }
}
