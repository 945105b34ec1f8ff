/*
 * Finds a CPU's three service endpoints and reads or writes its configuration through them.
 * Endpoints come either from a host name or address, resolved by DNS and probed on three fixed
 * ports in parallel, or from a serial number or node identifier found by network discovery, where
 * only the main service is located and the other two reuse its address. SetConfiguration compares
 * three text parts with a previous configuration, writes the ones that differ, then triggers a
 * reconfiguration; GetConfiguration reads the parts back. Protocol failures are logged, rethrown
 * and turned into localized messages built from the command status.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Compression;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Cpu.Discovery;
using ch.AlraBex.Lantaria.Xnp;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.MainService;
using CpuResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Cpu;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu
{
	public class CpuDeviceCommunicator
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CpuDeviceCommunicator));
		/// <summary>
		/// Limit applied after compression: 1024 * 1024 = 1,048,576 bytes of zipped CymeDor
		/// data.
		/// </summary>
		private const int CYMEDOR_FILE_MAX_SIZE_IN_BYTES = 1024 * 1024;
		/// <summary>
		/// Fixed ports: TryGetConnectionEndPoints probes all three on every resolved address, while
		/// TryResolveConnectionEndPoints locates only the main one and derives the other two from
		/// it.
		/// </summary>
		private const int MAIN_SERVICE_PORT = 30740;
		private const int CARD_CONFIGURATION_SERVICE_PORT = 16001;
		private const int FIELDBUS_CONFIGURATION_SERVICE_PORT = 16002;

		/// <summary>
		/// Resolves the host by DNS, then probes the resolved addresses on each of the three ports
		/// in parallel; returns true only when every probe yields an endpoint.
		/// </summary>
		public virtual bool TryGetConnectionEndPoints(string hostNameOrAddress, out IPEndPoint mainServiceEndPoint,
			out IPEndPoint cardConfigurationEndPoint, out IPEndPoint fieldbusConfigurationEndPoint, CancellationToken cancellationToken)
		{
			// The out parameters are assigned before the try so that the exception path returns
			// them as null.
			mainServiceEndPoint = null;
			cardConfigurationEndPoint = null;
			fieldbusConfigurationEndPoint = null;
			try
			{
				_logger.Trace(Resources.TryingToResolveHost, hostNameOrAddress);
				var addresses = Dns.GetHostAddresses(hostNameOrAddress);
				_logger.Trace(Resources.HostHasTheFollowingAdresses, hostNameOrAddress, string.Join(";", addresses.Select(a => a.ToString())));
				_logger.Trace(Resources.LookingForTheFirstAddressRespondingToAPingForTheMainService, hostNameOrAddress);

				// Lambdas cannot capture out parameters, so each parallel probe writes a local,
				// and the locals are copied out after Parallel.Invoke has waited for all three.
				IPEndPoint localMainServiceEndPoint = null;
				IPEndPoint localCardConfigurationEndPoint = null;
				IPEndPoint localFieldbusConfigurationEndPoint = null;

				Parallel.Invoke(
					() => { localMainServiceEndPoint = addresses.Select(a => new IPEndPoint(a, MAIN_SERVICE_PORT)).GetFirstRespondingEndPoint(cancellationToken: cancellationToken); },
					() => { localCardConfigurationEndPoint = addresses.Select(a => new IPEndPoint(a, CARD_CONFIGURATION_SERVICE_PORT)).GetFirstRespondingEndPoint(cancellationToken: cancellationToken); },
					() => { localFieldbusConfigurationEndPoint = addresses.Select(a => new IPEndPoint(a, FIELDBUS_CONFIGURATION_SERVICE_PORT)).GetFirstRespondingEndPoint(cancellationToken: cancellationToken); }
				);

				mainServiceEndPoint = localMainServiceEndPoint;
				cardConfigurationEndPoint = localCardConfigurationEndPoint;
				fieldbusConfigurationEndPoint = localFieldbusConfigurationEndPoint;

				_logger.Trace(Resources.ConnectionEndPointForHost, hostNameOrAddress, mainServiceEndPoint, cardConfigurationEndPoint, fieldbusConfigurationEndPoint);
			}
			catch (Exception ex)
			{
				// Any exception, including a DNS failure or an AggregateException from
				// Parallel.Invoke, is only logged as a warning, so failure is reported through the
				// return value instead of a throw.
				_logger.Warning(ex, Resources.CouldntResolveHost + hostNameOrAddress + Resources._WillContinueSearching);
			}
			return mainServiceEndPoint != null && cardConfigurationEndPoint != null && fieldbusConfigurationEndPoint != null;
		}

		/// <summary>
		/// Wraps the serial number in a CpuNetworkNodeIdentifier and delegates to the
		/// discovery-based overload.
		/// </summary>
		public bool TryResolveConnectionEndPoints(string serialNumber, out IPEndPoint mainServiceEndPoint,
			out IPEndPoint cardConfigurationEndPoint, out IPEndPoint fieldbusConfigurationEndPoint, CancellationToken cancellationToken = default(CancellationToken)) =>
			TryResolveConnectionEndPoints(new CpuNetworkNodeIdentifier(serialNumber), out mainServiceEndPoint, out cardConfigurationEndPoint,
				out fieldbusConfigurationEndPoint, cancellationToken);

		/// <summary>
		/// Looks for the node's main service with a 5 second limit, resolves its endpoints under
		/// the same limit, and picks one with GetFirstRespondingEndPoint; the card and fieldbus
		/// endpoints are then built on that address and are not probed.
		/// </summary>
		public bool TryResolveConnectionEndPoints(INetworkNodeIdentifier nodeIdentifier, out IPEndPoint mainServiceEndPoint,
			out IPEndPoint cardConfigurationEndPoint, out IPEndPoint fieldbusConfigurationEndPoint, CancellationToken cancellationToken)
		{
			var networkNodeDiscoverTimeout = TimeSpan.FromSeconds(5);
			_logger.Trace(Resources.TryingToResolveCpu, nodeIdentifier.NodeName);
			using (var cpuNetworkNodeProvider = new CpuNetworkNodeProvider())
			{
				if (cpuNetworkNodeProvider.TryResolveService<CpuNetworkNodeService>(nodeIdentifier, CpuNetworkNode.MainServiceType, networkNodeDiscoverTimeout, out var cpuNetworkNodeService))
				{
					// The linked source cancels when the 5 second timer expires or the caller
					// cancels, whichever happens first; both sources are disposed when the block
					// ends.
					using (var timeoutTokenSource = new CancellationTokenSource(networkNodeDiscoverTimeout))
					using (var compositeTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutTokenSource.Token, cancellationToken))
					{
						if (cpuNetworkNodeService.TryResolveEndPoints(compositeTokenSource.Token, out var ipEndPoints))
						{
							mainServiceEndPoint = ipEndPoints.GetFirstRespondingEndPoint();
							if (mainServiceEndPoint != null)
							{
								// Example: a main service found on port 30740 gives card
								// configuration on port 16001 and fieldbus on port 16002 at the
								// same address.
								cardConfigurationEndPoint = new IPEndPoint(mainServiceEndPoint.Address, CARD_CONFIGURATION_SERVICE_PORT);
								fieldbusConfigurationEndPoint = new IPEndPoint(mainServiceEndPoint.Address, FIELDBUS_CONFIGURATION_SERVICE_PORT);

								_logger.Trace(Resources.ResolvedCpuEndPoints, nodeIdentifier.NodeName, mainServiceEndPoint, cardConfigurationEndPoint, fieldbusConfigurationEndPoint);
								return true;
							}
						}
					}
				}
			}
			// Every failure path (service not found, no endpoints, none responding) falls through
			// to here and sets all three out values to null.
			mainServiceEndPoint = null;
			cardConfigurationEndPoint = null;
			fieldbusConfigurationEndPoint = null;
			return false;
		}

		/// <summary>
		/// Writes the parts of the configuration that differ from the old configuration and triggers a reconfiguration
		/// </summary>
		/// <param name="dryRun">if true, only compares the configurations without writing anything</param>
		/// <param name="oldConfiguration">configuration to compare with; if null, every part is considered different</param>
		/// <returns>a success flag and a message</returns>
		public (bool success, string message) SetConfiguration(IConnectableDevice device, IPEndPoint cardAcquisitionServerEndPoint, IPEndPoint fieldbusServerEndPoint,
			CpuDeviceConfiguration configuration, bool dryRun, CpuDeviceConfiguration oldConfiguration = null)
		{
			// Each part (fieldbus, CymeDor, card acquisition) is compared and written on its
			// own. A protocol failure returns at once, leaving the parts already written in place.
			// An oversized CymeDor file throws instead.
			var isXmlEqual = true;
			// string.Equals compares ordinally, so any difference in case or whitespace counts as
			// a change and causes a rewrite.
			if (oldConfiguration is null || !string.Equals(oldConfiguration.FieldbusServer, configuration.FieldbusServer))
			{
				isXmlEqual = false;
				// In a dry run only the flag changes, so nothing is written and no reconfiguration
				// follows.
				if (!dryRun)
				{
					try
					{
						SetFieldbusConfiguration(fieldbusServerEndPoint, configuration);
					}
					catch (ProtocolException exception)
					{
						return (false, GetFieldbusProtocolErrorMessage(exception));
					}
				}
			}

			if (oldConfiguration is null || !string.Equals(oldConfiguration.CymeDor, configuration.CymeDor))
			{
				isXmlEqual = false;
				if (!dryRun)
				{
					// Boundary: exactly 1,048,576 zipped bytes is still sent, but one byte more
					// throws before anything reaches the card, while a fieldbus part written just
					// before stays written.
					var bytes = CompressionUtil.Zip(configuration.CymeDor);
					if (bytes.Length > CYMEDOR_FILE_MAX_SIZE_IN_BYTES)
					{
						throw new NotSupportedException(string.Format(CpuResources.ErrorCymeDorConfigTooBig, CYMEDOR_FILE_MAX_SIZE_IN_BYTES, bytes.Length));
					}
					try
					{
						SetFileOnCard(cardAcquisitionServerEndPoint, FileNames.CYMEDOR_FILE, bytes, "cymedor setting");
					}
					catch (ProtocolException exception)
					{
						return (false, GetCymeDorProtocolErrorMessage(exception));
					}
				}
			}

			if (oldConfiguration is null || !string.Equals(oldConfiguration.CardAcquisitionServer, configuration.CardAcquisitionServer))
			{
				isXmlEqual = false;
				if (!dryRun)
				{
					try
					{
						// This part is sent as plain UTF-8, unlike CymeDor; the readers below
						// handle that by falling back to UTF-8 when unzipping fails.
						SetFileOnCard(cardAcquisitionServerEndPoint, FileNames.CARD_ACQUISITION_SERVER_CONFIG_FILE, Encoding.UTF8.GetBytes(configuration.CardAcquisitionServer), "card acquisition setting");
					}
					catch (ProtocolException exception)
					{
						return (false, GetAcquisitionServerProtocolErrorMessage(exception));
					}
				}
			}

			// Reconfigure goes to the card acquisition endpoint once, after all writes, and only
			// if at least one part differed.
			if (!isXmlEqual && !dryRun)
			{
				try
				{
					Reconfigure.Execute(cardAcquisitionServerEndPoint);

				}
				catch (ProtocolException exception)
				{
					return (false, GetReconfigureProtocolErrorMessage(exception));
				}
			}

			if (!isXmlEqual)
			{
				return (true, Resources.ConfigurationIsEqualTo + device.HostNameOrAddress);
			}

			return (false, Resources.ConfigurationOnRouteTo + device.HostNameOrAddress + Resources.IsDifferentFromTheProject);
		}

		/// <summary>
		/// Reads the card acquisition and CymeDor files from the card acquisition endpoint and the
		/// fieldbus configuration from the fieldbus endpoint, then passes them to
		/// CpuDeviceConfiguration in card, fieldbus, CymeDor order.
		/// </summary>
		public CpuDeviceConfiguration GetConfiguration(IPEndPoint cardAcquisitionServerEndPoint, IPEndPoint fieldbusServerEndPoint)
		{
			var bytesCardAcquisitionServer = GetFile.Execute(cardAcquisitionServerEndPoint, FileNames.CARD_ACQUISITION_SERVER_CONFIG_FILE);
			string cardAcquisitionServerConfiguration;
			try
			{
				// Unzip is tried first; any exception it throws is logged and the raw bytes are
				// decoded as UTF-8 instead, so both zipped and plain files can be read.
				cardAcquisitionServerConfiguration = CompressionUtil.Unzip(bytesCardAcquisitionServer);
			}
			catch (Exception e)
			{
				_logger.Error(e, "File content not gz compressed");
				cardAcquisitionServerConfiguration = Encoding.UTF8.GetString(bytesCardAcquisitionServer);
			}

			var bytesFieldbus = GetFieldbusConfiguration.Execute(fieldbusServerEndPoint);
			// The CymeDor file is decoded as UTF-8 without unzipping, even though
			// SetConfiguration writes it zipped.
			var bytesFlexStart = GetFile.Execute(cardAcquisitionServerEndPoint, FileNames.CYMEDOR_FILE);

			return new CpuDeviceConfiguration(cardAcquisitionServerConfiguration, Encoding.UTF8.GetString(bytesFieldbus), Encoding.UTF8.GetString(bytesFlexStart));
		}

		/// <summary>
		/// Uses the same read and unzip fallback as GetConfiguration, but only for the card
		/// acquisition file.
		/// </summary>
		public string GetStringConfiguration(IPEndPoint cardAcquisitionServerEndPoint)
		{
			var bytesCardAcquisitionServer = GetFile.Execute(cardAcquisitionServerEndPoint, FileNames.CARD_ACQUISITION_SERVER_CONFIG_FILE);
			try
			{
				return CompressionUtil.Unzip(bytesCardAcquisitionServer);
			}
			catch (Exception e)
			{
				_logger.Error(e, "Cpu configuration gz compressed");
				return Encoding.UTF8.GetString(bytesCardAcquisitionServer);
			}
		}

		/// <summary>
		/// All four message builders follow one pattern: without an exception message only the
		/// localized status is inserted, otherwise both status and message; unknown statuses appear
		/// as their integer through ToLocalizedString.
		/// </summary>
		private string GetFieldbusProtocolErrorMessage(ProtocolException protocolException) =>
			string.IsNullOrEmpty(protocolException.Message) ?
				string.Format(CpuResources.ProtocolErrorWithStatus_Fieldbus, protocolException.Status.ToLocalizedString()) :
				string.Format(CpuResources.ProtocolErrorWithStatusAndMessage_Fieldbus, protocolException.Status.ToLocalizedString(), protocolException.Message);

		private string GetAcquisitionServerProtocolErrorMessage(ProtocolException protocolException) =>
			string.IsNullOrEmpty(protocolException.Message) ?
				string.Format(CpuResources.ProtocolErrorWithStatus_AcquisitionServer, protocolException.Status.ToLocalizedString()) :
				string.Format(CpuResources.ProtocolErrorWithStatusAndMessage_AcquisitionServer, protocolException.Status.ToLocalizedString(), protocolException.Message);

		private string GetCymeDorProtocolErrorMessage(ProtocolException protocolException) =>
			string.IsNullOrEmpty(protocolException.Message) ?
				string.Format(CpuResources.ProtocolErrorWithStatus_CymeDor, protocolException.Status.ToLocalizedString()) :
				string.Format(CpuResources.ProtocolErrorWithStatusAndMessage_CymeDor, protocolException.Status.ToLocalizedString(), protocolException.Message);

		private string GetReconfigureProtocolErrorMessage(ProtocolException protocolException) =>
			string.IsNullOrEmpty(protocolException.Message) ?
				string.Format(CpuResources.ProtocolErrorWithStatus_Reconfigure, protocolException.Status.ToLocalizedString()) :
				string.Format(CpuResources.ProtocolErrorWithStatusAndMessage_Reconfigure, protocolException.Status.ToLocalizedString(), protocolException.Message);

		/// <summary>
		/// Logs the refused write with its status and rethrows with throw;, so SetConfiguration can
		/// catch it and turn it into a message for that part.
		/// </summary>
		private static void SetFileOnCard(IPEndPoint cardConfigurationEndPoint, string fileName, byte[] fileContent, string operationForLog)
		{
			try
			{
				SetFile.Execute(cardConfigurationEndPoint, fileName, fileContent);
			}
			catch (ProtocolException protocolException)
			{
				_logger.Error(protocolException, "Card refused to set {0}: {1}", operationForLog, protocolException.Status.ToLocalizedString());
				throw;
			}
		}

		/// <summary>
		/// Uses the same log-and-rethrow as SetFileOnCard, sending the fieldbus text as UTF-8
		/// through the main service's SetFieldbusConfiguration command.
		/// </summary>
		private void SetFieldbusConfiguration(IPEndPoint fieldbusServerEndPoint, CpuDeviceConfiguration configuration)
		{
			try
			{
				MainService.SetFieldbusConfiguration.Execute(fieldbusServerEndPoint, Encoding.UTF8.GetBytes(configuration.FieldbusServer));
			}
			catch (ProtocolException protocolException)
			{
				_logger.Error(protocolException, "Card refused to set fieldbus configuration: {0}", protocolException.Status.ToLocalizedString());
				throw;
			}
		}
	}
}
