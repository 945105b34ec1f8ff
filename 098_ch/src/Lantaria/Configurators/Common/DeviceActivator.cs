/*
 * Drives activation of one connectable device through a connector created by the factory
 * registered for that device. The steps are: connect, send and activate the configuration, then
 * wait until the device reports the expected configuration. The socket opened by Connect is kept
 * and handed to the configuration step, so Connect is expected to run first. Failures in each step
 * are caught, with exceptions logged, and recorded as messages while HasError is set. The later
 * two steps throw once an error is recorded. Dispose releases the socket.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard;
using ch.AlraBex.Lantaria.Services.Definitions.Storage;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;

namespace Lantaria.Configurators.Common
{
	/// <summary>
	/// Activator for device
	/// </summary>
	public class DeviceActivator : IDisposable
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(39444));

		private readonly IDeviceConnector _deviceConnector;
		private XnpTcpSocket? _deviceXnpTcpSocket;

		private readonly List<string> _errorMessages = new List<string>();

		public IConnectableDevice Device { get; }

		public bool HasError { get; private set; }

		public string ErrorMessage
		{
			get
			{
				if (!HasError)
				{
					return string.Empty;
				}

				return string.Join(Environment.NewLine, _errorMessages);
			}
		}

		public DeviceActivator(IConnectableDevice device, IFileStorageService fileStorageService, string directory)
		{
			Device = device;

			// Construction fails with NotSupportedException when no connector factory exists for
			// the device, so a constructed activator always holds a connector.
			if (!DeviceConnectorFactoryManager.TryGetFactory(Device, out var deviceConnectorFactory))
			{
				throw new NotSupportedException(SystemActivation.Error_UnsupportedDevice);
			}
			_deviceConnector = deviceConnectorFactory.CreateDeviceConnector();
		}

		/// <summary>
		/// Set configuration of the device
		/// </summary>
		public void SetAndActivateConfiguration(IReadOnlyDictionary<IConnectableDevice, DeviceOperationStatus> deviceOperationStatusMap, DateTime activationDateTime, out string? cymeDorConfigurationHash)
		{
			cymeDorConfigurationHash = null;
			if (HasError)
			{
				throw new InvalidOperationException(global::StringTable.Get(37506));
			}

			try
			{
				// A device missing from the map throws here. The catch below records that as the
				// generic sending error, like any other exception from this step.
				var deviceOperationStatus = deviceOperationStatusMap[Device];

				var success = _deviceConnector.SetAndActivateConfiguration(_deviceXnpTcpSocket, Device, deviceOperationStatus, activationDateTime, out string errorMessage, out cymeDorConfigurationHash);
				HasError = !success;
				if (HasError)
				{
					_errorMessages.Add(errorMessage);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, global::StringTable.Get(37392));
				_errorMessages.Add(SystemActivation.Error_SendingConfiguration);
				HasError = true;
			}
		}

		/// <summary>
		/// Connect to the device
		/// </summary>
		public void Connect()
		{
			try
			{
				// On success the out parameter stores the socket that SetAndActivateConfiguration
				// and Dispose use later. Unlike the other steps, Connect does not check HasError
				// before running.
				if (!_deviceConnector.Connect(Device, out _deviceXnpTcpSocket, out var errorMessage))
				{
					HasError = true;
					_errorMessages.Add(errorMessage);
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, global::StringTable.Get(37314) + Device.SerialNumber);
				_errorMessages.Add(SystemActivation.Error_ConnectingTheDevice);
				HasError = true;
			}
		}

		public void WaitDeviceIsConfigured(string expectedConfigHash)
		{
			if (HasError)
			{
				throw new InvalidOperationException(global::StringTable.Get(38813));
			}
			try
			{
				// A false result, meaning the device did not confirm the expected hash, and an
				// exception both record the same waiting-failed message.
				if (!_deviceConnector.WaitDeviceConfigurationIsInitialized(Device, expectedConfigHash))
				{
					HasError = true;
					_errorMessages.Add(SystemActivation.WaitingActivationFailed);
				}
			}
			catch (Exception e)
			{
				_logger.Error(e, global::StringTable.Get(38748));
				_errorMessages.Add(SystemActivation.WaitingActivationFailed);
				HasError = true;
			}
		}

		public void Dispose()
		{
			_deviceXnpTcpSocket?.Dispose();
		}
	}
}
