/*
 * Resolves an XNP device to an IP endpoint and opens an XnpTcpSocket to it. The device is found
 * either from a host name or IP address plus a port, or from a network node identifier whose
 * service is resolved through registered providers. Each static Connect overload first calls a
 * TryDiscoverDevice overload, then hands the endpoint to the private Connect, which creates the
 * socket and logs the attempt at debug level. The instance Connect picks one of the two paths from
 * the device's ConnectionMode. It takes the port, service type, message factory and identifier
 * factory from abstract members that a derived class supplies. Service and endpoint resolution
 * share one five-second timeout value, and configuration and locate operations are left abstract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Xnp
{
    public abstract class DeviceConnector : IDeviceConnector
    {
        /// <summary>
        /// Used twice per discovery: as the timeout passed to TryResolveService and as the cancel
        /// delay for endpoint resolution, so the two steps can together take about ten seconds
        /// before any endpoint is probed.
        /// </summary>
        private static readonly TimeSpan _serviceResolvingTimeout = TimeSpan.FromSeconds(5);

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DeviceConnector));

        /// <summary>
        /// Turns a discovery failure into an InvalidOperationException, so callers get either a
        /// connected socket or an exception, never null.
        /// </summary>
        public static XnpTcpSocket Connect(string hostNameOrIpAddress, int portNumber, IXnpMessageFactory messageFactory, string clientName, CancellationToken cancellationToken = default)
        {
            if (!TryDiscoverDevice(hostNameOrIpAddress, portNumber, out IPEndPoint? ipEndPoint, cancellationToken))
            {
                throw new InvalidOperationException("TCP connection failed");
            }

            // Reached only when discovery returned true, so the endpoint is non-null here.
            return Connect(ipEndPoint, messageFactory, clientName, cancellationToken);
        }

        public static XnpTcpSocket Connect(INetworkNodeIdentifier networkNodeIdentifier, NetworkNodeServiceType mainServiceType, IXnpMessageFactory messageFactory, string clientName, CancellationToken cancellationToken = default)
        {
            if (!TryDiscoverDevice(networkNodeIdentifier, mainServiceType, cancellationToken, out IPEndPoint? ipEndPoint))
            {
                throw new InvalidOperationException("TCP connection failed");
            }

            return Connect(ipEndPoint, messageFactory, clientName, cancellationToken);
        }

        /// <summary>
        /// Returns false when DNS lookup fails with a SocketException, which is logged at debug
        /// level; any other exception from the lookup or probe propagates to the caller.
        /// </summary>
        public static bool TryDiscoverDevice(string hostNameOrIpAddress, int portNumber, out IPEndPoint? ipEndPoint, CancellationToken cancellationToken)
        {
            try
            {
                ipEndPoint = Dns.GetHostAddresses(hostNameOrIpAddress).Select(a => new IPEndPoint(a, portNumber)).GetFirstRespondingEndPoint(null, cancellationToken);
                return ipEndPoint != null;
            }
            catch (SocketException e)
            {
                _logger.Debug(e);
                ipEndPoint = null;
                return false;
            }
        }

        /// <summary>
        /// Requires three steps to succeed in order: a provider registered for the identifier,
        /// service resolution within the timeout, then endpoint resolution. A failure at any step
        /// leaves the endpoint null and returns false.
        /// </summary>
        public static bool TryDiscoverDevice(INetworkNodeIdentifier networkNodeIdentifier, NetworkNodeServiceType mainServiceType, CancellationToken cancellationToken, out IPEndPoint? ipEndPoint)
        {
            if (NetworkNodeProvidersProvider.TryGetNetworkNodeProvider(networkNodeIdentifier, out INetworkNodeProvider<INetworkNode>? networkNodeProvider) && networkNodeProvider.TryResolveService(networkNodeIdentifier, mainServiceType, _serviceResolvingTimeout, out INetworkNodeService? service))
            {
                // The linked source cancels endpoint resolution at whichever comes first, the
                // five-second timeout or the caller's token, and both sources are disposed once
                // resolution returns.
                using (var timeoutSource = new CancellationTokenSource(_serviceResolvingTimeout))
                using (CancellationTokenSource allSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutSource.Token, cancellationToken))
                {
                    if (service.TryResolveEndPoints(allSource.Token, out IEnumerable<IPEndPoint>? ipEndPoints))
                    {
                        // The probe receives only the caller's token, so it is not bounded by the
                        // five-second timeout.
                        ipEndPoint = ipEndPoints.GetFirstRespondingEndPoint(null, cancellationToken);
                        return ipEndPoint != null;
                    }
                }
            }

            ipEndPoint = null;
            return false;
        }

        public static bool TryDiscoverDevice(IXnpDevice xnpDevice, IDriverConnectionConfiguration driverConnectionConfiguration, NetworkNodeServiceType networkNodeServiceType, int portNumber, CancellationToken cancellationToken, out IPEndPoint? ipEndPoint)
        {
            // Initialized first so the out value is defined on every non-throwing path, including
            // a service or endpoints that cannot be resolved.
            ipEndPoint = null;
            _logger.Information(xnpDevice.Name + " (" + xnpDevice.SerialNumber + ") detecting...");
            // A discovered configuration locates the device by its serial number through provider
            // lookup, while a manual one resolves the configured host with the given port. Any
            // other configuration type throws ArgumentOutOfRangeException.
            if (driverConnectionConfiguration is IDiscoveredDriverConnectionConfiguration discoveredTcpDriverConnectionConfiguration)
            {
                if (!NetworkNodeIdentifiersProvider.TryGetNetworkNodeIdentifier(xnpDevice, discoveredTcpDriverConnectionConfiguration.SerialNumber, out INetworkNodeIdentifier? networkNodeIdentifier) ||
                    !NetworkNodeProvidersProvider.TryGetNetworkNodeProvider(xnpDevice, out INetworkNodeProvider<INetworkNode>? networkNodeProvider))
                {
                    // Missing identifier or provider support for this device type is treated as a
                    // programming error and thrown, unlike an unresolved service, which just
                    // yields false.
                    throw new NotSupportedException();
                }

                if (networkNodeProvider.TryResolveService(networkNodeIdentifier, networkNodeServiceType, _serviceResolvingTimeout, out INetworkNodeService? networkNodeService))
                {
                    using (var timeoutSource = new CancellationTokenSource(_serviceResolvingTimeout))
                    using (CancellationTokenSource allSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutSource.Token, cancellationToken))
                    {
                        if (networkNodeService.TryResolveEndPoints(allSource.Token, out IEnumerable<IPEndPoint>? ipEndPoints))
                        {
                            ipEndPoint = ConnectivityUtil.GetFirstRespondingEndPoint(ipEndPoints, cancellationToken);
                        }
                    }
                }
            }
            else if (driverConnectionConfiguration is IManualDriverConnectionConfiguration manualDriverConnectionConfiguration)
            {
                if (!NetworkNodeServicesProvider.TryGetNetworkNodeService(xnpDevice, out INetworkNodeService? networkNodeService))
                {
                    throw new NotSupportedException();
                }

                // A list with no entries fails this check as well, so anything other than exactly
                // one entry throws before resolution.
                if (manualDriverConnectionConfiguration.HostNamesOrIpAddresses.Count() != 1)
                {
                    throw new InvalidOperationException("The manual driver connection configuration contains more than one host name or IP address.");
                }

                if (networkNodeService.TryResolveEndPoints(manualDriverConnectionConfiguration.HostNamesOrIpAddresses.Single(), portNumber, out IEnumerable<IPEndPoint>? ipEndPoints))
                {
                    ipEndPoint = ConnectivityUtil.GetFirstRespondingEndPoint(ipEndPoints, cancellationToken);
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }

            return ipEndPoint != null;
        }

        /// <summary>
        /// Dispatches on ConnectionMode: HostNameOrIpAddress uses the device's address with
        /// MainServicePortNumber, BonjourDiscovery uses its serial number, and any other mode
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public XnpTcpSocket Connect(IConnectableDevice device, string clientName)
        {
            switch (device.ConnectionMode)
            {
                case ConnectionMode.HostNameOrIpAddress:
                    return ConnectWithIpAddress(device.HostNameOrAddress, clientName);
                case ConnectionMode.BonjourDiscovery:
                    return ConnectWithSerialNumber(device.SerialNumber, clientName);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The client name is used only as a prefix in the debug log lines. Any connect exception
        /// is logged and rethrown unchanged, so the caller sees the original exception type.
        /// </summary>
        private static XnpTcpSocket Connect(IPEndPoint ipEndPoint, IXnpMessageFactory messageFactory, string clientName, CancellationToken cancellationToken)
        {
            var xnpTcpSocket = new XnpTcpSocket(messageFactory);
            try
            {
                _logger.Debug($"{clientName}: Connecting to {ipEndPoint}...");
                xnpTcpSocket.Connect(ipEndPoint, cancellationToken);
                _logger.Debug($"{clientName}: Connected to {ipEndPoint}.");
            }
            catch
            {
                _logger.Debug($"{clientName}: Connection to {ipEndPoint} failed.");
                throw;
            }

            return xnpTcpSocket;
        }

        /// <summary>
        /// Called without a token, so the default token is used and the connection cannot be
        /// cancelled from here.
        /// </summary>
        private XnpTcpSocket ConnectWithIpAddress(string hostNameOrIpAddress, string driverName)
        {
            return Connect(hostNameOrIpAddress, MainServicePortNumber, XnpMessageFactory, driverName);
        }

        private XnpTcpSocket ConnectWithSerialNumber(string serialNumber, string driverName)
        {
            // The serial number is converted into a network node identifier by the factory from
            // the derived class before discovery.
            return Connect(NetworkNodeIdentifierFactory.CreateNetworkNodeIdentifier(serialNumber), MainServiceNetworkNodeServiceType, XnpMessageFactory, driverName);
        }

        /// <summary>
        /// Each derived connector supplies these four values, which the instance Connect path
        /// relies on.
        /// </summary>
        protected abstract int MainServicePortNumber { get; }

        protected abstract NetworkNodeServiceType MainServiceNetworkNodeServiceType { get; }

        protected abstract IXnpMessageFactory XnpMessageFactory { get; }

        protected abstract INetworkNodeIdentifierFactory NetworkNodeIdentifierFactory { get; }

        /// <summary>
        /// Configuration-file, validation, activation, initialization-wait and locate operations
        /// are declared here only; no method of this class calls them.
        /// </summary>
        public abstract DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device);

        public abstract DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device, DateTime activationDateTime);

        public abstract bool ValidateDeviceConfiguration(DeviceConfigurationFilesInfo deviceConfigurationFilesInfo, out IEnumerable<string> errorList);

        public abstract bool SetAndActivateConfiguration(XnpTcpSocket tcpSocket, IConnectableDevice device, DeviceOperationStatus deviceStatus, DateTime configurationTime, out string? errorMessage, out string cymeDorConfigurationHash);

        public abstract bool Connect(IConnectableDevice device, out XnpTcpSocket? xnpTcpSocket, out string? errorMessage);

        public abstract bool WaitDeviceConfigurationIsInitialized(IConnectableDevice device, string previousConfigHash);

        public abstract void Locate(IConnectableDevice device);

        public abstract bool AreConfigurationEquals(IDevice targetDevice, DeviceConfigurationFilesInfo localConfigurationFilesInfo, DeviceConfigurationFilesInfo remoteConfigurationFilesInfo);
    }
}
