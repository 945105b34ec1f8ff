using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2
{
	public abstract class Mpc4g2DeviceConnector : DeviceConnector, IMonitoringDeviceConnector, ISignableDeviceConnector
	{
		private const string CONFIGURATION_EXTENSION = ".xml";

		private const uint LOCATE_DURATION_SECONDS = 10u;

		private static readonly TimeSpan _initializationTimeout = TimeSpan.FromMinutes(2.0);

		private static readonly TimeSpan _initializationPollingRate = TimeSpan.FromSeconds(2.0);

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2DeviceConnector));

		protected override int MainServicePortNumber => GetDeviceId.MAIN_SERVICE_PORT_NUMBER;

		protected override IXnpMessageFactory XnpMessageFactory => Mpc4g2MessageFactory.ResponseFactory;

		protected abstract string ClientName { get; }

		protected abstract ISplitXnpDeviceConfiguration ProtectionConfiguration { get; }

		protected abstract ISplitXnpDeviceConfiguration MonitoringConfiguration { get; }

		protected abstract DeviceStatus ReadDeviceStatus(IXnpSocket socket, string serialNumber);

		public override DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device)
		{
			using XnpTcpSocket socket = Connect(device, ClientName);
			var result = new DeviceConfigurationFilesInfo();
			DeviceSplitConfigurationInfo protection = GetProtectionConfiguration.Execute(socket);
			AddFiles(result, protection, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR);
			DeviceSplitConfigurationInfo monitoring = GetMonitoringConfiguration.Execute(socket, out _, out _);
			AddFiles(result, monitoring, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE_MONITORING, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR_MONITORING);
			return result;
		}

		public override DeviceConfigurationFilesInfo GetConfigurationFilesInfo(IConnectableDevice device, DateTime activationDateTime)
		{
			var result = new DeviceConfigurationFilesInfo();
			var xnpDevice = (IXnpDevice)device;
			result.Configurations.Add(new ConfigurationFileInfo(Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE, CONFIGURATION_EXTENSION, ProtectionConfiguration.WriteForDevice(xnpDevice, activationDateTime)));
			result.Configurations.Add(new ConfigurationFileInfo(Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR, CONFIGURATION_EXTENSION, ProtectionConfiguration.WriteForCymeDor(xnpDevice, activationDateTime)));
			return result;
		}

		public bool TryGetMonitoringConfigurationFilesInfo(IConnectableDevice device, DateTime activationDateTime, out DeviceConfigurationFilesInfo deviceConfigurationFilesInfo)
		{
			deviceConfigurationFilesInfo = null;
			if (device is not IXnpDevice xnpDevice)
			{
				return false;
			}
			try
			{
				var result = new DeviceConfigurationFilesInfo();
				result.Configurations.Add(new ConfigurationFileInfo(Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE_MONITORING, CONFIGURATION_EXTENSION, MonitoringConfiguration.WriteForDevice(xnpDevice, activationDateTime)));
				result.Configurations.Add(new ConfigurationFileInfo(Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR_MONITORING, CONFIGURATION_EXTENSION, MonitoringConfiguration.WriteForCymeDor(xnpDevice, activationDateTime)));
				deviceConfigurationFilesInfo = result;
				return true;
			}
			catch (Exception ex)
			{
				if (ExceptionHelper.IsUnwrappable(ex))
				{
					throw;
				}
				_logger.Error(ex, "Unable to write the monitoring configuration of {0}.", device.SerialNumber);
				return false;
			}
		}

		public override bool ValidateDeviceConfiguration(DeviceConfigurationFilesInfo deviceConfigurationFilesInfo, out IEnumerable<string> errorList)
		{
			return Validate(ProtectionConfiguration, deviceConfigurationFilesInfo, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR, out errorList);
		}

		public bool ValidateDeviceMonitoringConfiguration(DeviceConfigurationFilesInfo deviceConfigurationFilesInfo, out IEnumerable<string> errorList)
		{
			return Validate(MonitoringConfiguration, deviceConfigurationFilesInfo, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE_MONITORING, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR_MONITORING, out errorList);
		}

		public override bool SetAndActivateConfiguration(XnpTcpSocket tcpSocket, IConnectableDevice device, DeviceOperationStatus deviceStatus, DateTime configurationTime, out string errorMessage, out string cymeDorConfigurationHash)
		{
			errorMessage = null;
			cymeDorConfigurationHash = null;
			DeviceConfigurationFilesInfo protectionFiles = GetConfigurationFilesInfo(device, configurationTime);
			if (!ValidateDeviceConfiguration(protectionFiles, out IEnumerable<string> errorList))
			{
				errorMessage = Localization.Clients.Configurators.Wizard.SystemActivation.Error_ConfigurationValidation + Environment.NewLine + string.Join(Environment.NewLine, errorList);
				return false;
			}
			bool hasMonitoring = TryGetMonitoringConfigurationFilesInfo(device, configurationTime, out DeviceConfigurationFilesInfo monitoringFiles);
			if (hasMonitoring && !ValidateDeviceMonitoringConfiguration(monitoringFiles, out errorList))
			{
				errorMessage = Localization.Clients.Configurators.Wizard.SystemActivation.Error_ConfigurationValidation + Environment.NewLine + string.Join(Environment.NewLine, errorList);
				return false;
			}
			try
			{
				SetAndActivateProtectionConfiguration.Execute(tcpSocket, ToSplitConfiguration(protectionFiles, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR), out cymeDorConfigurationHash);
				if (hasMonitoring)
				{
					SetMonitoringConfiguration.Execute(tcpSocket, ToSplitConfiguration(monitoringFiles, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE_MONITORING, Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR_MONITORING));
				}
				return true;
			}
			catch (XnpException ex)
			{
				_logger.Error(ex, "Unable to set the configuration of {0}.", device.SerialNumber);
				errorMessage = ex.Message;
				return false;
			}
		}

		public override bool Connect(IConnectableDevice device, out XnpTcpSocket xnpTcpSocket, out string errorMessage)
		{
			try
			{
				xnpTcpSocket = Connect(device, ClientName);
				errorMessage = null;
				return true;
			}
			catch (Exception ex)
			{
				if (ExceptionHelper.IsUnwrappable(ex))
				{
					throw;
				}
				_logger.Error(ex, "Unable to connect to {0}.", device.SerialNumber);
				xnpTcpSocket = null;
				errorMessage = ex.Message;
				return false;
			}
		}

		public override bool WaitDeviceConfigurationIsInitialized(IConnectableDevice device, string expectedConfigHash)
		{
			DateTime timeout = DateTime.UtcNow + _initializationTimeout;
			while (DateTime.UtcNow < timeout)
			{
				try
				{
					using XnpTcpSocket socket = Connect(device, ClientName);
					DeviceStatus status = ReadDeviceStatus(socket, device.SerialNumber);
					if (status.ProtectionConfigurationStatus != Mpc4g2ConfigurationStatus.NotInitialised && string.Equals(status.CymeDorConfigHash?.TrimEnd('\0'), expectedConfigHash?.TrimEnd('\0'), StringComparison.Ordinal))
					{
						return true;
					}
				}
				catch (Exception ex)
				{
					if (ExceptionHelper.IsUnwrappable(ex))
					{
						throw;
					}
					_logger.Debug("Device {0} not ready yet: {1}", device.SerialNumber, ex.Message);
				}
				Thread.Sleep(_initializationPollingRate);
			}
			return false;
		}

		public override void Locate(IConnectableDevice device)
		{
			using XnpTcpSocket socket = Connect(device, ClientName);
			MainService.Locate.Locate.Execute(socket, LOCATE_DURATION_SECONDS);
		}

		public override bool AreConfigurationEquals(IDevice targetDevice, DeviceConfigurationFilesInfo localConfigurationFilesInfo, DeviceConfigurationFilesInfo remoteConfigurationFilesInfo)
		{
			if (!localConfigurationFilesInfo.TryGetConfigurationFileContent(Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR, out string localCymeDor) || !remoteConfigurationFilesInfo.TryGetConfigurationFileContent(Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR, out string remoteCymeDor))
			{
				return false;
			}
			return ConfigurationComparisonManager.Instance.AreConfigurationEquals(localCymeDor, remoteCymeDor, targetDevice, ConfigurationType.CymeDor, 0);
		}

		public void ExtractDeviceConfiguration(ConfigurationFileInfo[] configurationFileInfos, out string deviceConfiguration, out int configurationId, out byte[] protectionFunctionCrc)
		{
			ConfigurationFileInfo deviceFile = configurationFileInfos.FirstOrDefault(c => c.ConfigurationType == Mpc4g2DeviceConfigurationBase.CONFIGURATION_FILE_NAME_SUFFIX_DEVICE);
			if (deviceFile == null)
			{
				throw new InvalidOperationException("No device configuration found.");
			}
			deviceConfiguration = deviceFile.Configuration;
			XAttribute configIdAttribute = XDocument.Parse(deviceConfiguration).Root?.Attribute("ConfigID");
			configurationId = configIdAttribute == null ? 0 : int.Parse(configIdAttribute.Value, System.Globalization.CultureInfo.InvariantCulture);
			Mpc4g2SerializationHelper.GetConfigurationInformation(deviceConfiguration, out protectionFunctionCrc);
		}

		public bool SignConfiguration(XnpTcpSocket socket, IConnectableDevice device, int configurationId, byte[] protectionFunctionCrc, string operatorName, string operatorPcId, out string errorMessage)
		{
			try
			{
				DeviceStatus status = ReadDeviceStatus(socket, device.SerialNumber);
				SignCard.Execute(socket, new XnpDateTime(LantariaEnvironment.Instance.Now), configurationId, protectionFunctionCrc, status.Mpc4SerialNumber, status.Ioc4SerialNumber, operatorName, operatorPcId);
				errorMessage = null;
				return true;
			}
			catch (XnpException ex)
			{
				_logger.Error(ex, "Unable to sign the configuration of {0}.", device.SerialNumber);
				errorMessage = ex.Message;
				return false;
			}
		}

		private static void AddFiles(DeviceConfigurationFilesInfo result, DeviceSplitConfigurationInfo configuration, string deviceType, string cymeDorType)
		{
			if (configuration == null)
			{
				return;
			}
			result.Configurations.Add(new ConfigurationFileInfo(deviceType, CONFIGURATION_EXTENSION, configuration.DeviceConfiguration ?? string.Empty));
			result.Configurations.Add(new ConfigurationFileInfo(cymeDorType, CONFIGURATION_EXTENSION, configuration.CymedorConfiguration ?? string.Empty));
		}

		private static DeviceSplitConfigurationInfo ToSplitConfiguration(DeviceConfigurationFilesInfo files, string deviceType, string cymeDorType)
		{
			files.TryGetConfigurationFileContent(deviceType, out string deviceConfiguration);
			files.TryGetConfigurationFileContent(cymeDorType, out string cymeDorConfiguration);
			Mpc4g2SerializationHelper.GetCymeDorConfigurationInformation(cymeDorConfiguration ?? string.Empty, out string hash);
			return new DeviceSplitConfigurationInfo(deviceConfiguration ?? string.Empty, cymeDorConfiguration ?? string.Empty, hash);
		}

		private static bool Validate(ISplitXnpDeviceConfiguration serializer, DeviceConfigurationFilesInfo files, string deviceType, string cymeDorType, out IEnumerable<string> errorList)
		{
			var errors = new List<string>();
			errorList = errors;
			if (!files.TryGetConfigurationFileContent(deviceType, out string deviceConfiguration) || !files.TryGetConfigurationFileContent(cymeDorType, out string cymeDorConfiguration))
			{
				errors.Add("Missing configuration file.");
				return false;
			}
			bool valid = true;
			if (!serializer.ValidateDeviceConfiguration(XDocument.Parse(deviceConfiguration), out IEnumerable<string> deviceErrors))
			{
				valid = false;
				errors.AddRange(deviceErrors);
			}
			if (!serializer.ValidateCymeDorConfiguration(XDocument.Parse(cymeDorConfiguration), out IEnumerable<string> cymeDorErrors))
			{
				valid = false;
				errors.AddRange(cymeDorErrors);
			}
			return valid;
		}
	}
}
