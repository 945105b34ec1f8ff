/*
 * Connects the configuration workflow to CPU cards: it reads the three configuration files from a
 * reachable card, builds and validates new ones, and sends them. The card and fieldbus endpoints
 * live in static fields. TryGetConnectionEndPoints or the serial-number lookup in SetConfiguration
 * fills them, and the shared static communicator then uses them, so every instance sees the last
 * endpoints resolved. Reading needs TryResolveDevice to succeed first. Writing sends nothing until
 * the .vsc content passes validation.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.V2;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
    public class CpuDeviceConnector : DeviceConnector
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CpuDeviceConnector));
        /// <summary>
        /// Static, so all connector instances share one communicator.
        /// </summary>
        private static readonly CpuDeviceCommunicator _communicator = new CpuDeviceCommunicator();
        /// <summary>
        /// Written by each endpoint resolution and read by the get and set calls. Because the field
        /// is static, each resolution overwrites it for every instance.
        /// </summary>
        private static IPEndPoint _cardConfigurationEndPoint;
        private static IPEndPoint _fieldbusConfigurationEndPoint;

        protected override int MainServicePortNumber => 30740;

        protected override NetworkNodeServiceType MainServiceNetworkNodeServiceType => CpuNetworkNode.MainServiceType;

        #region DeviceConnector implementations

        protected override IXnpMessageFactory XnpMessageFactory =>
            CpuMessageFactory.ResponseFactory;

        protected override INetworkNodeIdentifierFactory NetworkNodeIdentifierFactory =>
            CpuNetworkNodeIdentifierFactory.Instance;

        public override DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device)
        {
            // Resolution also refreshes the static endpoints that the GetConfiguration call below
            // reads.
            if (!TryResolveDevice(device))
                throw new InvalidOperationException("Cpu is not reachable.");

            var result = new DeviceConfigurationFilesInfo();

            CpuDeviceConfiguration configuration =
                _communicator.GetConfiguration(_cardConfigurationEndPoint, _fieldbusConfigurationEndPoint);

            // The files are added in a fixed order: CymeDor .vsc first, then fieldbus and
            // acquisition .vme. AreConfigurationEquals relies on this order when it takes index 0.
            var cymeDorConfiguration =
                new ConfigurationFileInfo("Configuration", ".vsc", configuration.CymeDor);
            result.Configurations.Add(cymeDorConfiguration);

            var fbConfiguration =
                new ConfigurationFileInfo("FieldbusConfiguration", ".vme", configuration.FieldbusServer);
            result.Configurations.Add(fbConfiguration);

            var acqConfiguration =
                new ConfigurationFileInfo("AcquisitionConfiguration", ".vme", configuration.CardAcquisitionServer);
            result.Configurations.Add(acqConfiguration);

            return result;
        }

        /// <summary>
        /// Builds the file set locally from the device model and the activation time, with no
        /// network call.
        /// </summary>
        public override DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device,
            DateTime activationDateTime)
        {
            CpuDeviceConfiguration.Instance.WriteForDevice((CpuDevice)device, activationDateTime,
                out DeviceConfigurationFilesInfo result);

            return result;
        }

        public override bool ValidateDeviceConfiguration(DeviceConfigurationFilesInfo deviceConfigurationFilesInfo,
            out IEnumerable<string> errorList)
        {
            errorList = new List<string>();

            // Returns false with an empty error list when there is no .vsc content.
            if (!deviceConfigurationFilesInfo.TryGetConfigurationFileContentByExtension(".vsc",
                out IEnumerable<string> cymeDorConfigurationContent))
            {
                _logger.Error("No configuration file with extension .vsc found.");
                return false;
            }

            var returnValue = true;
            foreach (string configurationContent in cymeDorConfigurationContent)
            {
                var configuration = XDocument.Load(new System.IO.StringReader(configurationContent));
                // Once one document fails, && short-circuits, so later documents are not
                // validated. errorList then holds the errors of the last document actually
                // validated.
                returnValue = returnValue &&
                              CpuDeviceConfiguration.Instance.ValidateDeviceConfiguration(configuration,
                                  out errorList);
            }

            return returnValue;
        }

        /// <summary>
        /// Generates the configuration for configurationTime and sends it. tcpSocket and
        /// deviceStatus are not used, and cymeDorConfigurationHash is always returned as null.
        /// </summary>
        public override bool SetAndActivateConfiguration(XnpTcpSocket tcpSocket, IConnectableDevice device,
            DeviceOperationStatus deviceStatus, DateTime configurationTime, out string errorMessage,
            out string cymeDorConfigurationHash)
        {
            cymeDorConfigurationHash = null;

            CpuDeviceConfiguration newConfiguration = CpuDeviceConfiguration.Instance.WriteForDevice((CpuDevice)device,
                configurationTime, out DeviceConfigurationFilesInfo deviceConfigurationFileInfo);

            return SetConfiguration(device, deviceConfigurationFileInfo, newConfiguration,
                out errorMessage);
        }

        /// <summary>
        /// Logs all three generated parts and validates the .vsc content. Only after that does it
        /// resolve endpoints by serial number and send, passing back the communicator's success
        /// flag and message unchanged.
        /// </summary>
        private bool SetConfiguration(IConnectableDevice device,
            DeviceConfigurationFilesInfo deviceConfigurationFilesInfo,
            CpuDeviceConfiguration newConfiguration, out string errorMessage)

        {
            _logger.Debug($"Card configuration for {device.SerialNumber}{Environment.NewLine}{newConfiguration.CymeDor}");

            _logger.Debug($"Fieldbus configuration for {device.SerialNumber}{Environment.NewLine}{newConfiguration.FieldbusServer}");
            _logger.Debug($"Card acquisition configuration for {device.SerialNumber}{Environment.NewLine}{newConfiguration.CardAcquisitionServer}");

            if (ValidateDeviceConfiguration(deviceConfigurationFilesInfo, out IEnumerable<string> errorList))
            {
                _communicator.TryResolveConnectionEndPoints(device.SerialNumber, out _, out _cardConfigurationEndPoint,
                    out _fieldbusConfigurationEndPoint);

                (bool configurationSucceeded, string returnedErrorMessage) = _communicator.SetConfiguration(
                    device,
                    _cardConfigurationEndPoint,
                    _fieldbusConfigurationEndPoint,
                    newConfiguration,
                    false,
                    null);

                errorMessage = returnedErrorMessage;
                return configurationSucceeded;
            }

            // On a validation failure the message is the localized header followed by one
            // validation error per line.
            errorMessage = Localization.Clients.Configurators.Wizard.SystemActivation.Error_ConfigurationValidation +
                           Environment.NewLine + string.Join(Environment.NewLine, errorList);
            return false;
        }

        /// <summary>
        /// Reports success without opening anything, and xnpTcpSocket is always null.
        /// </summary>
        public override bool Connect(IConnectableDevice device, out XnpTcpSocket xnpTcpSocket, out string errorMessage)
        {
            xnpTcpSocket = null;
            errorMessage = null;
            return true;
        }

        public override bool WaitDeviceConfigurationIsInitialized(IConnectableDevice device, string expectedConfigHash)
        {
            return true;
        }

        public override void Locate(IConnectableDevice device)
        {
        }

        /// <summary>
        /// Also stores the resolved endpoints in the static fields that GetConfigurationFilesInfo
        /// then uses.
        /// </summary>
        public bool TryResolveDevice(IConnectableDevice device, CancellationToken cancellationToken = default)
        {
            return TryGetConnectionEndPoints(device, cancellationToken);
        }

        public override bool AreConfigurationEquals(IDevice device,
            DeviceConfigurationFilesInfo localConfigurationFilesInfo,
            DeviceConfigurationFilesInfo remoteConfigurationFilesInfo)
        {
            // Both sides must hold exactly three files. Only the first entry of each, the CymeDor
            // file, is passed to the comparison.
            if (remoteConfigurationFilesInfo.Configurations.Count != 3)
            {
                throw new InvalidOperationException(
                    "Remote configuration information contains wrong configuration count. Must be 3 (CymeDor, Acqusition Server, Fieldbus)");
            }

            if (localConfigurationFilesInfo.Configurations.Count != 3)
            {
                throw new InvalidOperationException(
                    "Local configuration information contains wrong configuration count. Must be 3 (CymeDor, Acqusition Server, Fieldbus)");
            }

            return
                ConfigurationComparisonManager.Instance.AreConfigurationEquals(
                localConfigurationFilesInfo.Configurations[0].Configuration,
                remoteConfigurationFilesInfo.Configurations[0].Configuration,
                device, ConfigurationType.CymeDor, 0);
        }

        private bool TryGetConnectionEndPoints(IConnectableDevice device, CancellationToken cancellationToken)
        {
            // HostNameOrIpAddress looks the endpoints up from the address, and Serial resolves
            // them from the serial number. Both paths write the static endpoint fields. Any other
            // mode throws ArgumentOutOfRangeException.
            switch (device.ConnectionMode)
            {
                case ConnectionMode.HostNameOrIpAddress:
                    return _communicator.TryGetConnectionEndPoints(device.HostNameOrAddress, out _,
                        out _cardConfigurationEndPoint, out _fieldbusConfigurationEndPoint, cancellationToken);

                case ConnectionMode.Serial:
                    return _communicator.TryResolveConnectionEndPoints(device.SerialNumber, out _,
                        out _cardConfigurationEndPoint, out _fieldbusConfigurationEndPoint, cancellationToken);

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion
    }
}
